/*
 * Slides the pause panel into place and freezes game time and sound once the slide ends, then
 * slides it away and unfreezes on hide. It registers itself with GameManager once that instance
 * exists.
 */
using DG.Tweening;
using UnityEngine;

public class PausePanel : MonoBehaviour
{
    bool is_init;
    Vector3 init_pois;
    Vector3 end_pois; // (9.52f,2,0);

    // Use this for initialization
    void Start()
    {
        init_pois = new Vector3(9.52f, 0, 0);
        end_pois = new Vector3(init_pois.x, init_pois.y + 2, init_pois.z);
    }

    // Update is called once per frame
    void Update()
    {
        if(GameManager.instance && ! is_init) {
            is_init = true;
            GameManager.instance.set_pause_panel(this.gameObject);
        }
    }

    public void show()
    {
        transform.DOMove(init_pois, 0.5f).SetEase(Ease.OutBack);
        // The freeze waits for the 0.5 s tween to finish; hide cancels a freeze that is still
        // pending.
        Invoke("stop_game",0.5f);
    }
    void stop_game()
    {
        SoundMgr.instance.pause();
        Time.timeScale = 0;
    }
    public void hide()
    {
        CancelInvoke("stop_game");
        Time.timeScale = 1;
        transform.DOMove(end_pois, 0.5f).SetEase(Ease.OutBack);
        SoundMgr.instance.resume();
    }
}
