using UnityEngine;

/// <summary>
/// 只代表类型 记录角色的数据
/// </summary>
public class PlayerConfig : MonoBehaviour {
    /// <summary>
    /// 一共6个英雄角色
    /// </summary>
    public const int max_hero_num = 6;
    /// <summary>
    /// 英雄类型
    /// </summary>
    public const int style_ninja = 1;
    public const int style_dj = 2;
    public const int style_shark = 3;
    public const int style_batman = 4;
    public const int style_astronaut = 5;
    public const int style_jsan = 6;

    public static Vector3 Init_pois = new Vector3(-4.34f, -5.5f, -0.65f);
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
