using UnityEngine;
using DG.Tweening;

public class WinPanel : MonoBehaviour
{
    // Start is called before the first frame update

    /// <summary>
    /// 是否被绑定
    /// </summary>
    bool is_init = false;

    Vector3 init_pois;

    Vector3 end_pois;

    /// <summary>
    /// 显示文本的物体
    /// </summary>
    GameObject obj_label;
 
    void Start()
    {
        init_pois = new Vector3(transform.parent.position.x, 0 , 0);

        end_pois = new Vector3(init_pois.x, init_pois.y + 3, init_pois.z);

    }

    // Update is called once per frame
    void Update()
    {
        if(obj_label&&obj_label.GetComponent<UILabel>()&&GameLogic.instance)
        {
            obj_label.GetComponent<UILabel>().text = GameLogic.instance.get_over_text(); 
        }
        if(GameManager.instance)
        {
            if(!is_init)
            {
                is_init = true;
                GameManager.instance.set_win_panel(gameObject);
                gameObject.SetActive(false);
            }
        }
        if(!obj_label)
        {
            obj_label = gameObject.transform.Find("WinLabel").gameObject;
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void show()
    {
        transform.DOMove(init_pois, 0.5f).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void hide()
    {
        transform.DOMove(end_pois, 0.5f).SetEase(Ease.OutBack);
    }

}
