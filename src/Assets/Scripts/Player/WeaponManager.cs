/*
 * Spawns one weapon prefab from the Weapons pool at WeaponType.init_pois, choosing the prefab by a
 * WeaponType id. CreateWeapon stores the id in create_type and starts the coroutine, which reads
 * it back to pick one of the inspector-assigned prefabs.
 */
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// 武器管理
/// </summary>
public class WeaponManager : MonoBehaviour {

    /// <summary>
    /// 飞刀
    /// </summary>
    public GameObject obj_knife;

    /// <summary>
    /// 手枪
    /// </summary>
    public GameObject obj_gun;

    /// <summary>
    /// 手雷
    /// </summary>
    public GameObject obj_grenade;

    /// <summary>
    /// UZI
    /// </summary>
    public GameObject obj_uzi;

    /// <summary>
    /// 电锯
    /// </summary>
    public GameObject obj_electric_saw;

    /// <summary>
    /// 霰弹枪
    /// </summary>
    public GameObject obj_shotgun;

    /// <summary>
    /// 铲子
    /// </summary>
    public GameObject obj_pixel_spade;

    /// <summary>
    /// 汽油
    /// </summary>
    public GameObject obj_oil;

    /// <summary>
    /// ak47
    /// </summary>
    public GameObject obj_ak47;

    /// <summary>
    /// bird
    /// </summary>
    public GameObject obj_bird;

    /// <summary>
    /// hammer 铁锤
    /// </summary>
    public GameObject obj_hammer;
    /// <summary>
    /// 螺旋桨
    /// </summary>
    public GameObject obj_propeller;
    /// <summary>
    /// 冲锋枪
    /// </summary>
    public GameObject obj_yellow_machine_gun;
    /// <summary>
    /// 激光剑
    /// </summary>
    public GameObject obj_Laser_sword;
    /// <summary>
    /// 飞镖
    /// </summary>
    public GameObject obj_Darts;
    /// <summary>
    /// 光枪
    /// </summary>
    public GameObject obj_Laser_gun;
    /// <summary>
    /// 游戏手柄
    /// </summary>
    public GameObject obj_game_handle;
    /// <summary>
    /// 火箭筒
    /// </summary>
    public GameObject obj_Rocket;
    public GameObject obj_gold_grenade;

    public GameObject obj_Sniper_rifle;

    public GameObject obj_Alien_Blaster;

    /// <summary>
    /// Set in Start; usable by other scripts only after this component has started.
    /// </summary>
    public static WeaponManager instance;

    /// <summary>
    /// Hand-off from CreateWeapon to the coroutine; because the spawn runs before the coroutine's
    /// first yield, back-to-back calls each spawn their own type.
    /// </summary>
    int create_type;

	void Start () {
        instance = this;
	}

	// Update is called once per frame
	void Update () {
		
	}

    public void clean_all() {
        SpawnPool psp = PoolManager.Pools["Weapons"];
    }

    /// <summary>
    /// Valid ids are the WeaponType constants 1 through 21.
    /// </summary>
    public void CreateWeapon(int type) {
        create_type = type;
        create();
    }

    void create() { 
        StartCoroutine(create_weapon());
    }

    /// <summary>
    /// Everything up to the yield, spawn included, runs inside the StartCoroutine call.
    /// </summary>
    IEnumerator create_weapon() {

        // Knife is the fallback for any id that no case matches, such as 0 or 22.
        GameObject obj = obj_knife;
        switch (create_type)
        {
            // Cases are not in id order, but each of the 21 ids maps to exactly one prefab field;
            // e.g. 9 gives obj_ak47 and 21 gives obj_Alien_Blaster.
            case WeaponType.type_ak47:
                obj = obj_ak47;
                break;
            case WeaponType.type_Alien_Blaster:
                obj = obj_Alien_Blaster;
                break;
            case WeaponType.type_bird:
                obj = obj_bird;
                break;
            case WeaponType.type_Darts:
                obj = obj_Darts;
                break;
            // Id 5 uses obj_electric_saw and id 7 below uses obj_pixel_spade; here the field names
            // differ slightly from the constant names.
            case WeaponType.type_electricsaw:
                obj = obj_electric_saw;
                break;
            case WeaponType.type_game_handle:
                obj = obj_game_handle;
                break;
            case WeaponType.type_gold_grenade:
                obj = obj_gold_grenade;
                break;
            case WeaponType.type_grenade:
                obj = obj_grenade;
                break;
            case WeaponType.type_gun:
                obj = obj_gun;
                break;
            case WeaponType.type_Hammer:
                obj = obj_hammer;
                break;
            case WeaponType.type_knife:
                obj = obj_knife;
                break;
            case WeaponType.type_Laser_gun:
                obj = obj_Laser_gun;
                break;
            case WeaponType.type_Laser_sword:
                obj = obj_Laser_sword;
                break;
            case WeaponType.type_oil:
                obj = obj_oil;
                break;
            case WeaponType.type_pixel_spade:
                obj = obj_pixel_spade;
                break;
            case WeaponType.type_propeller:
                obj = obj_propeller;
                break;
            case WeaponType.type_Rocket:
                obj = obj_Rocket;
                break;
            case WeaponType.type_shotgun:
                obj = obj_shotgun;
                break;
            case WeaponType.type_sniper_rifle:
                obj = obj_Sniper_rifle;
                break;
            case WeaponType.type_uzi:
                obj = obj_uzi;
                break;
            case WeaponType.type_yellow_machinegun:
                obj = obj_yellow_machine_gun;
                break;
        }
        // The scene's PoolManager needs a pool named Weapons; the pool hands back the spawned
        // instance's Transform.
        SpawnPool shapesPool = PoolManager.Pools["Weapons"];
        Transform tac = shapesPool.Spawn(obj);
        // Every weapon starts at the shared WeaponType.init_pois, after which Weapon takes over
        // its placement.
        tac.transform.position = WeaponType.init_pois;
		yield return null;
    }
}
