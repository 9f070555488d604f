/*
 * Drives whole player journeys through the Game helpers. Each test starts from set PlayerPrefs, or
 * calls Host.start directly to keep the saved ones, then feeds host commands: tap, press, release,
 * wait and send. It then checks scene objects, labels, saved prefs, the manager singletons and the
 * text the game printed. Printed lines beginning "android:" and "sound:" are how these tests
 * observe plugin calls and played sounds.
 */
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

// One test a job of the game, played through the host as a player would.
public class Jobs
{
    [Fact]
    public void Start_plays_the_intro_then_the_menu_and_lets_later_runs_skip_it()
    {
        // With no prefs the firstgame flag is unset, so this first run plays the intro with no
        // skip button and no GameButton.
        Game.start();
        string said = Game.run("wait 1");
        // Both plugin calls are printed within the first second.
        Assert.Contains("android: com.ralrito.Utils.InitSDK", said);
        Assert.Contains("android: com.ralrito.Utils.hide_splash", said);
        Assert.True(GameManager.instance.get_is_in_cg());
        Assert.True(Game.shown("CGSTART/CG"));
        Assert.False(Game.shown("skip_button"));
        Assert.False(Game.shown("GameButton"));
        // top_ui sits at y 6 while the intro plays and drops to 4 once it ends, with bottom_ui at
        // -4.
        Assert.Equal(6f, GameObject.Find("top_ui").transform.position.y, 2);

        // The intro is over by 13.2 seconds in total, but GameButton appears only half a second
        // later.
        Game.run("wait 12.2");
        Assert.False(GameManager.instance.get_is_in_cg());
        Assert.False(Game.shown("CG"));
        Assert.Equal(4f, GameObject.Find("top_ui").transform.position.y, 2);
        Assert.Equal(-4f, GameObject.Find("bottom_ui").transform.position.y, 2);
        Game.run("wait 0.5");
        Assert.True(Game.shown("GameButton"));

        // Host.start without PlayerPrefs.DeleteAll keeps what the first run saved, so this run
        // offers skip_button, and one tap ends the intro within 0.1 seconds.
        Host.start();
        Game.run("wait 1");
        Assert.True(Game.shown("skip_button"));
        Game.run("tap skip_button", "wait 0.1");
        Assert.False(GameManager.instance.get_is_in_cg());
        Assert.False(Game.shown("CG"));
    }

    [Fact]
    public void Menu_buttons_switch_the_shop_panels_and_the_bonus_panel()
    {
        Game.menu();
        // Hero_BUTTON and Weapon_BUTTON each show their own shop panel and hide the other one.
        Game.run("tap Hero_BUTTON", "wait 0.1");
        Assert.True(Game.shown("BuyPlayer"));
        Assert.False(Game.shown("BuyWeapon"));
        Assert.True(Game.shown("player_be_choose"));
        Game.run("tap Weapon_BUTTON", "wait 0.1");
        Assert.True(Game.shown("BuyWeapon"));
        Assert.False(Game.shown("BuyPlayer"));

        // Each bonus tab shows its own panel, hides the others and sets bottom_label to its own
        // text.
        Game.run("tap coin_upgrade", "wait 0.1");
        Assert.True(Game.shown("coin_show"));
        Assert.False(Game.shown("speed_show"));
        Assert.Equal("+%0游戏奖励金币", Game.label("bottom_label"));
        Game.run("tap time_upgrade", "wait 0.1");
        Assert.True(Game.shown("time_show"));
        Assert.Equal("+%0离线奖励金币", Game.label("bottom_label"));
        Game.run("tap speed_upgrade", "wait 0.1");
        Assert.True(Game.shown("speed_show"));
        Assert.False(Game.shown("coin_show"));
        Assert.Equal("+%0速度", Game.label("bottom_label"));
    }

