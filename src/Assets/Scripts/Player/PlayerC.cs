/*
 * Adds the hero component that matches GameManager's weapon style, then, starting one second after
 * start, spawns a dart effect every 0.3 seconds.
 */
using UnityEngine;

/// <summary>
/// 角色状态管理
/// </summary>
public class PlayerC : MonoBehaviour {

    /// <summary>
    /// 军阀
    /// </summary>
    public const int style_bomb = 0;
    /// <summary>
    /// 野蛮人
    /// </summary>
    public const int style_ad = 1;
    /// <summary>
    /// 小枪手
    /// </summary>
    public const int style_little_gun = 2;

    // Use this for initialization
    void Start () {
        int wea_style = GameObject.Find("GameManager").GetComponent<GameManager>().get_weapon_style();
        // A style matching none of the three constants adds no hero component.
        if (wea_style == style_bomb) {
            gameObject.AddComponent<Hero_boomb>();
        }else if (wea_style == style_ad) { 
			gameObject.AddComponent<Hero>();
         }else if (wea_style == style_little_gun) {
            gameObject.AddComponent<Hero_UZI>();
        }

        InvokeRepeating("create_dart",1.0f, 0.3f);
    }

    void create_dart() {
        // Only a child named dart_pois triggers an effect; its position is reused with z forced to
        // -3.
        if (gameObject.transform.Find("dart_pois")) {
            Vector3 pois = gameObject.transform.Find("dart_pois").transform.position;
            pois = new Vector3(pois.x, pois.y, -3.0f);
            GameObject.Find("GameManager").GetComponent<GameManager>().Effect(EffectMgr.style_dart, pois);
        }
    }
	// Update is called once per frame
	void Update () {
		
	}
}
