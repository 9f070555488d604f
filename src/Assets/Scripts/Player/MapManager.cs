using UnityEngine;

/// <summary>
/// 地图配置管理
/// </summary>
public class MapManager : MonoBehaviour {

    public GameObject map1;
    public GameObject map2;
    public GameObject map3;
    public GameObject map4;
    public GameObject map5;

	// Use this for initialization
	void Start () {
        instance = this;
	}

    public void change_map(int map_index) {
        if (map_index == style_map1) {
            hide_all();
            map1.SetActive(true);
        }else if (map_index == style_map2) {
            hide_all();
            map2.SetActive(true);
        }else if (map_index == style_map3) {
            hide_all();
            map3.SetActive(true);
        }else if (map_index == style_map4) {
            hide_all();
            map4.SetActive(true);
        }else if (map_index == style_map5) {
            hide_all();
            map5.SetActive(true);
        }
    }

    void hide_all() {
        map1.SetActive(false);
        map2.SetActive(false);
        map3.SetActive(false);
        map4.SetActive(false);
        map5.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// 风格1 老仓库
    /// </summary>
    public const int style_map1 = 1;
    /// <summary>
    /// 风格2 森林
    /// </summary>
    public const int style_map2 = 2;
    /// <summary>
    /// 风格3 草地
    /// </summary>
    public const int style_map3 = 3;
    /// <summary>
    /// 风格4 神圣的殿堂
    /// </summary>
    public const int style_map4 = 4;
    /// <summary>
    /// 风格5 墓地
    /// </summary>
    public const int style_map5 = 5;
    /// <summary>
    /// 单例
    /// </summary>
    public static MapManager instance;
}
