/*
 * Counts down from TIME, one step per second, and shows the remaining count in a child label. When
 * the count hits zero it hides that label and the mask child. hide_button shows both again and
 * restarts the count. Update looks up the two children by name until both are cached.
 */
using UnityEngine;

public class VideoDiamond : MonoBehaviour
{
    // Start is called before the first frame update

    /// <summary>
    /// time
    /// </summary>
    int time = 0;
    int TIME = 120;
    public static VideoDiamond instance;

    /// <summary>
    ///  是否已经出现按钮
    /// </summary>
    bool is_act = false;

    /// <summary>
    /// label和image组成的背景遮罩
    /// </summary>
    GameObject obj_mask;

    /// <summary>
    /// 显示时间的label
    /// </summary>
    GameObject obj_label;

    /// <summary>
    /// 可点击的按钮
    /// </summary>
    GameObject obj_button;

    bool is_init = false;

    void Start()
    {
        instance = this;
        // The first tick comes one second after Start, so with TIME at 120 the count reaches zero
        // about 120 seconds after Start and show_button runs once.
        InvokeRepeating("change", 1.0f, 1.0f);
        time = TIME;
    }

    /// <summary>
    /// 显示时间走
    /// </summary>
    void change( )
    {
        // While is_act is true the count stays at zero until hide_button clears the flag.
        if(!is_act)
        {
            time--;
            if(time<=0)
            {
                is_act = true;
                show_button();
            }
        }
        
    }

    /// <summary>
    /// 显示按钮
    /// </summary>
    void show_button()
    {
        if(obj_label)
        {
            obj_label.SetActive(false);
        }
        if(obj_mask)
        {
            obj_mask.SetActive(false);
        }
    }

    /// <summary>
    /// 隐藏开启按钮
    /// </summary>
    public void hide_button()
    {
        if (obj_label)
        {
            obj_label.SetActive(true);
        }
        if (obj_mask)
        {
            obj_mask.SetActive(true);
        }
        is_act = false;
        time = TIME;
    }

    void Update()
    {
        if(obj_label&&obj_label.GetComponent<UILabel>())
        {
            obj_label.GetComponent<UILabel>().text = string.Empty + time;
        }


        if(!is_init)
        {
            if (!obj_mask)
            {
                obj_mask = gameObject.transform.Find("top_back_mask").gameObject;
            }
            if (!obj_label)
            {
                obj_label = gameObject.transform.Find("time_label").gameObject;
            }
            if (obj_mask && obj_label)
            {
                is_init = true;
            }
        }
    }
}
