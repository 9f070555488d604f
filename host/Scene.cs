// The game's scene, built in code as Unity would load it: every script on the object where it works,
// every object a script finds by name, every public field it reads. Art is a blank placeholder:
// objects have no sprite, and skeletons only the bones and animation lengths given here.
using System.Linq;
using System.Reflection;
using PathologicalGames;
using Spine.Unity;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Each name yields a weapon prefab and a prefab named "bullet_" plus the name. They are stored
    /// through set in WeaponManager's and BulletManager's fields "obj_" plus the name, so a name
    /// with no such public field makes build throw. The count, 21, also sets how many weapon items
    /// build_menu makes, with WeaponID 1 to 21.
    /// </summary>
    static readonly string[] weapons =
    {
        "knife", "grenade", "gun", "uzi", "electric_saw", "shotgun", "pixel_spade", "oil", "ak47", "bird", "hammer",
        "propeller", "yellow_machine_gun", "Laser_sword", "Darts", "Laser_gun", "game_handle", "Rocket", "gold_grenade",
        "Sniper_rifle", "Alien_Blaster"
    };

    /// <summary>
    /// Each name yields a prefab "hero_" plus the name, stored in PlayerManager's field "obj_" plus
    /// the name. The six entries also give the shop its six hero items, numbered 1 to 6.
    /// </summary>
    static readonly string[] heroes = { "ninja", "dj", "shark", "batman", "Astronaut", "jsan" };

    /// <summary>
    /// Pairs a monster prefab name with the pool name taken from EnmeyType. The position in this
    /// array sets the Enemy's style, counting from 1, so "Dragon", fourth here, gets style 4.
    /// </summary>
    static readonly (string name, string pool)[] monsters =
    {
        ("bubby", EnmeyType.Bubby_name), ("ColorHource", EnmeyType.ColorHource_name), ("Dount", EnmeyType.Dount_name),
        ("Dragon", EnmeyType.Dragon_name), ("greenbug", EnmeyType.green_bug_name), ("Hourse1", EnmeyType.Hourse1_name),
        ("Lovegirl", EnmeyType.Lovegirl_name), ("Mexico", EnmeyType.Mexico_name), ("Pubby", EnmeyType.Pubby_name),
        ("RedHourse", EnmeyType.RedHourse_name), ("Unicom", EnmeyType.Unicorn_name)
    };

    /// <summary>
    /// Parent of every prefab. Engine's frame loop collects no component under an inactive object,
    /// so scripts on the prefabs themselves never get Awake, Start or Update, while SpawnPool
    /// activates each copy it makes.
    /// </summary>
    static Transform prefabs;
    /// <summary>
    /// Parent of the SpawnPool objects; each one puts itself in PoolManager.Pools under its
    /// poolName when it awakes.
    /// </summary>
    static Transform pools;

    /// <summary>
    /// Creates objects and components only, with no frame run. The managers come first so that the
    /// effect, monster, hero, weapon and CG prefabs exist before the menu and game UI are built.
    /// </summary>
    public static void build()
    {
        make("GameManager").AddComponent<GameManager>();
        prefabs = make("Prefabs").transform;
        // Switched off before build_managers puts anything under it, so every prefab added later
        // is already in an inactive hierarchy.
        prefabs.gameObject.SetActive(false);
        pools = make("Pools").transform;
        build_managers();
        build_menu();
        build_game_ui();
    }

    static void build_managers()
    {
        make("GameLogic").AddComponent<GameLogic>();
        make("WeaponData").AddComponent<WeaponData>();
        make("PlayerData").AddComponent<PlayerData>();
        make("MenuManager").AddComponent<MenuManager>();

        GameObject sound = make("SoundMgr");
        sound.AddComponent<AudioSource>();
        SoundMgr sound_mgr = sound.AddComponent<SoundMgr>();
        // Every public AudioClip field of SoundMgr gets a clip named after that field, so
        // PlayOneShot prints the field's name. Fields of other types are left as they are.
        foreach (FieldInfo f in typeof(SoundMgr).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            f.SetValue(sound_mgr, new AudioClip { name = f.Name });
        }

        // Each effect prefab is stored with the name of the pool made for it. pool returns its own
        // argument, so the name on the manager and the registered pool name are the same string.
        EffectMgr effects = make("EffectMgr").AddComponent<EffectMgr>();
        effects.Prefab_enmey_hurt = hurt_effect();
        effects.enmey_hurt_poolName = pool("EnmeyHurt");
        effects.Prefab_dart = dart_effect();
        effects.dart_poolName = pool("Dart");
        // ends adds a DestroyMgr with the given time, 5 here against 1 for most other effects.
        effects.Prefab_dead_effect = ends(prefab("DeadEffect"), 5f);
        effects.Prefab_dead_effect.AddComponent<DeadEffect>();
        effects.dead_effect_poolName = pool("DeadEffect");
        effects.Prefab_eat_coin = ends(prefab("coineat_effect"), 1f);
        effects.Prefab_eat_coin.AddComponent<coineat_effect>();
        effects.eat_coin_poolName = pool("EatCoin");
        effects.Prefab_candy = candy("candy");
        effects.Prefab_candy_1 = candy("candy_1");
        // Both candy prefabs, candy and candy_1, share the one pool named Candy.
        effects.candy_poolName = pool("Candy");
        effects.Prefab_complete_effect = banner("complete");
        effects.complete_effect_poolName = pool("Complete");
        effects.Prefab_fail_effect = banner("fail");
        effects.fail_effect_poolName = pool("Fail");
        effects.Prefab_start_effect = prefab("gamestart");
        effects.Prefab_start_effect.AddComponent<gamestart>();
        // The start effect prefab gets two children: an empty levelImage and a UILabel named
        // levelLabel.
        make("levelImage", effects.Prefab_start_effect.transform);
        label("levelLabel", effects.Prefab_start_effect.transform);
        effects.start_effect_poolName = pool("GameStart");

        EnmeyManager enmeys = make("EnmeyManager").AddComponent<EnmeyManager>();
        for (int i = 0; i < monsters.Length; i++)
        {
            set(enmeys, "obj_" + monsters[i].name, monster(monsters[i].name, i + 1));
            // The returned name is not kept; the pool exists only under the name EnmeyType gives.
            pool(monsters[i].pool);
        }

        PlayerManager players = make("PlayerManager").AddComponent<PlayerManager>();
        foreach (string name in heroes) set(players, "obj_" + name, hero(name));
        // One pool, Players, serves all six heroes.
        pool("Players");

        WeaponManager weapon_mgr = make("WeaponManager").AddComponent<WeaponManager>();
        BulletManager bullets = make("BulletMgr").AddComponent<BulletManager>();
        // The bullet pool name is set once, before the loop, and is shared by every weapon's
        // bullet.
        bullets.poolName = pool("Bullets");
        foreach (string name in weapons)
        {
            GameObject weapon = prefab(name);
            weapon.AddComponent<Weapon>();
            make("fire", weapon.transform);
            set(weapon_mgr, "obj_" + name, weapon);
            GameObject bullet = prefab("bullet_" + name);
            bullet.AddComponent<Bullet>();
            bullet.AddComponent<BoxCollider2D>();
            set(bullets, "obj_" + name, bullet);
        }
        // The Weapons pool is registered, but its name is handed to no manager here.
        pool("Weapons");

        CoinManager coins = make("CoinManager").AddComponent<CoinManager>();
        coins.Prefab = prefab("gamecoin");
        coins.Prefab.AddComponent<gamecoin>();
        coins.Prefab.AddComponent<Rigidbody2D>();
        coins.Prefab.AddComponent<CircleCollider2D>();
        coins.poolName = pool("Coins");

        MapManager maps = make("MapManager").AddComponent<MapManager>();
        // Five maps, map1 to map5, are children of MapManager. Each is switched off and stored in
        // MapManager's field of the same name.
        for (int i = 1; i <= 5; i++)
        {
            GameObject map = make("map" + i, maps.transform);
            map.SetActive(false);
            set(maps, "map" + i, map);
        }

        make("CG_MGR").AddComponent<CG_MGR>().obj_cg = cg();
        // The CG prefab spawns from the pool named CGSTART.
        pool("CGSTART");

        wordeffect words = make("wordeffect").AddComponent<wordeffect>();
        // word1 to word3, each with a one-second DestroyMgr, fill wordeffect.effect at indexes 0
        // to 2 in that order.
        words.effect = Enumerable.Range(1, 3).Select(i => ends(prefab("word" + i), 1f)).ToArray();
        pool("WORDEFFECT");
    }

    /// <summary>
    /// pariscale sits on the root, and a ParticleSystem with its renderer sits on a child named
    /// particle.
    /// </summary>
    static GameObject hurt_effect()
    {
        GameObject effect = ends(prefab("EnmeyHurt"), 1f);
        effect.AddComponent<pariscale>();
        GameObject particle = make("particle", effect.transform);
        particle.AddComponent<ParticleSystem>();
        particle.AddComponent<ParticleSystemRenderer>();
        return effect;
    }

    static GameObject dart_effect()
    {
        GameObject effect = ends(prefab("Dartseffect"), 1f);
        effect.AddComponent<Dartseffect>();
        // Three children, DART1 to DART3, each carry a dart with speed 0.1.
        for (int i = 1; i <= 3; i++) make("DART" + i, effect.transform).AddComponent<dart>().speed = 0.1f;
        return effect;
    }

    /// <summary>
    /// effect_candy_parent goes on the root and effect_candy on a child; both candy prefabs differ
    /// only in name.
    /// </summary>
    static GameObject candy(string name)
    {
        GameObject effect = ends(prefab(name), 1f);
        effect.AddComponent<effect_candy_parent>();
        make("effect_candy", effect.transform).AddComponent<effect_candy>();
        return effect;
    }

    /// <summary>
    /// Used for the complete and fail banners: a three-second DestroyMgr and a skeleton that starts
    /// with the animation named "animation".
    /// </summary>
    static GameObject banner(string name)
    {
        GameObject effect = ends(prefab(name), 3f);
        skeleton(effect, "animation");
        effect.AddComponent<AnimManager>();
        effect.AddComponent<complete_anim>();
        return effect;
    }

    /// <summary>
    /// Builds the chain monster/Body/enmey/Anim. Anim's skeleton has a 0.5-second "hurt", the same
    /// name set as be_hurt_anim. Body carries the Rigidbody2D, and Ach is an empty child.
    /// </summary>
    static GameObject monster(string name, int style)
    {
        GameObject monster = prefab(name);
        Enemy enemy = monster.AddComponent<Enemy>();
        enemy.style = style;
        enemy.be_hurt_anim = "hurt";
        GameObject body = make("Body", monster.transform);
        body.AddComponent<Rigidbody2D>();
        skeleton(make("Anim", make("enmey", body.transform).transform), null).durations["hurt"] = 0.5f;
        make("Ach", monster.transform);
        return monster;
    }

    /// <summary>
    /// The body skeleton has a bone named gun and a 0.5-second hands_machete_shot. The leg skeleton
    /// starts no animation, and dart_pois sits one unit above the hero's origin.
    /// </summary>
    static GameObject hero(string name)
    {
        GameObject hero = prefab("hero_" + name);
        hero.AddComponent<PlayerC>();
        hero.AddComponent<InitPlayer>();
        SkeletonAnimation body = skeleton(make("BodyAnim", hero.transform), null);
        body.bones.Add("gun");
        body.durations["hands_machete_shot"] = 0.5f;
        skeleton(make("Leg", hero.transform), null);
        make("dart_pois", hero.transform, 0, 1);
        return hero;
    }

    /// <summary>
    /// cg1 starts no animation, and cg2 plays "animation" for 6 seconds. cg3, placed 20 units
    /// below, plays it for 12 seconds and carries CG3_Manage.
    /// </summary>
    static GameObject cg()
    {
        GameObject cg = prefab("CG");
        CGmamager cg_mgr = cg.AddComponent<CGmamager>();
        cg.AddComponent<obj_cg>();
        cg_mgr.ob_cg1 = make("cg1", cg.transform);
        skeleton(cg_mgr.ob_cg1, null);
        cg_mgr.ob_cg2 = make("cg2", cg.transform);
        skeleton(cg_mgr.ob_cg2, "animation").durations["animation"] = 6f;
        cg_mgr.ob_cg3 = make("cg3", cg.transform, 0, -20);
        skeleton(cg_mgr.ob_cg3, "animation").durations["animation"] = 12f;
        cg_mgr.ob_cg3.AddComponent<CG3_Manage>();
        return cg;
    }

    static void build_menu()
    {
        // The top bar sits at y 4 and the bottom bar at y -4, both at the root; the shop panels
        // and upgrade buttons are children of the bottom bar.
        Transform top = make("top_ui", null, 0, 4).transform;
        top.gameObject.AddComponent<top_ui>();
        label("totalCoins", top).AddComponent<totalCoins>();
        label("TotalDiamond", top).AddComponent<TotalDiamond>();
        GameObject video = make("VideoDiamond", top);
        video.AddComponent<VideoDiamond>();
        make("top_back_mask", video.transform);
        label("time_label", video.transform);
        button("Video_button", video.transform);
        button("VIP_BUTTON", top);

        Transform bottom = make("bottom_ui", null, 0, -4).transform;
        bottom.gameObject.AddComponent<bottom_ui>();
        button("Weapon_BUTTON", bottom);
        button("Hero_BUTTON", bottom);
        make("weapon_be_choose", bottom).AddComponent<weapon_be_choose>();
        make("player_be_choose", bottom).AddComponent<player_be_choose>();
        make("speed_show", bottom).AddComponent<speed_show>();
        make("time_show", bottom).AddComponent<time_show>();
        make("coin_show", bottom).AddComponent<coin_show>();
        button("speed_upgrade", bottom);
        button("time_upgrade", bottom);
        button("coin_upgrade", bottom);
        label("bottom_label", bottom).AddComponent<bottom_label>();

        GameObject weapon_panel = make("BuyWeapon", bottom);
        weapon_panel.AddComponent<BuyWeapon>();
        for (int id = 1; id <= weapons.Length; id++)
        {
            // Items stack by id at y = 1 + id, so weapon1 sits at 2 and weapon21 at 22. Names
            // repeat inside an item (two buy_dim_num, two coin_num), but each sits under a
            // different parent, so their paths differ.
            Transform item = make("weapon" + id, weapon_panel.transform, 0, 1 + id).transform;
            item.gameObject.AddComponent<WeaponItem>().WeaponID = id;
            label("buy_dim_num", button("BuyWeaponButton", item).transform);
            label("buy_dim_num", make("canotbuyButton", item).transform);
            label("coin_num", button("UpgradePowerButton", item).transform);
            label("coin_num", button("UpgradeBulletButton", item).transform);
            make("be_choose", item);
            label("power_num", make("powericon", item).transform);
            label("bullet_num", make("bulleticon", item).transform);
            button("weapon_icon", item);
        }

        GameObject hero_panel = make("BuyPlayer", bottom);
        hero_panel.AddComponent<BuyPlayer>();
        for (int id = 1; id <= heroes.Length; id++)
        {
            // Hero items use the same stacking, hero1 at y 2 up to hero6 at y 7. The two
            // buy_dim_num labels sit under BuyButton and UpgradeButton.
            Transform item = make("hero" + id, hero_panel.transform, 0, 1 + id).transform;
            item.gameObject.AddComponent<PlayerItem>().MyID = id;
            label("buy_dim_num", button("BuyButton", item).transform);
            label("herolevel", item);
            label("heroinfo", item);
            label("buy_dim_num", button("UpgradeButton", item).transform);
            button("hero_icon", item);
            make("be_choose", item);
        }

        button("GameButton", null).AddComponent<GameButton>();
        button("skip_button", null).AddComponent<skip_button>();
    }

    static void build_game_ui()
    {
        Transform top_left = make("top_left_ui", null, -4, 4).transform;
        top_left.gameObject.AddComponent<top_left_ui>();
        label("bullet_num", top_left).AddComponent<bullet_num>();
        label("bullet_title", top_left).AddComponent<bullet_title>();
        button("pause_button", top_left);

        GameObject game_top = make("game_ui_top", null, 0, 4);
        game_top.AddComponent<game_ui_top>();
        label("current_level", game_top.transform).AddComponent<current_level>();

        // The enemy health bar keeps UISlider and EnmeyBlood on one object.
        GameObject blood = make("EnmeyBlood", null, 0, 3);
        blood.AddComponent<UISlider>();
        blood.AddComponent<EnmeyBlood>();
        make("teach_panel").AddComponent<teach_panel>();

        // WinPanel is the only child of an otherwise empty root named WinRoot, 3 units up.
        Transform win = make("WinPanel", make("WinRoot").transform, 0, 3).transform;
        win.gameObject.AddComponent<WinPanel>();
        label("WinLabel", win);
        label("nomalcollect_num", win).AddComponent<nomalcollect_num>();
        label("doublecollect_num", win).AddComponent<doublecollect_num>();
        label("next_level", win).AddComponent<next_level>();
        button("normal_collect", win);
        button("video_collect", win);

        Transform pause = make("PausePanel", null, 9.52f, 2).transform;
        pause.gameObject.AddComponent<PausePanel>();
        button("resume_button", pause);
        button("close_pause_button", pause);
    }

    /// <summary>
    /// A null parent leaves the object at the root. The position is set after parenting, so x and y
    /// are local to the parent, and z is always 0.
    /// </summary>
    static GameObject make(string name, Transform parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (parent) go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject label(string name, Transform parent)
    {
        GameObject go = make(name, parent);
        go.AddComponent<UILabel>();
        return go;
    }

    /// <summary>
    /// Each button gets ButtonMG, UIButtonMessage and UIButton. functionName is left unset here,
    /// and while it is unset a click sends nothing.
    /// </summary>
    static GameObject button(string name, Transform parent)
    {
        GameObject go = make(name, parent);
        go.AddComponent<ButtonMG>();
        go.AddComponent<UIButtonMessage>();
        go.AddComponent<UIButton>();
        return go;
    }

    /// <summary>
    /// Every prefab is a child of the inactive Prefabs object.
    /// </summary>
    static GameObject prefab(string name) => make(name, prefabs);

    static GameObject ends(GameObject effect, float time)
    {
        effect.AddComponent<DestroyMgr>().time = time;
        return effect;
    }

    static string pool(string name)
    {
        // Only the name is set here; the pool enters PoolManager.Pools when its Awake runs, under
        // the name this returns.
        make(name, pools).AddComponent<SpawnPool>().poolName = name;
        return name;
    }

    static SkeletonAnimation skeleton(GameObject go, string start_animation)
    {
        SkeletonAnimation anim = go.AddComponent<SkeletonAnimation>();
        // A null name starts no animation; callers add bones and lengths through the returned
        // component.
        anim.AnimationName = start_animation;
        return anim;
    }

    static void set(Component script, string field, GameObject value)
    {
        // Only public fields are found. For a missing name GetField gives null and SetValue then
        // throws NullReferenceException, which stops build.
        script.GetType().GetField(field).SetValue(script, value);
    }
}
