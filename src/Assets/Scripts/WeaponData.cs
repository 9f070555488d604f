/*
 * Holds the saved state of 21 weapons. Firepower, bullet count and unlock flag are loaded from
 * PlayerPrefs with per-index defaults, while upgrade and unlock prices are recomputed from the
 * index on every start. The shop methods check the coin total in GameManager, deduct the cost,
 * play the purchase sound through SoundMgr and write the arrays back with save. Indexes here are
 * zero-based, and the matching GameManager weapon type is the index plus one. GameManager.instance
 * must already exist when Start runs, because init_data calls it.
 */
using UnityEngine;

public class WeaponData : MonoBehaviour
{
    // Start is called before the first frame update

    /// <summary>
    /// 武器数量
    /// </summary>
    const int weapon_num = 21;

    /// <summary>
    /// 火力等级
    /// </summary>
    int[] power_level;
    /// <summary>
    /// 子弹数量
    /// </summary>
    int[] bullet_level;
    /// <summary>
    /// 是否解锁
    /// </summary>
    bool[] is_unlock;
    /// <summary>
    /// 升级火力花费
    /// </summary>
    int[] upgrade_fire;
    /// <summary>
    /// 升级子弹花费
    /// </summary>
    int[] upgrade_bullet;
    /// <summary>
    /// 解锁花费
    /// </summary>
    int[] purchase_price;

    /// <summary>
    /// 当前使用的选项
    /// </summary>
    int current_weapon;

    /// <summary>
    /// 内部对象
    /// </summary>
    public static WeaponData instance;

