/*
 * Drives one aircraft entry in a selection menu. Each frame it finds its child UI objects by name
 * and caches them. It reads the unlock state, level, prices and description for MyID from
 * PlayerData, then shows or hides the buy and upgrade buttons, fills in the labels and toggles the
 * selection frame to match. Button clickability also depends on GameManager's diamond total, and
 * the selection frame follows GameManager's current player type. Reads from PlayerData pass MyID
 * as is, while the public buy, upgrade and choose methods pass MyID - 1.
 */
using UnityEngine;

public class PlayerItem : MonoBehaviour
{
    // Start is called before the first frame update

    /// <summary>
    /// 解锁按钮，一个箭头
    /// </summary>
    GameObject obj_BuyButton;

    /// <summary>
    /// 解锁价格
    /// </summary>
    GameObject obj_BuyPrice;

    /// <summary>
    /// 升级按钮
    /// </summary>
    GameObject obj_UpgradeButton;

    /// <summary>
    /// 升级价格
    /// </summary>
    GameObject obj_UpgradePrice;

    /// <summary>
    /// 战机等级
    /// </summary>
    GameObject obj_HeroLevel;

    GameObject obj_info;

    /// <summary>
    /// 是否被选中的框框
    /// </summary>
    GameObject obj_be_choose_kuang;

    /// <summary>
    /// 战机图标
    /// </summary>
    GameObject obj_player_icon;

    /// <summary>
    /// 是否选中
    /// </summary>
    bool is_be_choose = false;

    /// <summary>
    /// 是否解锁
    /// </summary>
    bool is_unlock = false;

    /// <summary>
    /// 战机等级
    /// </summary>
    int level;

    /// <summary>
    /// 解锁的价格
    /// </summary>
    int buy_num;

    /// <summary>
    /// 升级的价格
    /// </summary>
    int upgrade_num;

    /// <summary>
    /// 属性说明
    /// </summary>
    string infotext;

    /// <summary>
    /// ID
    /// </summary>
    public int MyID;

    void Start()
    {
        
    }
    void Update()
    {
      

        // Each child is looked up only while its cached reference is still null, so once found it
        // is not searched for again on later frames.
        if (!obj_BuyButton)
        {
            obj_BuyButton = gameObject.transform.Find("BuyButton").gameObject;
        }
        if (!obj_HeroLevel)
        {
            obj_HeroLevel = gameObject.transform.Find("herolevel").gameObject;
        }
        if (!obj_info)
        {
            obj_info = gameObject.transform.Find("heroinfo").gameObject;
        }
        // The price labels sit under their buttons, so each is looked up only after its button is
        // cached. Both labels have the same child name, "buy_dim_num", under different parents.
        if (!obj_BuyPrice&&obj_BuyButton)
        {
            obj_BuyPrice = obj_BuyButton.transform.Find("buy_dim_num").gameObject;
        }
        if (!obj_UpgradeButton)
        {
            obj_UpgradeButton = gameObject.transform.Find("UpgradeButton").gameObject;
        }
        if (!obj_player_icon)
        {
            obj_player_icon = gameObject.transform.Find("hero_icon").gameObject;
        }
       
        if(!obj_UpgradePrice&&obj_UpgradeButton)
        {
            obj_UpgradePrice = obj_UpgradeButton.transform.Find("buy_dim_num").gameObject;
        }
        if (!obj_be_choose_kuang)
        {
            obj_be_choose_kuang = gameObject.transform.Find("be_choose").gameObject;
        }

        // While PlayerData is absent, the fields keep their previous values. On the first frames
        // these are the defaults (locked, level 0, prices 0), so the entry is drawn as locked.
        if(PlayerData.instance)
        {
            is_unlock = PlayerData.instance.get_is_ulock(MyID);
            level = PlayerData.instance.get_player_level(MyID);
            buy_num = PlayerData.instance.get_purchase_price(MyID);
            upgrade_num = PlayerData.instance.get_upgrade_price(MyID);
            infotext = PlayerData.instance.get_info_text(MyID);
        }


        // An unlocked entry hides the buy button, shows the upgrade button and enables the icon. A
        // locked entry does the reverse and greys out the icon.
        if(is_unlock)
        {
            if (obj_BuyButton)
            {
                obj_BuyButton.SetActive(false);
            }
            if(obj_UpgradeButton)
            {
                obj_UpgradeButton.SetActive(true);
            }
            if(obj_player_icon)
            {
                obj_player_icon.GetComponent<UIButton>().state = UIButtonColor.State.Normal;
            }
        }
        else
        {
            if (obj_BuyButton)
            {
                obj_BuyButton.SetActive(true);
            }
            if (obj_UpgradeButton)
            {
                obj_UpgradeButton.SetActive(false);
            }
            if (obj_player_icon)
            {
                obj_player_icon.GetComponent<UIButton>().state = UIButtonColor.State.Disabled;
            }

        }

        //更新等级信息
        if(obj_HeroLevel)
        {
            if(obj_HeroLevel.GetComponent<UILabel>())
            {
                obj_HeroLevel.GetComponent<UILabel>().text = "等级" + level;
            }
        }
        if(obj_info)
        {
            if (obj_info.GetComponent<UILabel>())
            {
                obj_info.GetComponent<UILabel>().text = infotext;
            }
        }

        //更新价格
        if(obj_BuyPrice)
        {
            if(obj_BuyPrice.GetComponent<UILabel>())
            {
                obj_BuyPrice.GetComponent<UILabel>().text = string.Empty + buy_num;
            }
        }
        // The check is strictly greater-than. With a price of 300, a total of 250 disables the
        // button and a total of 300 leaves it normal. It runs even while the buy button is hidden.
        if(buy_num>GameManager.instance.get_total_diamond())
        {
            //钱不够，不可点击
            obj_BuyButton.GetComponent<UIButton>().state = UIButtonColor.State.Disabled;
        }
        else
        {
            obj_BuyButton.GetComponent<UIButton>().state = UIButtonColor.State.Normal;
        }

        // The upgrade button follows the same rule, using the upgrade price against the same
        // diamond total.
        if(upgrade_num>GameManager.instance.get_total_diamond())
        {
            obj_UpgradeButton.GetComponent<UIButton>().state = UIButtonColor.State.Disabled;
        }
        else
        {
            obj_UpgradeButton.GetComponent<UIButton>().state = UIButtonColor.State.Normal;
        }

        //更新升级价格
        if (obj_info)
        {
            if (obj_UpgradePrice.GetComponent<UILabel>())
            {
                obj_UpgradePrice.GetComponent<UILabel>().text = string.Empty + upgrade_num;
            }
        }


        //被选中
        int t_id = GameManager.instance.get_player_type();
        // Only the entry whose MyID equals GameManager's player type shows its selection frame.
        // All other entries hide theirs on the same frame.
        if(t_id == MyID)
        {
            is_be_choose = true;
        }
        else
        {
            is_be_choose = false;
        }

        if(obj_be_choose_kuang)
        {
            if(is_be_choose)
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
    /// 升级
    /// </summary>
    public void upgrade_player()
    {
        // After the upgrade request, this aircraft is also selected through choose_player.
        PlayerData.instance.upgrade_player(MyID - 1);
        choose_player();
    }

    /// <summary>
    /// 购买战机
    /// </summary>
    public void buy_player()
    {
        // Buying is followed at once by selecting the bought aircraft, with the same MyID - 1
        // index for both calls.
        PlayerData.instance.buy_player(MyID-1);
        PlayerData.instance.choose_player(MyID - 1);
    }

    public void choose_player()
    {
        PlayerData.instance.choose_player(MyID - 1);
    }

}
