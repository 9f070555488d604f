using DG.Tweening;
using UnityEngine;

public class GameButton : MonoBehaviour
{
    bool have_init;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.instance && !have_init)
        {
            GameManager.instance.set_GameButton(this.gameObject);

            have_init = true;
        }
    }
}
