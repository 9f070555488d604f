/*
 * Drives one weapon's entry in the shop. Every frame it looks up its child buttons and labels by
 * name, reads the weapon's state from WeaponData, and shows the matching buttons, prices, levels
 * and selection frame. WeaponID is one-based: subtracting 1 gives the WeaponData index, and the
 * unchanged ID is compared with GameManager's weapon type, which is also one-based. The public
 * button handlers call WeaponData and then try to select this weapon, so a successful unlock or
 * upgrade also makes it the current weapon.
 */
using UnityEngine;

public class WeaponItem : MonoBehaviour
{
    // Start is called before the first frame update

    /// <summary>
    /// 武器的ID
    /// </summary>
    public int WeaponID;

    /// <summary>
    /// 解锁按钮
    /// </summary>
    GameObject obj_BuyButton;
    
    /// <summary>
    /// 升级武器伤害
    /// </summary>
    GameObject obj_Upgrade_PowerButton;
    
    /// <summary>
    /// 升级武器子弹数量
    /// </summary>
    GameObject obj_Upgrade_NumsButton;

    /// <summary>
    /// 灰色按钮，一般显示该按钮
    /// </summary>
    GameObject obj_CannotBuyButton;

    /// <summary>
    /// 解锁价格
    /// </summary>
    GameObject obj_buy_price;
    /// <summary>
    /// 灰色按钮价格
    /// </summary>
    GameObject obj_cannot_buy_price;
    /// <summary>
    /// 升级武器伤害价格
    /// </summary>
    GameObject obj_upgrade_power_price;
    /// <summary>
    /// 升级武器子弹价格
    /// </summary>
    GameObject obj_upgrade_bullet_price;

    /// <summary>
    /// Label under the powericon child that shows the firepower value; update_obj looks it up again
    /// on every call.
    /// </summary>
    GameObject obj_power_level;

    /// <summary>
    /// Label under the bulleticon child that shows the bullet count; it is found the same way on
    /// every call.
    /// </summary>
    GameObject obj_bullet_level;
    /// <summary>
    /// 是否被选中的框框
    /// </summary>
    GameObject obj_be_choose_kuang;

    /// <summary>
    /// 是否被选中该武器
    /// </summary>
    bool is_choosed = false;

    /// <summary>
    /// 武器图标
    /// </summary>
    GameObject obj_weapon_icon;


    void Start()
    {
        // Running one full refresh here does the lookups and the display once before the first
        // regular Update.
        Update();
    }

    // Update is called once per frame
    void Update()
    {
        // The lookups must come first because update_data works on the cached objects.
        update_obj();

        update_data();
    }

