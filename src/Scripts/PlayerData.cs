/*
 * Holds per-hero unlock flags and levels loaded from PlayerPrefs, fixed price and bonus tables,
 * and the selected hero. Purchases and upgrades spend diamonds through GameManager. Start needs
 * GameManager.instance to exist already and pushes the saved hero to it.
 */
using DG.Tweening;
using UnityEngine;

public class PlayerData : MonoBehaviour
{
    bool[] is_unlock;
    int[] player_level;
    /// <summary>
    /// Every table holds six entries indexed by zero-based hero index.
    /// </summary>
    int[] purchase_price = new int[] { 20, 30, 40, 50, 60,70};
    int[] upgrade_price = new int[] { 20, 30, 40, 50, 60,70 };
    float[] base_coin_addtion = new float[] { 5,10,20,30, 30, 50};
    float[] base_atk_addtion = new float[] { 0,10,20,30, 30, 50};
    float[] per_coin_ad = new float[] { 1, 2, 5, 10, 5, 10 };
    float[] per_atk_ad = new float[] { 0, 1, 2, 3, 5, 10 };
    public static PlayerData instance;
    int current_player;

    // Use this for initialization
    void Start()
    {
        instance = this;
        is_unlock = new bool[PlayerConfig.max_hero_num];
        player_level = new int[PlayerConfig.max_hero_num];
        // current_player is one-based and defaults to 1.
        current_player = PlayerPrefs.GetInt("current_player", 1);
        GameManager.instance.set_player_type(current_player);
        for (int i = 0; i < is_unlock.Length; i++)
        {
            is_unlock[i] = PlayerPrefs.GetInt("player_unlock_" + i, 0) == 1 ? true : false;
            // Index 0 is forced to unlocked on every pass, so the first hero is always available.
            is_unlock[0] = true;
            // Levels start at 1 when nothing is stored.
            player_level[i] = PlayerPrefs.GetInt("player_level_" + i, 1);
        }
    }

    void save()
    {
        for (int i = 0; i < is_unlock.Length; i++)
        {
            // Only true flags are written, so save never clears a stored unlock.
            if(is_unlock[i])
                PlayerPrefs.SetInt("player_unlock_" + i, 1);
            PlayerPrefs.SetInt("player_level_" + i, player_level[i]);
        }
    }

    /// <summary>
    /// These getters take a one-based id and subtract one.
    /// </summary>
    public bool get_is_ulock(int id) {
        return is_unlock[id - 1];
    }
    public int get_player_level(int id) { return player_level[id - 1];}

    public int get_purchase_price(int id)
    {
        return purchase_price[id-1];
    }


    public int get_upgrade_price(int id) { return upgrade_price[id-1]; }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// upgrade_player, buy_player and choose_player take a zero-based index directly. For example,
    /// with 50 diamonds, index 2 at price 40 leaves 10 diamonds and raises that hero's level by
    /// one.
    /// </summary>
    public void upgrade_player(int id) {
        if ( is_unlock[id] && GameManager.instance.get_total_diamond() >= upgrade_price[id])
        {
            int surplusDia = GameManager.instance.get_total_diamond() - upgrade_price[id];
            player_level[id] = player_level[id] + 1;
            save();
            GameManager.instance.set_total_diamond(surplusDia);
            SoundMgr.instance.play(SoundMgr.style_buy_success);
        }
        

    }

    public void buy_player(int id) {
        if (!is_unlock[id] && GameManager.instance.get_total_diamond() >= purchase_price[id])
        {
            int surplusDia = GameManager.instance.get_total_diamond() - purchase_price[id];
            is_unlock[id] = true;
            GameManager.instance.set_total_diamond(surplusDia);
            SoundMgr.instance.play(SoundMgr.style_buy_success);
            save();
        }
    }

    public void choose_player(int id)
    {
        if (is_unlock[id])
        {
            // The choice is stored one-based, matching the getters.
            GameManager.instance.set_player_type(id+1);
            current_player = id + 1;
            PlayerPrefs.SetInt("current_player", current_player);
        }
    }

    /// <summary>
    /// Bonus fraction = base/100 + level × per-level/100 for the selected hero. For example, hero 3
    /// at level 2 gives 0.20 + 0.10 = 0.30, and hero 1 at level 1 gives 0.06.
    /// </summary>
    public float get_coin_addtion()
    {
        int current_id = current_player - 1;
        float total_addtion = (base_coin_addtion[current_id]  / 100) + (player_level[current_id] * per_coin_ad[current_id] / 100);
        return total_addtion;
    }


    public float get_atk_addtion()
    {
        int current_id = current_player - 1;
        float total_addtion = (base_atk_addtion[current_id] / 100) + (player_level[current_id] * per_atk_ad[current_id] / 100);
        return total_addtion;
    }

    /// <summary>
    /// Returns a fixed description for ids 1 to 6 and an empty string for any other id.
    /// </summary>
    public string get_info_text(int id)
    {
        if (id == 1)
        {
            return "增加5%金币收益，每升一级增加1%金币收益。";
        }
        else if (id == 2)
        {
            return "增加10%金币收益，每升一级增加2%金币收益";
        }
        else if (id == 3)
        {
            return "增加20%金币收益，每升一级增加5%金币收益";
        }
        else if (id == 4)
        {
            return "增加30%金币收益，每升一级增加10%金币收益";
        }
        else if (id == 5)
        {
            return "增加30%金币收益，升级+5%金币收益。增加武器30%攻击力，升级+5%攻击。";

        }else if (id == 6) {
            return "增加50%金币收益，升级+10%金币收益。增加武器50%攻击力，升级+10%攻击。";
        }
        return string.Empty;

    }
}