    [Fact]
    public void Weapon_shop_buys_upgrades_and_chooses_weapons_for_coins()
    {
        // 20000 coins covers weapon2's price of 16080, leaving 3920. Buying also selects it, so
        // the buy button goes and its be_choose mark shows.
        Game.menu(("total_coins", 20000));
        Assert.Equal("16080", Game.label("weapon2/BuyWeaponButton/buy_dim_num"));
        // weapon2's upgrade buttons stay hidden until it is bought.
        Assert.False(Game.shown("weapon2/UpgradePowerButton"));
        Game.run("tap weapon2/BuyWeaponButton", "wait 0.1");
        Assert.Equal(20000 - 16080, Game.coins);
        Assert.Equal(2, GameManager.instance.get_weapon_type());
        Assert.False(Game.shown("weapon2/BuyWeaponButton"));
        Assert.True(Game.shown("weapon2/be_choose"));

        // weapon1 is owned from the start, so tapping its icon selects it and moves the mark back
        // from weapon2.
        Game.run("tap weapon1/weapon_icon", "wait 0.1");
        Assert.Equal(1, GameManager.instance.get_weapon_type());
        Assert.True(Game.shown("weapon1/be_choose"));
        Assert.False(Game.shown("weapon2/be_choose"));

        Assert.Equal("40", Game.label("weapon1/powericon/power_num"));
        // A power upgrade adds 3 (40 to 43) for 480 coins, so 3920 - 480 = 3440. A bullet upgrade
        // then adds 1 (19 to 20) for 475, so 3440 - 475 = 2965, which totalCoins also shows.
        Game.run("tap weapon1/UpgradePowerButton", "wait 0.1");
        Assert.Equal("43", Game.label("weapon1/powericon/power_num"));
        Assert.Equal(3920 - 480, Game.coins);
        Assert.Equal("19", Game.label("weapon1/bulleticon/bullet_num"));
        Game.run("tap weapon1/UpgradeBulletButton", "wait 0.1");
        Assert.Equal("20", Game.label("weapon1/bulleticon/bullet_num"));
        Assert.Equal(3440 - 475, Game.coins);
        Assert.Equal("2965", Game.label("totalCoins"));
    }

    [Fact]
    public void Hero_shop_buys_upgrades_and_chooses_heroes_for_diamonds()
    {
        // From 100 diamonds, hero2 costs 30 to buy (100 - 30 = 70) and 30 more to reach level 2
        // (70 - 30 = 40).
        Game.menu(("total_diamond", 100));
        Game.run("tap Hero_BUTTON", "wait 0.1");
        Assert.Equal("30", Game.label("hero2/BuyButton/buy_dim_num"));
        Assert.Equal("增加10%金币收益，每升一级增加2%金币收益", Game.label("hero2/heroinfo"));
        Game.run("tap hero2/BuyButton", "wait 0.1");
        Assert.Equal(70, Game.diamonds);
        Assert.Equal(2, GameManager.instance.get_player_type());
        Assert.True(Game.shown("hero2/be_choose"));

        Game.run("tap hero2/UpgradeButton", "wait 0.1");
        Assert.Equal(40, Game.diamonds);
        Assert.Equal("等级2", Game.label("hero2/herolevel"));
        // The coin bonus follows the hero's level: 0.1 + 2 × 0.02 = 0.14 at level 2.
        Assert.Equal(0.1f + 2 * 0.02f, PlayerData.instance.get_coin_addtion(), 4);

        // Choosing hero1 again keeps hero2 bought but takes its mark away.
        Game.run("tap hero1/hero_icon", "wait 0.1");
        Assert.Equal(1, GameManager.instance.get_player_type());
        Assert.False(Game.shown("hero2/be_choose"));
    }

