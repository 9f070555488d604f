/*
 * Keeps the weapon object placed on the hero each frame. init_data picks the mode from
 * GameManager's weapon style: style_little_gun for the little-gun hero and style_shrow for every
 * other. It also registers this object with GameManager, and it runs at Start and again 0.5
 * seconds later. style_shrow follows GameManager's weapon position and rotation; the little-gun
 * mode also parents the weapon to the player, then lets update_pois reorient it by facing.
 */
using UnityEngine;

/// <summary>
/// 武器状态
/// </summary>
public class Weapon : MonoBehaviour {

    /// <summary>
    /// 武器威力
    /// </summary>
    private int power;

    /// <summary>
    /// 装弹数量
    /// </summary>
    private int bullet_num;

    /// <summary>
    /// 当前子弹数量
    /// </summary>
    private int current_bullet;

    /// <summary>
    /// 矫正武器方向
    /// </summary>
    private bool is_flip;

    /// <summary>
    /// 枪类型
    /// </summary>
    private const int style_gun = 1;

    /// <summary>
    /// 飞行物类型
    /// </summary>
    private const int style_shrow = 2;

    /// <summary>
    /// Weapon's own code 3, distinct from PlayerC.style_little_gun (2), which init_data maps onto
    /// it.
    /// </summary>
    private const int style_little_gun = 3;

    /// <summary>
    /// 武器类型
    /// </summary>
    private int style = style_little_gun;
    private BulletManager bullet_mgr;

	void Start () {
        init_data();
        // The delayed repeat re-reads the style and re-registers with GameManager.
        Invoke("init_data", 0.5f);
    }

    void init_data() {
        // This local shadows the field; only this.style is stored.
        int style = GameObject.Find("GameManager").GetComponent<GameManager>().get_weapon_style();
        if (style == PlayerC.style_little_gun) {
            this.style = style_little_gun;
        }else {
            this.style = style_shrow;
        }
        GameObject.Find("GameManager").GetComponent<GameManager>().set_weapon(gameObject);
    }
	
	// Update is called once per frame
	void Update () {
		if (style == style_shrow) {
            update_self_pois();
        }else if (style == style_gun) {
            if (GameObject.Find("GameManager").GetComponent<GameManager>().get_player()) {
                transform.parent = GameObject.Find("GameManager").GetComponent<GameManager>().get_player().gameObject.transform;
            }
            update_pois();
        }else if (style == style_little_gun) {
            // Reparents to GameManager's player every frame whenever one is set.
            if (GameObject.Find("GameManager").GetComponent<GameManager>().get_player()) {
                transform.parent = GameObject.Find("GameManager").GetComponent<GameManager>().get_player().gameObject.transform;
            }
            // update_self_pois sets position and rotation from GameManager, then update_pois
            // overwrites the rotation from the hero's facing, so the facing rotation wins.
            update_self_pois();
            update_pois();
        }
        
    }

    /// <summary>
    /// 修正武器的位置
    /// </summary>
    void update_self_pois() {
        GameManager game_mgr = GameObject.Find("GameManager").GetComponent<GameManager>();
        Vector3 wea_pois = game_mgr.get_weapon_pois();
        // z is fixed at -1 whatever z the weapon had.
        transform.position = new Vector3(wea_pois.x, wea_pois.y,-1.0f);
        transform.localRotation = game_mgr.get_weapon_qua();
    }

    void update_pois() {

        // Facing 1 (left) yaws the weapon 180 degrees; both facings keep the -35 degree tilt about
        // z.
        if (transform && transform.parent &&transform.parent.transform.GetComponent<Hero>()) {
            int dir = transform.parent.transform.GetComponent<Hero>().get_dir();
            if (dir == 1) {
                transform.localRotation = Quaternion.Euler(new Vector3(0.0f,180.0f,-35.0f));
            }else {
                transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, -35.0f));
            }
        }

        if (transform && transform.parent && transform.parent.transform.GetComponent<Hero_boomb>())
        {
            int dir = transform.parent.transform.GetComponent<Hero_boomb>().get_dir();
            if (dir == 1)
            {
                transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 180.0f, -35.0f));
            }
            else
            {
                transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, -35.0f));
            }
        }

        if (transform && transform.parent && transform.parent.transform.GetComponent<Hero_UZI>())
        {
            int dir = transform.parent.transform.GetComponent<Hero_UZI>().get_dir();
            if (dir == 1)
            {
                transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 180.0f, -35.0f));
            }
            else
            {
                transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, -35.0f));
            }
        }

        // For Hero_boomb only, x and y are copied from its gun bone and z is kept; e.g. a bone at
        // (1.2, -4.0) with z -1 gives (1.2, -4.0, -1).
        if (transform && transform.parent && transform.parent.transform.GetComponent<Hero_boomb>()) { 
            Vector2 wea_pois = transform.parent.transform.GetComponent<Hero_boomb>().get_weapon_pois();
            transform.position = new Vector3(wea_pois.x,wea_pois.y,transform.position.z);
        }
    }

    /// <summary>
    /// 开枪
    /// </summary>
    public void Fire() {
        create_bullet();
    }

    /// <summary>
    /// 创建子弹
    /// </summary>
    void create_bullet() {

        // Stays Vector3.zero unless the parent carries Hero or Hero_boomb, in which case it takes
        // the position of the parent's child named fire.
        Vector3 fire_pois = Vector3.zero;

        // && binds tighter than ||, so each side checks the transform chain on its own.
        if (transform && transform.parent && transform.parent.transform.GetComponent<Hero>() || transform && transform.parent && transform.parent.transform.GetComponent<Hero_boomb>())
        {
            fire_pois = transform.parent.transform.Find("fire").gameObject.transform.position;
        }
    }
}
