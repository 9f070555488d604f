using DG.Tweening;
using UnityEngine;

public class bottom_label : MonoBehaviour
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
            MenuManager.instance.set_add_bottom_label(this.gameObject);
        }
    }
}
