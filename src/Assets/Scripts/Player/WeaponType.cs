using UnityEngine;

/// <summary>
/// 控制武器的类型
/// </summary>
public class WeaponType : MonoBehaviour {
    /// <summary>
    /// 总武器类型
    /// </summary>
    public const int max_weapon_num = 21;
    /// <summary>
    /// 武器类型
    /// </summary>
    public const int type_knife = 1;

    /// <summary>
    /// 手雷
    /// </summary>
    public const int type_grenade = 2;

    /// <summary>
    /// 手枪
    /// </summary>
    public const int type_gun = 3;

    /// <summary>
    /// UZI
    /// </summary>
    public const int type_uzi = 4;

    /// <summary>
    /// 电锯
    /// </summary>
    public const int type_electricsaw = 5;
    /// <summary>
    /// 霰弹枪
    /// </summary>
    public const int type_shotgun = 6;
    /// <summary>
    /// 石铲
    /// </summary>
    public const int type_pixel_spade = 7;
    /// <summary>
    /// 汽油
    /// </summary>
    public const int type_oil = 8;

    /// <summary>
    ///  ak47
    /// </summary>
    public const int type_ak47 = 9;

    /// <summary>
    /// 火箭头
    /// </summary>
    public const int type_bird = 10;

    /// <summary>
    /// 铁锤
    /// </summary>
    public const int type_Hammer = 11;

    /// <summary>
    /// 螺旋桨
    /// </summary>
    public const int type_propeller = 12;
    /// <summary>
    /// 冲锋枪
    /// </summary>
    public const int type_yellow_machinegun = 13;
    /// <summary>
    /// 光剑
    /// </summary>
    public const int type_Laser_sword = 14;

    /// <summary>
    /// 飞镖
    /// </summary>
    public const int type_Darts = 15;
    /// <summary>
    /// 激光枪
    /// </summary>
    public const int type_Laser_gun = 16;

    /// <summary>
    /// 游戏手柄
    /// </summary>
    public const int type_game_handle = 17;
    /// <summary>
    /// 火箭筒
    /// </summary>
    public const int type_Rocket = 18;

    /// <summary>
    /// 金色手雷
    /// </summary>
    public const int type_gold_grenade = 19;
    /// <summary>
    /// 狙击枪
    /// </summary>
    public const int type_sniper_rifle = 20;
    /// <summary>
    /// 突变闪光枪
    /// </summary>
    public const int type_Alien_Blaster = 21;

    /// <summary>
    /// 飞刀类型
    /// </summary>
    public const int style_shrow = 1;
    /// <summary>
    /// 枪类型
    /// </summary>
    public const int style_gun = 2;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// 全局写入武器的初始化位置
    /// </summary>
    public static Vector3 init_pois = new Vector3(-4.25f,-4.57f,-0.9426f);
}
