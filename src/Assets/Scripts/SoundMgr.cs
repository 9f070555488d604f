/*
 * Plays one-shot sound effects through a single AudioSource, and other scripts reach it through
 * the static instance set in Start. Callers pass an integer style code to play, which stores it in
 * the style field and has play_clip check it against the style constants. The purchase, enemy in
 * and out, throw, click, explosion and bomb codes play on every call. The coin, hurt and fire
 * codes pass through a gate that Update reopens two frames after it closes, so rapid repeats of
 * those sounds are thinned out.
 */
using UnityEngine;


public class SoundMgr : MonoBehaviour
{
    /// <summary>
    /// The style codes accepted by play; each value from 1 to 10 maps to one clip.
    /// </summary>
    public const int style_enmey_exp = 1;
    public const int style_enmey_bomb = 2;
    public const int style_enmey_hurt = 3;
    public const int style_eat_coin = 5;
    public const int style_fire = 4;
    public const int style_enmey_in = 7;
    public const int style_enmey_out = 8;
    public const int style_button_click = 9;
    public const int style_buy_success = 10;

    public const int style_shrow = 6;
    




    /// <summary>
    /// play writes this before play_clip reads it, so the two calls must stay paired.
    /// </summary>
    public int style = 0;
    int hurt_time = 0;

    public static SoundMgr instance;

    public AudioClip enmey_exp;
    public AudioClip enmey_exp_bomb;
    public AudioClip enmey_hurt;
    public AudioClip fire;
    public AudioClip eat_coin;
    public AudioClip enmey_coin;
    public AudioClip shorw;

    public AudioClip enmey_in;
    public AudioClip enmey_out;
    public AudioClip button_click;
    public AudioClip buy_success;

    AudioSource audio;

    bool can_clean = true;

    /// <summary>
    /// Gate for the coin, hurt and fire sounds; play_clip closes it, and Update reopens it once
    /// play_time reaches 2 frames.
    /// </summary>
    bool can_play_sound = true;
    int play_time = 0;

    void Start()
    {
        instance = this;
        audio = GetComponent<AudioSource>();
    }

    public void pause()
    {
        audio.Pause();
    }

    public void resume()
    {
        audio.Play();
    }

    void Update()
    {
        if(!can_play_sound)
        {
            play_time++;
            if(play_time >=2)
            {
                can_play_sound = true;
                play_time = 0;
            }
        }
    }
    public void play( int  style ) {
	
		this.style = style;
		play_clip();
	}
    private void play_clip()
    {
        // can_clean is cleared now and set back by set_can_clean one second later; remove_not_use
        // returns early while it is false.
        Invoke("set_can_clean", 1.0f);

        can_clean = false;
        // Covers a call to play that arrives before this object's Start has cached the
        // AudioSource.
        if(!audio)
        {
            audio = GetComponent<AudioSource>();
        }

        if( style == style_buy_success )
        {
            audio.PlayOneShot(buy_success);
        }

        if( style == style_enmey_out )
        {
            audio.PlayOneShot(enmey_out);
        }

		if (style == style_enmey_in)
        {
            audio.PlayOneShot(enmey_in);
        }
       

        if(style == style_shrow)
        {
            audio.PlayOneShot(shorw);
        }

        if( style == style_button_click )
        {
            audio.PlayOneShot(button_click);
        }
        if (style == style_enmey_exp)
        {
            audio.PlayOneShot(enmey_exp);
        }

        if (style == style_enmey_bomb)
        {
            audio.PlayOneShot(enmey_exp_bomb);
            // The bomb clip is started twice, giving two overlapping instances.
            audio.PlayOneShot(enmey_exp_bomb);
        }
        if(hurt_time == 0)
        {
            hurt_time = 1;
        }

        // Every call that gets here closes the gate, including calls for the styles above, so a
        // button click followed by a fire request on the next frame drops the fire sound.
        if(can_play_sound)
        {
            can_play_sound = false;
            
        }
        else
        {
            return;
        }
      
         
        
		if (style == style_eat_coin) {
            audio.PlayOneShot(eat_coin);
        }

        if (style == style_enmey_hurt)
        {
            audio.PlayOneShot(enmey_hurt);
        }

        if (style ==style_fire)
        {
            audio.PlayOneShot(fire);
        }
    }
    private void _enmey_coin()
    {
        audio.PlayOneShot(enmey_coin);
    }

    void reset_time()
    {
        hurt_time = 0;
       
    }

    void set_can_clean()
    {
        can_clean = true;
    }

    void remove_not_use()
    {
        if(!can_clean)
        {
            return;
        }
        foreach(Transform child in this.transform)
        {
            if(!child.gameObject.activeInHierarchy)
            {
                if(child.gameObject.GetComponent<des_mus>() && child.gameObject.GetComponent<des_mus>().get_can_des())
                {
                }

            }
        }
    }
}
