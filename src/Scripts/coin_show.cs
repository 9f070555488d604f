using UnityEngine;
using DG.Tweening;

public class coin_show : MonoBehaviour
{
    bool is_init = false;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!is_init && MenuManager.instance)
        {
            is_init = true;
            MenuManager.instance.set_add_coin_obj(this.gameObject);
        }
    }
}