    [Fact]
    public void Play_sets_up_the_level_with_the_chosen_hero_weapon_and_monster()
    {
        // Fresh prefs start level 1 with hero_ninja, the knife, monster kind 1, 19 bullets and 200
        // blood.
        Game.play();
        GameObject hero = GameManager.instance.get_player();
        Assert.Equal("hero_ninja", hero.name);
        Assert.NotNull(hero.GetComponent<Hero_boomb>());
        Assert.True(Game.shown("Weapons/knife/fire"));
        Assert.Equal(1, GameManager.instance.get_enmey_body().transform.parent.GetComponent<Enemy>().style);
        // Exactly one child of MapManager is active.
        Assert.Equal(1, MapManager.instance.transform.Cast<Transform>().Count(m => m.gameObject.activeSelf));
        Assert.True(Game.shown("GameStart/gamestart"));
        Assert.Equal("1", Game.label("gamestart/levelLabel"));
        Assert.True(Game.shown("teach_panel"));
        Assert.Equal("19", Game.label("top_left_ui/bullet_num"));
        Assert.Equal("1", Game.label("current_level"));
        // The blood slider shows the fraction of blood lost, so it starts at 0.
        Assert.Equal(0f, GameObject.Find("EnmeyBlood").GetComponent<UISlider>().value);
        Assert.Equal(200, GameLogic.instance.get_max_blood());
        Assert.False(Game.shown("GameButton"));
        // top_ui moves back up to y 6 during play, as it does in the intro.
        Assert.Equal(6f, GameObject.Find("top_ui").transform.position.y, 2);
    }

    [Fact]
    public void Shoot_while_held_spends_bullets_hits_the_monster_and_pays_coins()
    {
        Game.play();
        // Holding fire for 2 seconds spends 3 to 5 of the 19 bullets. Each hit takes 40 blood, the
        // knife's power, and pays 3 coins. Example: 16 bullets left means 3 hits, blood 200 - 120
        // = 80, 9 coins and a slider at 120 / 200 = 0.6.
        string said = Game.run("press", "wait 2", "release", "wait 1");
        int bullets = GameLogic.instance.get_bullet_num();
        Assert.InRange(bullets, 14, 16);
        Assert.Equal(bullets.ToString(), Game.label("top_left_ui/bullet_num"));
        // Shooting closes the teach panel.
        Assert.False(Game.shown("teach_panel"));
        int hits = (200 - GameLogic.instance.get_blood()) / 40;
        // Equal counts mean every bullet spent reached the monster.
        Assert.Equal(19 - bullets, hits);
        Assert.Equal(3 * hits, GameLogic.instance.get_game_coin());
        Assert.Equal(hits * 40 / 200f, GameObject.Find("EnmeyBlood").GetComponent<UISlider>().value, 1);
        // The sounds, coin, candy and word-effect objects all come from hits.
        Assert.Contains("sound: shorw", said);
        Assert.Contains("sound: enmey_hurt", said);
        Assert.True(Game.shown("Coins/gamecoin"));
        Assert.True(Game.shown("Candy"));
        Assert.True(GameObject.Find("WORDEFFECT").transform.Cast<Transform>().Any());
        Assert.Equal(1f, GameObject.Find("Pools/EnmeyHurt/EnmeyHurt/particle").GetComponent<ParticleSystem>().startSize);

        // Once released, no more bullets are spent.
        Game.run("wait 2");
        Assert.Equal(bullets, GameLogic.instance.get_bullet_num());
    }

    [Fact]
    public void Shoot_starts_at_the_fire_point_and_hurts_a_monster_that_has_no_hurt_animation()
    {
        Game.play();
        Transform fire = GameObject.Find("Weapons/knife/fire").transform;
        // Moving the fire child moves get_fire_pois with it: it returns that child's current world
        // position.
        fire.localPosition = new Vector3(0.5f, 0.25f, 0f);
        Assert.Equal(fire.position, GameManager.instance.get_fire_pois());

        // An empty be_hurt_anim still lets hits take blood.
        GameManager.instance.get_enmey_body().transform.parent.GetComponent<Enemy>().be_hurt_anim = "";
        Game.run("press", "wait 2", "release", "wait 1");
        Assert.True(GameLogic.instance.get_blood() < 200);
    }

