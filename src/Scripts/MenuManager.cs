/*
 * Acts as the menu's single shared controller: Start publishes it through the static instance, and
 * helper scripts hand over their GameObjects through the setters once they see it. Every frame,
 * Update reapplies the current tab, either hero buying or weapon upgrade, and the current bonus
 * page: speed, time or coin. It also rewrites the bottom label from values read from GameManager.
 * Objects can register in any order, and each toggle is skipped while its object is still null, so
 * the menu works partly until everything has registered.
 */
using DG.Tweening;
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    const int E_UPGRADE_WEAPON = 1;
    const int E_BUY_HERO = 2;
    int state;

    GameObject obj_weapon_panel;
    GameObject obj_hero_panel;

    GameObject obj_weapon_choose;
    GameObject obj_hero_choose;
    GameObject obj_red_point_speed;
    GameObject obj_red_point_time;
    GameObject obj_red_point_coin;
    GameObject obj_speed_show;
    GameObject obj_time_show;
    GameObject obj_coin_show;
    GameObject obj_bottom_text;

    int addtion_state;
    const int add_state_speed = 1;
    const int add_state_time = 2;
    const int add_state_coin = 3;
    /// <summary>
    /// Assigned only in Start, so scripts that check it in Update keep trying until it is non-null
    /// and register on a later frame.
    /// </summary>
    public static MenuManager instance;
    // Use this for initialization
    void Start()
    {
        instance = this;
        state = E_UPGRADE_WEAPON;
        addtion_state = add_state_speed;
    }

    // Update is called once per frame
    void Update()
    {
        // Calling the show method every frame reapplies visibility, so a panel that registers
        // after the tab was chosen still gets the right active state on the next frame.
        if (state == E_BUY_HERO)
        {
            show_hero();
        }
        if (state == E_UPGRADE_WEAPON)
        {
            show_weapon();
        }
        // addtion_state is only ever set to one of the three constants, by Start or a show method,
        // so exactly one branch runs each frame and the label follows the current GameManager
        // values.
        switch (addtion_state)
        {
            case add_state_coin:
                show_coin();
                // Both objects may still be null on early frames, or be destroyed, since Unity
                // objects count as false then; the label update is skipped until both exist.
                if (obj_bottom_text && GameManager.instance)
                {
                    obj_bottom_text.GetComponent<UILabel>().text = "+%" + GameManager.instance.get_mgcoin() + "游戏奖励金币";
                }
                break;
            case add_state_speed:
                show_speed();
                if (obj_bottom_text && GameManager.instance)
                {
                    obj_bottom_text.GetComponent<UILabel>().text = "+%" + GameManager.instance.get_mgspeed() + "速度";
                }
                break;
            case add_state_time:
                show_time();
                if (obj_bottom_text && GameManager.instance)
                {
                    obj_bottom_text.GetComponent<UILabel>().text = "+%" + GameManager.instance.get_mgcoin() + "离线奖励金币";
                }
                break;
        }
    }

    public void set_weapon_panel(GameObject obj)
    {
        obj_weapon_panel = obj;
    }

    public void set_hero_panel(GameObject obj)
    {
        obj_hero_panel = obj;
    }

    public void set_hero_choose(GameObject obj)
    {
        obj_hero_choose = obj;
    }

    public void set_weapon_choose(GameObject obj)
    {
        obj_weapon_choose = obj;
    }

    public void set_add_coin_obj(GameObject obj)
    {
        obj_coin_show = obj;
    }

    public void set_add_time_obj(GameObject obj)
    {
        obj_time_show = obj;
    }

    public void set_add_speed_obj(GameObject obj)
    {
        obj_speed_show = obj;
    }

    public void set_add_bottom_label(GameObject obj)
    {
        obj_bottom_text = obj;
    }

    //UI
    public void show_hero()
    {
        // state is stored first so that the next Update keeps the hero view; after that the two
        // hero objects are shown and the two weapon objects are hidden.
        state = E_BUY_HERO;
        if (obj_weapon_panel)
        {
            obj_weapon_panel.SetActive(false);
        }

        if (obj_hero_panel)
        {
            obj_hero_panel.SetActive(true);
        }
        if (obj_hero_choose)
        {
            obj_hero_choose.SetActive(true);
        }
        if (obj_weapon_choose)
        {
            obj_weapon_choose.SetActive(false);
        }
    }

    public void show_weapon()
    {
        // This mirrors show_hero: the weapon objects are shown and the hero objects are hidden.
        state = E_UPGRADE_WEAPON;
        if (obj_weapon_panel)
        {
            obj_weapon_panel.SetActive(true);
        }

        if (obj_hero_panel)
        {
            obj_hero_panel.SetActive(false);
        }
        if (obj_hero_choose)
        {
            obj_hero_choose.SetActive(false);
        }
        if (obj_weapon_choose)
        {
            obj_weapon_choose.SetActive(true);
        }
    }

    /// <summary>
    /// Shared by the three bonus show methods so that, once all are registered, only the chosen
    /// bonus object stays active.
    /// </summary>
    void hide_all()
    {
        if (obj_speed_show)
        {
            obj_speed_show.SetActive(false);
        }
        if (obj_time_show)
        {
            obj_time_show.SetActive(false);
        }
        if (obj_coin_show)
        {
            obj_coin_show.SetActive(false);
        }
    }

    public void show_speed()
    {
        addtion_state = add_state_speed;
        // Hiding first and then activating means switching from coin to speed, for example, leaves
        // only the speed object visible.
        hide_all();
        if (obj_speed_show)
        {
            obj_speed_show.SetActive(true);
        }
    }

    public void show_coin()
    {
        addtion_state = add_state_coin;
        hide_all();
        if (obj_coin_show)
        {
            obj_coin_show.SetActive(true);
        }
    }

    public void show_time()
    {
        addtion_state = add_state_time;
        hide_all();
        if (obj_time_show)
        {
            obj_time_show.SetActive(true);
        }
    }
}
