using DG.Tweening;
using UnityEngine;

public class BuyPlayer : MonoBehaviour
{
    bool is_init = false;
    int state;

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
            MenuManager.instance.set_hero_panel(this.gameObject);
        }
    }
}