    /// <summary>
    /// 获取数据
    /// </summary>
    void update_data()
    {
        // Nothing is shown until WeaponData has run its Start and set its instance.
        if (!WeaponData.instance)
            return;
        bool is_unlock;
        int buy_price;
        int upgrade_power;
        int upgrade_bullet;
        int f_power;
        int f_bullet;
        // For WeaponID 1 every read uses index 0, the weapon that is always unlocked.
        is_unlock = WeaponData.instance.get_is_unlock(WeaponID-1);
        buy_price = WeaponData.instance.get_buy_price(WeaponID - 1);
        upgrade_power = WeaponData.instance.get_upgrade_power_num(WeaponID - 1);
        upgrade_bullet = WeaponData.instance.get_upgrade_bullet_num(WeaponID - 1);
        f_power =  WeaponData.instance.get_power_level(WeaponID - 1);
        f_bullet = WeaponData.instance.get_bullet_level(WeaponID - 1);
        // When unlocked, both buy buttons hide and both upgrade buttons show. When locked, the
        // upgrade buttons hide and either the buy button or the grey button shows, depending on
        // whether the coins cover the price.
        if (is_unlock)
        {
            if (obj_BuyButton)
            {
                obj_BuyButton.SetActive(false);
            }
            if (obj_CannotBuyButton)
            {
                obj_CannotBuyButton.SetActive(false);
            }
            //解锁
            if (obj_Upgrade_NumsButton)
            {
                obj_Upgrade_NumsButton.SetActive(true);
            }
            if (obj_Upgrade_PowerButton)
            {
                obj_Upgrade_PowerButton.SetActive(true);
            }

            if(obj_weapon_icon)
            {
                obj_weapon_icon.GetComponent<UIButton>().state = UIButtonColor.State.Normal;
            }

        }
        else
        {
            if(GameManager.instance)
            {
                // Example: weapon 2 costs 16080, so with 16000 coins the grey button shows, and
                // with 16080 the buy button shows.
                if(GameManager.instance.get_total_coins()>=buy_price)
                {
                    obj_BuyButton.SetActive(true);
                    obj_CannotBuyButton.SetActive(false);
                    obj_Upgrade_NumsButton.SetActive(false);
                    obj_Upgrade_PowerButton.SetActive(false);
                }
                else
                {
                    obj_BuyButton.SetActive(false);
                    obj_CannotBuyButton.SetActive(true);
                    obj_Upgrade_NumsButton.SetActive(false);
                    obj_Upgrade_PowerButton.SetActive(false);
                }
            }

            if(obj_weapon_icon)
            {
                // The icon button stays disabled while the weapon is locked and is set back to
                // Normal once it is unlocked.
                obj_weapon_icon.GetComponent<UIButton>().state = UIButtonColor.State.Disabled;
            }

        }

        //武器解锁价格
        //显示
        if (obj_buy_price && obj_buy_price.GetComponent<UILabel>())
        {
            // Both price labels show the same unlock price, and only one of their buttons is
            // active at a time.
            obj_buy_price.GetComponent<UILabel>().text = string.Empty + buy_price;
        }
        if (obj_cannot_buy_price && obj_cannot_buy_price.GetComponent<UILabel>())
        {
            obj_cannot_buy_price.GetComponent<UILabel>().text = string.Empty + buy_price;
        }

        if (obj_upgrade_power_price && obj_upgrade_power_price.GetComponent<UILabel>())
        {
            obj_upgrade_power_price.GetComponent<UILabel>().text = string.Empty + upgrade_power;
        }
        if (GameManager.instance)
        {
            // An upgrade button is greyed when its cost is above the coin total, even while it is
            // hidden for a locked weapon; a cost equal to the total leaves it Normal.
            if(upgrade_power>GameManager.instance.get_total_coins())
            {
                obj_Upgrade_PowerButton.GetComponent<UIButton>().state = UIButtonColor.State.Disabled;
            }
            else
            {
                obj_Upgrade_PowerButton.GetComponent<UIButton>().state = UIButtonColor.State.Normal;
            }

            if(upgrade_bullet>GameManager.instance.get_total_coins())
            {
                obj_Upgrade_NumsButton.GetComponent<UIButton>().state = UIButtonColor.State.Disabled;
            }
            else
            {
                obj_Upgrade_NumsButton.GetComponent<UIButton>().state = UIButtonColor.State.Normal;
            }
        }

        if (obj_upgrade_bullet_price && obj_upgrade_bullet_price.GetComponent<UILabel>())
        {
            obj_upgrade_bullet_price.GetComponent<UILabel>().text = string.Empty + upgrade_bullet;
        }

        //火力和子弹等级

        if (obj_bullet_level && obj_bullet_level.GetComponent<UILabel>())
        {
            obj_bullet_level.GetComponent<UILabel>().text = string.Empty + f_bullet;
        }

        if (obj_power_level && obj_power_level.GetComponent<UILabel>())
        {
            obj_power_level.GetComponent<UILabel>().text = string.Empty + f_power;
        }

        if (GameManager.instance)
        {
            // The frame shows when GameManager's weapon type equals WeaponID, which matches
            // WeaponData.choose_weapon setting the type to index + 1.
            if (GameManager.instance.get_weapon_type() == WeaponID)
            {
                is_choosed = true;
            }
            else
            {
                is_choosed = false;
            }
        }

        if(obj_be_choose_kuang)
        {
            if(is_choosed)
            {
                obj_be_choose_kuang.SetActive(true);
            }
            else
            {
                obj_be_choose_kuang.SetActive(false);

            }
        }
       

    }

