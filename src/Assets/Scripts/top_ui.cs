using UnityEngine;
using DG.Tweening;

public class top_ui : MonoBehaviour
{
    // Start is called before the first frame update

    /// <summary>
    /// 位置
    /// </summary>
    Vector3 init_pois;
    Vector3 end_pois;

    /// <summary>
    /// 是否初始化
    /// </summary>
    bool have_init = false;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(!have_init)
        {
            if(GameManager.instance)
            {
                GameManager.instance.set_menu_top(gameObject);
                init_pois = transform.position;
                end_pois = new Vector3(init_pois.x, init_pois.y + 2f,init_pois.z);
                have_init = true;
            }
        }
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void hide( )
    {
        transform.DOMove(end_pois, 0.5f).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void show()
    {
        transform.DOMove(init_pois, 0.5f).SetEase(Ease.OutBack);
    }


}