    [Fact]
    public void Win_when_the_blood_is_gone_raises_the_level_and_shows_the_coins()
    {
        Game.play();
        // Five seconds of fire, at 40 per hit, empties the 200 blood. The saved level becomes 2
        // and the complete banner shows, but the WinPanel comes only 2.5 seconds later, at y 0.
        string said = Game.run("press", "wait 5", "release", "wait 3.1");
        Assert.Contains("sound: enmey_exp", said);
        Assert.Equal(2, PlayerPrefs.GetInt("current_level", 1));
        Assert.True(Game.shown("Complete/complete"));
        Assert.False(Game.shown("WinPanel"));
        Game.run("wait 2.5");
        Assert.Equal("恭喜过关！", Game.label("WinLabel"));
        int coins = GameLogic.instance.get_game_coin();
        Assert.True(coins > 0);
        Assert.Equal(coins.ToString(), Game.label("nomalcollect_num"));
        // Double collect offers twice the level's coins: five hits at 3 coins give 15, so 30.
        Assert.Equal((coins * 2).ToString(), Game.label("doublecollect_num"));
        Assert.Equal(0f, GameObject.Find("WinPanel").transform.position.y, 2);
        Assert.False(Game.shown("top_left_ui"));
        // Assert.False on a Unity object passes once it is destroyed, because its implicit bool
        // conversion is false then.
        Assert.False(GameManager.instance.get_enmey_body());
    }

    [Fact]
    public void Lose_when_the_bullets_are_gone_the_monster_escapes()
    {
        // With bullet_level_0 at 2 the bullets run out within 2 seconds of holding. Losing leaves
        // the level at 1.
        Game.play(("bullet_level_0", 2));
        string said = Game.run("press", "wait 2");
        Assert.Equal(0, GameLogic.instance.get_bullet_num());
        Assert.True(Game.shown("Fail/fail"));
        // Printed text from both runs is joined, so enmey_out is found whichever run printed it.
        said += Game.run("wait 1.5");
        Assert.Contains("sound: enmey_out", said);
        Assert.Equal("子弹用光了！去升级您的武器吧", Game.label("WinLabel"));
        Assert.Equal(1, GameManager.instance.get_current_level());
        // The monster's body is gone three seconds later.
        Game.run("wait 3");
        Assert.False(GameManager.instance.get_enmey_body());
    }

    [Fact]
    public void Collect_adds_the_level_coins_and_returns_to_the_menu()
    {
        // Six seconds of holding runs out of bullets and ends the level. normal_collect adds
        // exactly the level's coins to the 100 saved, updates totalCoins, moves WinPanel to y 3
        // and brings back the menu with top_ui at 4.
        Game.play(("bullet_level_0", 2), ("total_coins", 100));
        Game.run("press", "wait 6");
        int coins = GameLogic.instance.get_game_coin();
        Assert.True(coins > 0);
        Game.run("tap normal_collect", "wait 1");
        Assert.Equal(100 + coins, Game.coins);
        Assert.Equal((100 + coins).ToString(), Game.label("totalCoins"));
        Assert.Equal(3f, GameObject.Find("WinPanel").transform.position.y, 2);
        Assert.True(Game.shown("GameButton"));
        Assert.Equal(4f, GameObject.Find("top_ui").transform.position.y, 2);
    }

    [Fact]
    public void Collect_by_video_adds_double_coins_only_when_the_video_succeeds()
    {
        Game.play(("bullet_level_0", 2), ("total_coins", 100));
        Game.run("press", "wait 6");
        int coins = GameLogic.instance.get_game_coin();
        // The send commands deliver the video result messages to video_collect. A failure adds
        // nothing and keeps the menu hidden; a success adds twice the coins, for example 100 + 2 ×
        // 15 = 130.
        Assert.Contains("android: com.ralrito.Utils.ShowOverVideo", Game.run("tap video_collect", "wait 1"));
        Game.run("send video_collect Over_AD_Fail", "wait 1");
        Assert.Equal(100, Game.coins);
        Assert.False(Game.shown("GameButton"));
        Game.run("send video_collect Over_AD_Success", "wait 1");
        Assert.Equal(100 + 2 * coins, Game.coins);
        Assert.True(Game.shown("GameButton"));
    }