    /// <summary>
    /// 更新物体
    /// </summary>
    void update_obj()
    {
        // Each cached child is looked up only while it is still missing. A price label is looked
        // up under its parent button once that button is found: both buy buttons use a child named
        // buy_dim_num, and both upgrade buttons use coin_num.
        if (!obj_BuyButton)
        {
            obj_BuyButton = gameObject.transform.Find("BuyWeaponButton").gameObject;
        }
        if (!obj_buy_price && obj_BuyButton)
        {
            obj_buy_price = obj_BuyButton.transform.Find("buy_dim_num").gameObject;
        }

        if (!obj_CannotBuyButton)
        {
            obj_CannotBuyButton = gameObject.transform.Find("canotbuyButton").gameObject;
        }

        if(obj_CannotBuyButton&&!obj_cannot_buy_price)
        {
            obj_cannot_buy_price = obj_CannotBuyButton.transform.Find("buy_dim_num").gameObject;
        }

        if(!obj_Upgrade_PowerButton)
        {
            obj_Upgrade_PowerButton = gameObject.transform.Find("UpgradePowerButton").gameObject;
        }

        if(obj_Upgrade_PowerButton&& !obj_upgrade_power_price)
        {
            obj_upgrade_power_price = obj_Upgrade_PowerButton.transform.Find("coin_num").gameObject;
        }

        if (!obj_be_choose_kuang)
        {
            obj_be_choose_kuang = gameObject.transform.Find("be_choose").gameObject;
        }

        if (!obj_Upgrade_NumsButton)
        {
            obj_Upgrade_NumsButton = gameObject.transform.Find("UpgradeBulletButton").gameObject;
        }

        if(obj_Upgrade_NumsButton && !obj_upgrade_bullet_price)
        {
            obj_upgrade_bullet_price = obj_Upgrade_NumsButton.transform.Find("coin_num").gameObject;
        }

       
        // Unlike the lookups above, the powericon and bulleticon lookups have no cache check and
        // run on every call.
        if(gameObject.transform.Find("powericon").gameObject)
        {
            GameObject power_icon = gameObject.transform.Find("powericon").gameObject;
            obj_power_level = power_icon.transform.Find("power_num").gameObject;
            
        }

        if(gameObject.transform.Find("bulleticon").gameObject)
        {
            GameObject buyllet_icon = gameObject.transform.Find("bulleticon").gameObject;
            obj_bullet_level = buyllet_icon.transform.Find("bullet_num").gameObject;
        
        }
       
        

        if(!obj_weapon_icon)
        {
            obj_weapon_icon = gameObject.transform.Find("weapon_icon").gameObject;
        }
        

      
    }

    /// <summary>
    /// 购买武器
    /// </summary>
    public void buy_weapon()
    {
        // choose_weapon runs after the purchase attempt and only takes effect if the weapon is now
        // unlocked, so a purchase the player cannot afford leaves the current selection as it was.
        WeaponData.instance.buy_weapon(WeaponID - 1);
        choose_weapon();
    }

    /// <summary>
    /// 升级子弹
    /// </summary>
    public void upgrade_weapon_bullet( )
    {
        WeaponData.instance.upgrade_weapon_bullet(WeaponID - 1);
        // An upgrade also selects this weapon, provided it is unlocked.
        choose_weapon();
    }

    /// <summary>
    /// 升级火力
    /// </summary>
    public void upgrade_weapon_power()
    {
        WeaponData.instance.upgrade_weapon_power(WeaponID - 1);
        choose_weapon();
    }

    /// <summary>
    /// 选择武器
    /// </summary>
    public void choose_weapon()
    {
        WeaponData.instance.choose_weapon(WeaponID - 1);
    }

}
