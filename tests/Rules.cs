/*
 * Checks the numbers behind the player journeys: prices and upgrade costs, hero bonuses, monster
 * blood, coins per hit, monster kinds, map order, fire rate and word picks. Each test is set up
 * through Game.menu or Game.play with prefs, and read through labels and the manager singletons.
 * Some tests call manager methods directly, going past the buttons, so the rules are checked below
 * the UI as well.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on: shop prices and limits, hero bonuses, the level's numbers.
public class Rules
{
    /// <summary>
    /// Holds fire for the given seconds, then waits a second for the bullets to land. It returns
    /// the blood lost, not a count of hits, so callers divide it by the damage one hit does.
    /// </summary>
    static int hits_after_shooting(float seconds)
    {
        Game.run("press", "wait " + seconds, "release", "wait 1");
        return GameLogic.instance.get_max_blood() - GameLogic.instance.get_blood();
    }

    [Fact]
    public void Weapons_start_stronger_and_dearer_the_higher_their_id()
    {
        Game.menu();
        // With no coins, the prices show on canotbuyButton. The bullet counts 19, 29 and 219 fit 9
        // + 10 × id.
        Assert.Equal(new[] { "40", "130", "13240" }, new[] { 1, 2, 21 }.Select(id => Game.label("weapon" + id + "/powericon/power_num")));
        Assert.Equal(new[] { "19", "29", "219" }, new[] { 1, 2, 21 }.Select(id => Game.label("weapon" + id + "/bulleticon/bullet_num")));
        Assert.Equal(new[] { "16080", "18522080" }, new[] { 2, 21 }.Select(id => Game.label("weapon" + id + "/canotbuyButton/buy_dim_num")));
    }

    [Fact]
    public void Weapon_upgrades_cost_more_as_the_weapon_grows()
    {
        Game.menu(("total_coins", 10000));
        // Each upgrade raises the next price: power 480 to 516, bullets 475 to 500. 10000 - 480 -
        // 475 = 9045 coins remain.
        Assert.Equal("480", Game.label("weapon1/UpgradePowerButton/coin_num"));
        Assert.Equal("475", Game.label("weapon1/UpgradeBulletButton/coin_num"));
        Game.run("tap weapon1/UpgradePowerButton", "tap weapon1/UpgradeBulletButton", "wait 0.1");
        Assert.Equal("516", Game.label("weapon1/UpgradePowerButton/coin_num"));
        Assert.Equal("500", Game.label("weapon1/UpgradeBulletButton/coin_num"));
        Assert.Equal(10000 - 480 - 475, Game.coins);
    }

    [Fact]
    public void Weapon_shop_short_of_coins_or_locked_changes_nothing()
    {
        // 470 coins is below both upgrade prices (480 and 475), so the upgrade buttons are
        // disabled and the taps change nothing.
        Game.menu(("total_coins", 470));
        Assert.False(Game.shown("weapon2/BuyWeaponButton"));
        Assert.True(Game.shown("weapon2/canotbuyButton"));
        Assert.Equal(UIButtonColor.State.Disabled, GameObject.Find("weapon1/UpgradePowerButton").GetComponent<UIButton>().state);
        Game.run("tap weapon1/UpgradePowerButton", "tap weapon1/UpgradeBulletButton", "tap weapon2/weapon_icon", "wait 0.1");
        // Calling buy_weapon directly, past the disabled button, still spends nothing and unlocks
        // nothing.
        WeaponData.instance.buy_weapon(1);
        Game.run("wait 0.1");
        Assert.Equal(470, Game.coins);
        Assert.Equal("40", Game.label("weapon1/powericon/power_num"));
        Assert.Equal("19", Game.label("weapon1/bulleticon/bullet_num"));
        Assert.False(WeaponData.instance.get_is_unlock(1));
        Assert.Equal(1, GameManager.instance.get_weapon_type());
    }

    [Fact]
    public void Hero_bonus_grows_with_level_and_reaches_damage_and_coins()
    {
        // These prefs mark hero slot 5 unlocked at level 2 and set current_player to 6. With them
        // both bonuses are 0.5 + 2 × 0.1 = 0.7.
        Game.menu(("player_unlock_5", 1), ("player_level_5", 2), ("current_player", 6));
        Assert.Equal(0.5f + 2 * 0.1f, PlayerData.instance.get_coin_addtion(), 4);
        Assert.Equal(0.5f + 2 * 0.1f, PlayerData.instance.get_atk_addtion(), 4);
        Game.run("tap GameButton", "wait 1");
        Assert.Equal("hero_jsan", GameManager.instance.get_player().name);
        int lost = hits_after_shooting(1.5f);
        Assert.True(lost > 0);
        // Each hit then takes 68 blood and pays 4 coins, so the blood lost is a multiple of 68.
        // For example, 3 hits lose 204 and pay 12.
        Assert.Equal(0, lost % 68);
        Assert.Equal(lost / 68 * 4, GameLogic.instance.get_game_coin());
    }

    [Fact]
    public void Hero_shop_short_of_diamonds_or_locked_changes_nothing()
    {
        Game.menu(("total_diamond", 15));
        Game.run("tap Hero_BUTTON", "wait 0.1");
        Assert.Equal(UIButtonColor.State.Disabled, GameObject.Find("hero2/BuyButton").GetComponent<UIButton>().state);
        Assert.Equal(UIButtonColor.State.Disabled, GameObject.Find("hero2/hero_icon").GetComponent<UIButton>().state);
        Game.run("tap hero2/BuyButton", "tap hero1/UpgradeButton", "tap hero3/hero_icon", "wait 0.1");
        Assert.Equal(15, Game.diamonds);
        Assert.False(PlayerData.instance.get_is_ulock(2));
        Assert.Equal("等级1", Game.label("hero1/herolevel"));
        Assert.Equal(1, GameManager.instance.get_player_type());
    }

    [Fact]
    public void Monster_blood_grows_with_the_square_of_the_level()
    {
        Game.play(("current_level", 3));
        // At level 3 the max blood is 1000, and the slider shows the fraction lost out of that.
        Assert.Equal(1000, GameLogic.instance.get_max_blood());
        int lost = hits_after_shooting(1.5f);
        Assert.Equal(lost / 1000f, GameObject.Find("EnmeyBlood").GetComponent<UISlider>().value, 1);
    }

    [Theory]
    [InlineData(14, 605)]
    [InlineData(15, 173)]
    public void Coins_a_hit_grow_with_the_level_and_fall_to_a_quarter_from_level_15(int level, int per_hit)
    {
        Game.play(("current_level", level));
        // Hits take 40 blood each here. At level 14 each hit pays 605 coins, at level 15 only 173.
        int hits = hits_after_shooting(1.5f) / 40;
        Assert.True(hits > 0);
        Assert.Equal(hits * per_hit, GameLogic.instance.get_game_coin());
    }

    [Theory]
    [InlineData(11, 11)]
    [InlineData(12, 1)]
    [InlineData(13, 1)]
    public void Monster_kind_follows_the_level_within_the_eleven_kinds(int level, int kind)
    {
        Game.play(("current_level", level));
        // Level 11 gives kind 11, while levels 12 and 13 both give kind 1.
        Assert.Equal(kind, GameManager.instance.get_enmey_body().transform.parent.GetComponent<Enemy>().style);
    }

    [Fact]
    public void Bullets_leave_the_weapon_at_most_once_in_five_frames()
    {
        Game.play();
        int bullets = GameLogic.instance.get_bullet_num();
        BulletManager.instance.fire_self();
        Game.run("wait 0.1");
        // This call, 0.1 seconds after the first, fires nothing, but the next one, another 0.1
        // seconds later, does. So shots need more than 0.1 and at most 0.2 seconds between them.
        BulletManager.instance.fire_self();
        Assert.Equal(bullets - 1, GameLogic.instance.get_bullet_num());
        Game.run("wait 0.1");
        BulletManager.instance.fire_self();
        Assert.Equal(bullets - 2, GameLogic.instance.get_bullet_num());
    }

    [Fact]
    public void Word_effects_after_hits_are_picked_evenly_among_the_words()
    {
        Game.play();
        // Of 600 picks, the 150 to 250 window brackets 200, one third of them.
        for (int i = 0; i < 600; i++) wordeffect.instance.create_effect();
        Assert.InRange(GameObject.Find("WORDEFFECT").transform.Cast<Transform>().Count(t => t.name == "word1"), 150, 250);
    }

    [Fact]
    public void Map_changes_every_third_level_and_running_out_of_bullets_ends_each()
    {
        Game.menu(("bullet_level_0", 1));
        var maps = new int[3];
        for (int i = 0; i < 3; i++)
        {
            Game.run("tap GameButton", "wait 1");
            // The map number is the digit at index 3 of the active map's name.
            maps[i] = MapManager.instance.transform.Cast<Transform>().Single(m => m.gameObject.activeSelf).name[3] - '0';
            // With bullet_level_0 at 1 the bullets run out within 3 seconds, which ends the level
            // as a loss.
            Game.run("press", "wait 3");
            Assert.False(GameLogic.instance.get_is_gaming());
            Assert.Equal("子弹用光了！去升级您的武器吧", Game.label("WinLabel"));
            Game.run("tap normal_collect", "wait 1");
        }
        Assert.Equal(maps[0], maps[1]);
        // The first two plays share a map, and the third moves to the next one, wrapping from 5
        // back to 1.
        Assert.Equal(maps[1] % 5 + 1, maps[2]);
    }

    [Fact]
    public void Weapon_style_table_gives_the_guns_to_Hero_UZI_and_the_rest_to_Hero_boomb()
    {
        Game.menu();
        // Of the 21 weapon types, only these report style 2; the rest report 0.
        int[] guns = { 3, 4, 6, 9, 13, 16, 18, 20, 21 };
        for (int type = 1; type <= 21; type++)
        {
            GameManager.instance.set_weapon_type(type);
            Assert.Equal(guns.Contains(type) ? 2 : 0, GameManager.instance.get_weapon_style());
        }
        // With weapon_unlock_2 and current_weapon 2 set, the hero carries Hero_UZI and a gun fire
        // point instead of Hero_boomb.
        Game.play(("weapon_unlock_2", 1), ("current_weapon", 2));
        Assert.NotNull(GameManager.instance.get_player().GetComponent<Hero_UZI>());
        Assert.Null(GameManager.instance.get_player().GetComponent<Hero_boomb>());
        Assert.True(Game.shown("hero_ninja/gun/fire"));
    }
}
