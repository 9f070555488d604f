using UnityEngine;
using DG.Tweening;

public class player_be_choose : MonoBehaviour
{
    bool is_init=false;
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
            MenuManager.instance.set_hero_choose(this.gameObject);
        }
    }
}
