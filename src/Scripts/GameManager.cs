/*
 * Central game-flow controller held in a static instance: it starts in the intro cutscene state,
 * moves to the menu after a timer or a skip, and enters play when STARTGAME is called from the
 * menu. Scene objects such as the pause panel and the game button register themselves through the
 * set_ methods once instance is non-null, and the controller later shows, hides or calls into
 * them. Each frame update_state does the per-state work and update_lst tracks state changes. Coin,
 * diamond and level totals are read from PlayerPrefs at start and written back whenever their
 * setters run.
 */
using DG.Tweening;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    int weapon_style = PlayerC.style_little_gun;
    /// <summary>
    /// Current flow state, one of the state_ constants below; update_state, STARTGAME and show_ui
    /// all switch on it.
    /// </summary>
    int state;
    /// <summary>
    /// The state seen on the previous check, compared in update_lst to spot transitions.
    /// </summary>
    int last_state;
    const int state_logo = 0;
    const int state_menu = 1;
    const int state_first_gift = 6;
    const int state_game = 2;
    const int state_cg = 3;
    const int state_setting = 4;
    const int state_vip = 5;
    bool is_first_game;
    int current_leve;
    /// <summary>
    /// These starting values for weapon_type and player_type are replaced by init_game_data in
    /// Start.
    /// </summary>
    int weapon_type = 15;
    int player_type = 4;
    /// <summary>
    /// Assigned in Start; other scripts poll it in Update and register themselves once it is
    /// non-null.
    /// </summary>
    public static GameManager instance;
    bool debug;
    int total_coins;
    int total_diamond;
    float MGspeed;
    float MGcoin;
    float MGtime;
    GameObject obj_cg;
    bool is_hide_by_cg;
    bool is_create_cg;
    bool can_skip;
    GameObject menu_top;
    GameObject menu_bottom;
    GameObject GAMEBUTTON;
    GameObject win_panel;
    GameObject pause_panel;
    GameObject game_top_left_ui;
    GameObject game_top_ui;
    GameObject obj_enmey_body;
    GameObject obj_enmey;
    GameObject obj_player;
    GameObject obj_weapon;
    GameObject obj_coin;
    GameObject obj_effect_mgr;
    GameObject obj_teach;
    float teach_time;
    // Use this for initialization
    void Start()
    {
        instance = this;

        // A stored zero, or no stored value, means this is the first launch.
        is_first_game = PlayerPrefs.GetInt("firstgame", 0)==0;
        current_leve = PlayerPrefs.GetInt("current_level", 1);
        // Both branches record the launch and enter the cutscene with a 12.6 second timer to the
        // menu; only the returning-player branch allows skipping.
        if (is_first_game)
        {
            PlayerPrefs.SetInt("firstgame", 1);
            state = state_cg;
            Invoke("to_game", 12.6f);
        }
        else
        {
            PlayerPrefs.SetInt("firstgame", 1);
            state = state_cg;
            Invoke("to_game", 12.6f);
            can_skip = true;
        }
        // hide_game_ui only affects UI pieces that have already registered, so at this point it
        // may do nothing.
        init_game_data();
        hide_game_ui();
        // Native Android setup is delayed by half a second.
        Invoke("InitAndroid", 0.5f);
    }


    void InitAndroid() {
        // Calls two static methods on a Java helper class through the Unity Android bridge.
        AndroidJavaObject obj_ajo = new AndroidJavaObject("com.ralrito.Utils");
        obj_ajo.CallStatic("InitSDK");

        obj_ajo.CallStatic("hide_splash");
    }

    void to_game()
    {
        // Cancelling matters when skip_cg calls this early; otherwise the pending timer would fire
        // later and run show_ui a second time.
        CancelInvoke("to_game");
        state = state_menu;
        show_ui();
    }

    void init_game_data()
    {
        total_coins = PlayerPrefs.GetInt("total_coins", 0);
        total_diamond = PlayerPrefs.GetInt("total_diamond", 0);
        // Stored hero and weapon types default to 1 when nothing is saved.
        player_type = PlayerPrefs.GetInt("player_type", 1);
        weapon_type = PlayerPrefs.GetInt("weapon_type", 1);
    }

    public void set_cg(GameObject obj)
    {
        obj_cg = obj;
    }


    // Update is called once per frame
    void Update()
    {
        update_state();
        update_lst();
    }

    public bool get_can_skip() { return can_skip; }
    public bool get_is_in_cg() { return state== state_cg; }

    /// <summary>
    /// Goes straight to the menu; this method does not check can_skip, so callers are expected to
    /// check get_can_skip first.
    /// </summary>
    public void skip_cg()
    {
        to_game();
    }

    public int get_current_level()
    {
        return current_leve;
    }

    public void set_current_level(int lev) {
        current_leve = lev;
        // The level is saved immediately, unlike the MG values below, which live only in memory.
        PlayerPrefs.SetInt("current_level",lev);
    }

    public float get_mgspeed() { return MGspeed; }
    public void set_mgspeed(float speed) { MGspeed = speed; }
    public float get_mgcoin() { return MGcoin; }
    public void set_mgcoin(float coin) { MGcoin = coin; }
    public float get_mgtime() { return MGtime; }
    public void set_mgtime(float time) { MGtime = time; }

    public int get_total_coins()
    {
        return total_coins;
    }

    public void set_total_coins(int co)
    {
        total_coins = co;
        // Each call writes the total to PlayerPrefs, so callers pass the new total rather than a
        // change.
        PlayerPrefs.SetInt("total_coins", total_coins);
    }

    public int get_total_diamond()
    {
        return total_diamond;
    }

    public void set_total_diamond(int da)
    {
        total_diamond = da;
        PlayerPrefs.SetInt("total_diamond", total_diamond);
    }

    public void STARTGAME()
    {
        // Only the menu state starts a round; calls in any other state are ignored.
        switch (state)
        {
            case state_logo:
                break;
            case state_menu:
                // The menu UI is hidden before GameLogic starts the round, then the in-game UI and
                // the tutorial hint are shown.
                hide_ui();
                GameLogic.instance.StartGame();
                state = state_game;
                show_game_ui();
                show_teach();
                break;
            case state_game:
                break;
            case state_cg:
                break;

            case state_setting:
                break;

            case state_vip:
                break;

            case state_first_gift:
                break;
        }
    }

    void show_game_ui()
    {
        // Each UI piece is optional; a piece that has not registered yet is skipped.
        if (game_top_left_ui)
        {
            game_top_left_ui.SetActive(true);
        }
        if (game_top_ui)
        {
            game_top_ui.SetActive(true);
        }
    }

    void hide_game_ui()
    {
        if (game_top_left_ui)
        {
            game_top_left_ui.SetActive(false);
        }
        if (game_top_ui)
        {
            game_top_ui.SetActive(false);
        }
    }

    public void set_game_top_left_ui(GameObject obj)
    {
        game_top_left_ui = obj;
    }

    public void set_game_top_ui(GameObject obj)
    {
        game_top_ui = obj;
    }

    public void set_pause_panel(GameObject o)
    {
        pause_panel = o;
    }

    public void set_win_panel(GameObject obj)
    {
        win_panel = obj;
    }
    public void set_menu_top(GameObject obj_top)
    {
        menu_top = obj_top;
        // Registration hides the menu top bar at once; show_ui reveals it when the menu is
        // entered.
        menu_top.GetComponent<top_ui>().hide();
    }

    public void set_menu_bottom(GameObject ob)
    {
        menu_bottom = ob;
        // The bottom bar is hidden on registration in the same way as the top bar.
        ob.GetComponent<bottom_ui>().hide();
    }

    public void set_GameButton(GameObject ob)
    {
        GAMEBUTTON = ob;
    }

    public void show_pause()
    {
        if (pause_panel && pause_panel.GetComponent<PausePanel>())
        {
            pause_panel.GetComponent<PausePanel>().show();
        }
    }

    /// <summary>
    /// Restores the in-game UI and forwards the resume call to whichever hero component the player
    /// carries; a player with neither component only gets the UI back.
    /// </summary>
    public void resume_game() {
        show_game_ui();
        if (obj_player)
        {
            if (obj_player.GetComponent<Hero_boomb>())
            {
                obj_player.GetComponent<Hero_boomb>().resume_game();
            }
            if (obj_player.GetComponent<Hero_UZI>())
            {
                obj_player.GetComponent<Hero_UZI>().resume_game();
            }
        }
    }

    public void hide_pause()
    {
        if (pause_panel && pause_panel.GetComponent<PausePanel>())
        {
            pause_panel.GetComponent<PausePanel>().hide();
        }
    }

    /// <summary>
    /// Hides the start button and both menu bars when a round starts.
    /// </summary>
    void hide_ui()
    {
        if (GAMEBUTTON)
        {
            GAMEBUTTON.SetActive(false);
        }
        if (menu_top && menu_top.GetComponent<top_ui>())
        {
            menu_top.GetComponent<top_ui>().hide();
        }
        if (menu_bottom && menu_bottom.GetComponent<bottom_ui>())
        {
            menu_bottom.GetComponent<bottom_ui>().hide();
        }
    }

    public void show_win_panel()
    {
        if (win_panel && win_panel.GetComponent<WinPanel>())
        {
            // The panel is activated before show is called, so its show logic runs on an active
            // object.
            win_panel.SetActive(true);
            win_panel.GetComponent<WinPanel>().show();
        }
    }

    public void hide_win_panel()
    {
        if (win_panel && win_panel.GetComponent<WinPanel>())
        {
            win_panel.GetComponent<WinPanel>().hide();
        }
    }
    void show_ui()
    {
        // In debug mode each menu entry cycles to the next weapon and hero: weapon_type 20 becomes
        // 21 and wraps to 1, player_type 6 becomes 7 and wraps to 1.
        if (debug)
        {
            weapon_type++;
            if (weapon_type >= 21)
            {
                weapon_type = 1;
            }
            player_type++;
            if (player_type >= 7)
            {
                player_type = 1;
            }
        }
        hide_game_ui();
        // The start button comes back half a second later through Resume_Start.
        Invoke("Resume_Start", 0.5f);
        // menu_top is used here without a null check, so set_menu_top must have run before the
        // menu is shown.
        if (menu_top.GetComponent<top_ui>())
        {
            menu_top.GetComponent<top_ui>().show();
        }
        if (menu_bottom && menu_bottom.GetComponent<bottom_ui>())
        {
            menu_bottom.GetComponent<bottom_ui>().show();
        }
        switch (state)
        {
            case state_logo:
                break;
            case state_menu:

                break;
            // Returning from a round puts the flow back into the menu state.
            case state_game:
                state = state_menu;
                break;
            case state_cg:

                break;

            case state_setting:

                break;

            case state_vip:

                break;

            case state_first_gift:
                break;
        }
    }
    private void Resume_Start()
    {
        if (GAMEBUTTON)
        {
            GAMEBUTTON.SetActive(true);
        }
    }
    void update_state()
    {
        switch (state)
        {
            case state_logo:
                break;
            // Runs every frame while in the menu; once the cutscene object has been destroyed its
            // reference compares as null, so SetActive is skipped on later frames.
            case state_menu:
                if (obj_cg)
                {
                    obj_cg.SetActive(false);
                }
                Destroy(obj_cg);
                break;
            case state_game:
                break;
            case state_cg:
                // is_hide_by_cg is set only when the button and the top bar are both registered,
                // so hiding is retried each frame until they exist; the bottom bar is hidden again
                // on every retry.
                if (!is_hide_by_cg)
                {
                    if (GAMEBUTTON && menu_top && menu_top.GetComponent<top_ui>())
                    {
                        is_hide_by_cg = true;
                        GAMEBUTTON.SetActive(false);
                        menu_top.GetComponent<top_ui>().hide();
                    }
                    if (menu_bottom && menu_bottom.GetComponent<bottom_ui>())
                    {
                        menu_bottom.GetComponent<bottom_ui>().hide();
                    }
                }

                // play_cg is attempted each frame until CG_MGR has an instance, then is_create_cg
                // keeps it from running again.
                if (!is_create_cg && CG_MGR.instance)
                {
                    is_create_cg = true;
                    CG_MGR.instance.play_cg();
                }
                break;

            case state_setting:

                break;

            case state_vip:

                break;

            case state_first_gift:
                break;
        }
    }
    void update_lst()
    {
        // Runs only on frames where state differs from the last one seen; last_state is then
        // updated, so each change is handled once.
        if (last_state != state)
        {
            switch (state)
            {
                case state_logo:
                    break;
                case state_menu:

                    break;
                case state_game:

                    break;
                case state_cg:

                    break;

                case state_setting:

                    break;

                case state_vip:

                    break;

                case state_first_gift:
                    break;
            }
            last_state = state;
        }
    }

    /// <summary>
    /// Chooses between first-gift loading and menu loading by the first-launch flag.
    /// </summary>
    void loading_after_logo()
    {
        if (is_first_game)
        {
            loading_first_gift();
        }
        else
        {
            load_menu();
        }
    }

    /// <summary>
    /// On first launch the flow goes to the gift state; otherwise it goes to the menu.
    /// </summary>
    void logo_finish()
    {
        if (is_first_game)
        {
            state = state_first_gift;
            show_first_gift();
        }
        else
        {
            state = state_menu;
            show_menu();
        }
    }

    void loading_first_gift()
    {
    }

    void show_first_gift()
    {
        state = state_first_gift;
    }

    /// <summary>
    /// The menu state is set before show_ui so that its switch takes the menu branch.
    /// </summary>
    public void show_menu()
    {
        state = state_menu;
        show_ui();
    }
    void load_menu()
    {
    }

    public void show_cg()
    {

    }

    public void set_enmey_body(GameObject e) {
        obj_enmey_body = e;
    }

    public GameObject get_enmey_body() { return obj_enmey_body; }

    public void set_enmey(GameObject E)
    {
        obj_enmey = E;
    }

    /// <summary>
    /// Win and fail only act on the registered enemy; if no enemy is registered, they do nothing.
    /// </summary>
    public void game_complete()
    {
        if (obj_enmey && obj_enmey.GetComponent<Enemy>())
        {
            obj_enmey.GetComponent<Enemy>().dead();
        }
    }

    public void game_fail()
    {
        if (obj_enmey && obj_enmey.GetComponent<Enemy>())
        {
            obj_enmey.GetComponent<Enemy>().move_out_screen();
        }
    }

    /// <summary>
    /// The win path and the fail path both open the same panel.
    /// </summary>
    public void win_gui()
    {
        show_win_panel();
    }

    public void fail_gui()
    {
        show_win_panel();
    }

    public void hurt_enmey(Vector3 dir)
    {
        if (obj_enmey && obj_enmey.GetComponent<Enemy>())
        {
            obj_enmey.GetComponent<Enemy>().be_hurt(dir);
        }
    }

    public void set_player(GameObject ob)
    {
        obj_player = ob;
    }

    /// <summary>
    /// The field keeps its reference after Destroy; once the object is destroyed, that reference
    /// compares as null in Unity checks.
    /// </summary>
    public void clean_player()
    {
        if (obj_player)
        {
            Destroy(obj_player);
        }
    }
    public void clean_weapon()
    {
        if (obj_weapon)
        {
            Destroy(obj_weapon);
        }
    }


    public GameObject get_player()
    {
        return obj_player;
    }

    /// <summary>
    /// Each matching hero component overwrites the earlier result, so if several are present the
    /// later check wins. The hero's weapon offset is added to the player position, e.g. an offset
    /// of (1,0.5,0) at (2,0,0) gives (3,0.5,0). With no player or hero, zero is returned.
    /// </summary>
    public Vector3 get_weapon_pois()
    {
        Vector3 vec = Vector3.zero;
        Vector3 vec_wholeOffset = Vector3.zero;
        if (obj_player!=null && obj_player.GetComponent<Hero>())
        {
            vec = obj_player.GetComponent<Hero>().get_weapon_pois();
            vec_wholeOffset = obj_player.transform.position;
        }
        if (obj_player != null && obj_player.GetComponent<Hero_boomb>())
        {
            vec = obj_player.GetComponent<Hero_boomb>().get_weapon_pois();
            vec_wholeOffset = obj_player.transform.position;
        }
        if (obj_player != null && obj_player.GetComponent<Hero_UZI>())
        {
            vec = obj_player.GetComponent<Hero_UZI>().get_weapon_pois();
            vec_wholeOffset = obj_player.transform.position;
        }
        return vec + vec_wholeOffset;
    }

    /// <summary>
    /// Only the base Hero component supplies a rotation; in every other case the identity rotation
    /// is returned.
    /// </summary>
    public Quaternion get_weapon_qua()
    {
        Quaternion q = Quaternion.Euler(Vector3.zero);
        if (obj_player != null && obj_player.GetComponent<Hero>())
        {
            q = obj_player.GetComponent<Hero>().get_wea_qu();
        }
        return q;
    }

    public void set_weapon(GameObject obj)
    {
        obj_weapon = obj;
    }

    /// <summary>
    /// Returns the world position of the weapon's child named fire, or zero when the weapon or that
    /// child is missing.
    /// </summary>
    public Vector3 get_fire_pois()
    {
        Vector3 vec = Vector3.zero;
        if (obj_weapon != null && obj_weapon.transform.Find("fire") != null)
        {
            vec = obj_weapon.transform.Find("fire").position;
        }
        return vec;
    }

    public void set_coin(GameObject ob)
    {
        obj_coin = ob;
    }

    public GameObject get_coin()
    {
        return obj_coin;
    }

    /// <summary>
    /// Coin sends are dropped until a coin object with CoinManager has registered.
    /// </summary>
    public void fire_coin(Vector3 pois)
    {
        if (obj_coin && obj_coin.GetComponent<CoinManager>())
        {
            obj_coin.GetComponent<CoinManager>().send_coin(pois);
        }
    }

    public void set_effect_mgr(GameObject mgr)
    {
        obj_effect_mgr = mgr;
    }

    /// <summary>
    /// Effect requests are dropped until an effect manager has registered.
    /// </summary>
    public void Effect(int style, Vector3 pois)
    {
        if (obj_effect_mgr && obj_effect_mgr.GetComponent<EffectMgr>())
        {
            obj_effect_mgr.GetComponent<EffectMgr>().creat_effect(style, pois);
        }
    }

    

    /// <summary>
    /// Defaults to the bomb style; only the gun-like types that assign a value switch to
    /// little_gun, and any other or unknown type keeps bomb. For example, type_uzi gives little_gun
    /// and type_knife gives bomb.
    /// </summary>
    public int get_weapon_style()
    {
        weapon_style = PlayerC.style_bomb;
        switch (weapon_type)
        {
            case WeaponType.type_ak47:
                weapon_style = PlayerC.style_little_gun;
                break;
            case WeaponType.type_Alien_Blaster:
                weapon_style = PlayerC.style_little_gun;
                break;
            case WeaponType.type_bird:
                break;
            case WeaponType.type_Darts:
                break;
            case WeaponType.type_electricsaw:
                break;
            case WeaponType.type_game_handle:
                break;
            case WeaponType.type_gold_grenade:
                break;
            case WeaponType.type_grenade:
                break;
            case WeaponType.type_gun:
                weapon_style = PlayerC.style_little_gun;
                break;
            case WeaponType.type_Hammer:
                break;
            case WeaponType.type_knife:
                break;
            case WeaponType.type_Laser_gun:
                weapon_style = PlayerC.style_little_gun;
                break;
            case WeaponType.type_Laser_sword:
                break;
            case WeaponType.type_oil:
                break;
            case WeaponType.type_pixel_spade:
                break;
            case WeaponType.type_propeller:
                break;
            case WeaponType.type_Rocket:
                weapon_style = PlayerC.style_little_gun;
                break;
            case WeaponType.type_shotgun:
                weapon_style = PlayerC.style_little_gun;
                break;
            case WeaponType.type_sniper_rifle:
                weapon_style = PlayerC.style_little_gun;
                break;
            case WeaponType.type_uzi:
                weapon_style = PlayerC.style_little_gun;
                break;
            case WeaponType.type_yellow_machinegun:
                weapon_style = PlayerC.style_little_gun;
                break;
        }
        return weapon_style;
    }

    public int get_weapon_type() { return weapon_type; }
    public int get_player_type() {  return player_type; }

    public void set_weapon_type(int type)
    {
        // This setter does not save anything; init_game_data reads the weapon_type preference, and
        // this method never writes it.
        weapon_type = type;
    }

    public void set_player_type(int type)
    {
        player_type = type;
    }

    /// <summary>
    /// Registering the tutorial hint hides it at once; STARTGAME shows it and set_shoting hides it
    /// again.
    /// </summary>
    public void set_teach_obj(GameObject obj)
    {
        obj_teach = obj;

        hide_teach();
    }
    public void set_shoting()
    {
        if (obj_teach)
        {
            obj_teach.SetActive(false);
        }
    }

    public void show_teach()
    {
        if (obj_teach) { obj_teach.SetActive(true); }
    }

    public void hide_teach()
    {
        if (obj_teach)
        {
            obj_teach.SetActive(false);
        }
    }
}
