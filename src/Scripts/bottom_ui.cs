/*
 * Registers this object with GameManager as the menu bottom, then slides it down one world unit or
 * back over half a second with an overshooting ease.
 */
using DG.Tweening;
using UnityEngine;

public class bottom_ui : MonoBehaviour
{
    bool have_init;
    Vector3 init_pois;
    Vector3 end_pois;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.instance && !have_init)
        {
            have_init = true;
            GameManager.instance.set_menu_bottom(this.gameObject);
            // Both positions are set only here, so hide and show need this to run first. For
            // example, a start of (2, 3, 0) gives an end of (2, 2, 0).
            init_pois = transform.position;
            end_pois = new Vector3(init_pois.x, init_pois.y - 1f, init_pois.z);
        }
    }

    public void hide()
    {
        transform.DOMove(end_pois, 0.5f).SetEase(Ease.OutBack);
    }

    public void show()
    {
        transform.DOMove(init_pois, 0.5f).SetEase(Ease.OutBack);
    }
}