    void Start()
    {
        instance = this;
        init_data();
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    void init_data()
    {
        power_level = new int[weapon_num];
        bullet_level = new int[weapon_num];
        is_unlock = new bool[weapon_num];
        upgrade_fire = new int[weapon_num];
        upgrade_bullet = new int[weapon_num];
        purchase_price = new int[weapon_num];

        // The saved choice is passed to GameManager as a one-based type; with nothing saved this
        // selects weapon 0, which is type 1.
        current_weapon = PlayerPrefs.GetInt("current_weapon", 0);
        GameManager.instance.set_weapon_type(current_weapon + 1);

        for (int i = 0; i < weapon_num; i++)
        {
            // Defaults grow with the square of the index: weapon 0 starts at power 40 and 19
            // bullets, weapon 1 at 130 and 29, and weapon 20 at 13240 and 219.
            power_level[i] = PlayerPrefs.GetInt("power_level_" + i, 30 * (i + 1) * (i + 1)+10);
            bullet_level[i] = PlayerPrefs.GetInt("bullet_level_" + i,10 *(i+1)+9);
            is_unlock[i] = PlayerPrefs.GetInt("weapon_unlock_" + i, 0) == 1 ? true : false;
            // Weapon 0 is unlocked whatever the saved flag says.
            is_unlock[0] = true;
            upgrade_fire[i] = 40 + (i + 1)*(i+1)*40;
            upgrade_bullet[i] = 50 + (i + 1)*(i+1)* 50;
            // Unlock price grows with the cube of the index: 2080 for weapon 0, 16080 for weapon 1
            // and 18522080 for weapon 20.
            purchase_price[i] = 80 + 2000*(i+1)*(i+1)*(i+1);

         
        }


       
    }

    /// <summary>
    /// 保存数据
    /// </summary>
    void save()
    {
        // Unlock flags are only ever written as 1, so this method never clears a saved unlock;
        // both levels are written for every weapon.
        for(int i=0;i<weapon_num;++i)
        {
            if(is_unlock[i])
            {
                PlayerPrefs.SetInt("weapon_unlock_" + i, 1);
            }
            PlayerPrefs.SetInt("bullet_level_" + i, bullet_level[i]);
            PlayerPrefs.SetInt("power_level_" + i, power_level[i]);

        }
       
    }

    /// <summary>
    /// 获取武器是否解锁
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool get_is_unlock(int index)
    {
        // Valid indexes run from 0 to 20; any other index throws IndexOutOfRangeException here and
        // in the other per-index getters.
        if (is_unlock[index])
            return true;
        return false;
    }

    /// <summary>
    /// 获取武器解锁价格
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int get_buy_price(int index)
    {
        return purchase_price[index];
    } 

    /// <summary>
    /// 获取升级伤害价格
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int get_upgrade_power_num(int index)
    {
        // Cost scales with the current level, so each upgrade raises the next price. Weapon 0 at
        // power 40 costs (int)(80*40*0.15) = 480, and after one upgrade to 43 it costs 516.
        return (int)(upgrade_fire[index]* get_power_level(index)*0.15f);
    } 
    
    /// <summary>
    /// 获取升级子弹价格
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int get_upgrade_bullet_num(int index)
    {
        // Weapon 0 with 19 bullets costs (int)(100*19*0.25) = 475.
        return (int)(upgrade_bullet[index]*get_bullet_level(index) * 0.25f);
    }  

    /// <summary>
    /// 获取当前的火力等级
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int get_power_level(int index)
    {
        return power_level[index];
    }

    /// <summary>
    /// 获取当前的子弹数量
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int get_bullet_level(int index)
    {
        return bullet_level[index];
    }


    void Update()
    {
        
    }
    /// <summary>
    /// 武器购买
    /// </summary>
    /// <param name="index"></param>
    public void buy_weapon(int index)
    {
        // A weapon that is already unlocked is skipped, so buying it twice never charges twice.
        if(!is_unlock[index])
        {
            if (GameManager.instance.get_total_coins() >= purchase_price[index])
            {
                int t_money = GameManager.instance.get_total_coins() - purchase_price[index];
                is_unlock[index] = true;
                GameManager.instance.set_total_coins(t_money);
                SoundMgr.instance.play(SoundMgr.style_buy_success);
                save();
            }
        }
    }

    /// <summary>
    /// 升级武器伤害
    /// </summary>
    /// <param name="index"></param>
    public void upgrade_weapon_power(int index)
    {
        if(GameManager.instance.get_total_coins() >= get_upgrade_power_num(index))
        {
            int t_money = GameManager.instance.get_total_coins() - get_upgrade_power_num(index);

            // The price was taken at the old level. Each purchase adds 3 to power, while the
            // bullet upgrade adds 1.
            power_level[index] += 3;

            GameManager.instance.set_total_coins(t_money);

            SoundMgr.instance.play(SoundMgr.style_buy_success);

            save();
        }

    }

    /// <summary>
    /// 升级子弹数量
    /// </summary>
    /// <param name="index"></param>
    public void upgrade_weapon_bullet(int index)
    {
        if (GameManager.instance.get_total_coins() >= get_upgrade_bullet_num(index))
        {
            int t_money = GameManager.instance.get_total_coins() - get_upgrade_bullet_num(index);
            bullet_level[index] += 1;
            GameManager.instance.set_total_coins(t_money);
            SoundMgr.instance.play(SoundMgr.style_buy_success);

            save();

        }
    }

    /// <summary>
    /// 选择武器
    /// </summary>
    /// <param name="index"></param>
    public void choose_weapon(int index)
    {
        // A locked weapon cannot be selected. The choice is written to PlayerPrefs straight away
        // rather than through save.
        if(is_unlock[index])
        {
            GameManager.instance.set_weapon_type(index + 1);
            current_weapon = index;
            PlayerPrefs.SetInt("current_weapon", current_weapon);
        }
    }


    
    /// <summary>
    /// 获取当前的武器伤害
    /// </summary>
    /// <returns></returns>
    public int get_damage()
    {
        return power_level[current_weapon];
    }

    /// <summary>
    /// 获取当前的武器子弹数量
    /// </summary>
    /// <returns></returns>
    public int get_bullet_num()
    {
        return bullet_level[current_weapon];
    }

}
