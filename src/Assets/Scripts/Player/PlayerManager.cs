/*
 * Spawns the player prefab selected by GameManager's player type from the Players pool and places
 * it at WeaponType.init_pois; clean_all despawns every object in that pool.
 */
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// 创建游戏主角
/// </summary>
public class PlayerManager : MonoBehaviour {

    /// <summary>
    /// 忍者
    /// </summary>
    public GameObject obj_ninja;

    /// <summary>
    /// 禅舞姬
    /// </summary>
    public GameObject obj_dj;

    /// <summary>
    /// 鲨将
    /// </summary>
    public GameObject obj_shark;

    /// <summary>
    /// 蝙蝠侠
    /// </summary>
    public GameObject obj_batman;

    /// <summary>
    /// 宇航员
    /// </summary>
    public GameObject obj_Astronaut;

    /// <summary>
    /// 金件
    /// </summary>
    public GameObject obj_jsan;

    /// <summary>
    /// Set in Start, so other scripts can use it only after this component has started.
    /// </summary>
    public static PlayerManager instance;
	// Use this for initialization
	void Start () {
        instance = this;
	}

	// Update is called once per frame
	void Update () {
		
	}

    public void clean_all() {
        SpawnPool psp = PoolManager.Pools["Players"];
        psp.DespawnAll();
    }

    public void create_player()
    {
		StartCoroutine(start_create());
    }

    /// <summary>
    /// The spawn runs before the single yield, so it happens within the StartCoroutine call itself.
    /// </summary>
    IEnumerator start_create()
    {
        // Ninja is the fallback for any type outside the six PlayerConfig constants.
        GameObject obj = obj_ninja;
        switch (GameManager.instance.get_player_type())
        {
            case PlayerConfig.style_ninja:
                obj = obj_ninja;
                break;
            case PlayerConfig.style_dj:
                obj = obj_dj;
                break;
            case PlayerConfig.style_shark:
                obj = obj_shark;
                break;
            case PlayerConfig.style_batman:
                obj = obj_batman;
                break;
            case PlayerConfig.style_astronaut:
                obj = obj_Astronaut;
                break;
            case PlayerConfig.style_jsan:
                obj = obj_jsan;
                break;
        }
        SpawnPool shapesPool = PoolManager.Pools["Players"];
        Transform tac = shapesPool.Spawn(obj);
        // Players share the spawn point WeaponType.init_pois with spawned weapons.
        tac.transform.position = WeaponType.init_pois;
        yield return null;
    }
    
}