    [Fact]
    public void Pause_stops_time_and_sound_until_resumed()
    {
        Game.play();
        // The press is still held during the pause, yet time scale 0 freezes both bullets and
        // blood through three waited seconds.
        Game.run("press", "wait 1", "tap pause_button", "wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.False(GameObject.Find("SoundMgr").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0f, GameObject.Find("PausePanel").transform.position.y, 2);
        int bullets = GameLogic.instance.get_bullet_num();
        int blood = GameLogic.instance.get_blood();
        Game.run("wait 3");
        Assert.Equal(bullets, GameLogic.instance.get_bullet_num());
        Assert.Equal(blood, GameLogic.instance.get_blood());

        // Resume restores time scale 1, the sound and play, and moves PausePanel to y 2. A new
        // press spends bullets again.
        Game.run("tap resume_button", "wait 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(GameObject.Find("SoundMgr").GetComponent<AudioSource>().isPlaying);
        Assert.True(GameLogic.instance.get_is_gaming());
        Assert.Equal(2f, GameObject.Find("PausePanel").transform.position.y, 2);
        Game.run("press", "wait 1", "release");
        Assert.True(GameLogic.instance.get_bullet_num() < bullets);

        // A pause only 0.2 seconds long still resumes fully.
        Game.run("tap pause_button", "wait 0.2", "tap resume_button", "wait 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(GameObject.Find("SoundMgr").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Free_diamonds_come_after_the_countdown_and_a_video()
    {
        Game.menu();
        // The free-diamond countdown is still running (its mask shows) at 100 seconds and is over
        // by 120, when time_label is hidden too.
        Game.run("wait 100");
        Assert.True(Game.shown("top_back_mask"));
        Game.run("wait 20");
        Assert.False(Game.shown("top_back_mask"));
        Assert.False(Game.shown("time_label"));
        Assert.Contains("android: com.ralrito.Utils.ShowVideoAD", Game.run("tap Video_button"));
        // A success message gives 2 diamonds and restarts the countdown at 120. A failure message
        // after the next countdown gives nothing, and the label reads 120 again.
        Game.run("send Video_button DIAMOND_VideoSuccess", "wait 0.1");
        Assert.Equal(2, Game.diamonds);
        Assert.True(Game.shown("top_back_mask"));
        Assert.Equal("120", Game.label("time_label"));

        Game.run("wait 120", "send Video_button DIAMOND_VideoFail", "wait 0.1");
        Assert.Equal(2, Game.diamonds);
        Assert.Equal("120", Game.label("time_label"));
    }

    [Fact]
    public void Vip_button_calls_the_plugins_exit()
    {
        Game.menu();
        // VIP_BUTTON prints the plugin's exit call.
        Assert.Contains("android: com.ralrito.Utils.exit", Game.run("tap VIP_BUTTON"));
    }

    [Fact]
    public void Progress_survives_a_restart()
    {
        // 40 diamonds less hero2's 30 leaves 10. weapon2 is bought and upgraded once (130 to 133),
        // then a won level is collected.
        Game.menu(("total_coins", 20000), ("total_diamond", 40));
        Game.run("tap weapon2/BuyWeaponButton", "wait 0.1", "tap weapon2/UpgradePowerButton", "tap Hero_BUTTON", "wait 0.1", "tap hero2/BuyButton");
        Game.run("tap GameButton", "wait 1", "press", "wait 4", "release", "wait 6", "tap normal_collect", "wait 1");
        int coins = Game.coins;

        // Restarting without clearing prefs brings back level 2, the coins, the diamonds, weapon2
        // with its power, and hero2 unlocked and chosen.
        Host.start();
        Game.run("wait 1");
        Assert.True(Game.shown("skip_button"));
        Game.run("tap skip_button", "wait 1");
        Assert.Equal(2, GameManager.instance.get_current_level());
        Assert.Equal(coins, Game.coins);
        Assert.Equal(10, Game.diamonds);
        Assert.Equal(2, GameManager.instance.get_weapon_type());
        Assert.Equal("133", Game.label("weapon2/powericon/power_num"));
        Assert.Equal(2, GameManager.instance.get_player_type());
        Assert.True(PlayerData.instance.get_is_ulock(2));
    }
}
