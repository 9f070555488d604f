/*
 * Drives one enemy's lifetime. It starts off screen, slides in, reacts to hits, plays its dead
 * effect, or escapes upward. Timing relies on Invoke delays and DOTween moves of the "Ach" child,
 * while Spine tracks switch between idle, hurt and escape animations. On Start it hands its Body
 * and itself to GameManager.
 */
using UnityEngine;
using DG.Tweening;
using Spine.Unity;
using Spine;


public class Enemy : MonoBehaviour {
	public int style;
	int state; 
	int last_state; 
	const int state_idle = 0; 
	const int state_move_to_screen = 1 ; 
	const int state_exp = 2 ; 
	const int state_esc = 3 ; 
	const int state_move_out_screen = 4 ; 
	GameObject Obj_Anim;
	GameObject Obj_Achor; 
	public string be_hurt_anim;
	Vector3 init_pois; 

	SkeletonAnimation enmey_anim;
	// Use this for initialization
	void Start () {
		// Almost the same spawn point as EnmeyType.Init_enmey_pois, reapplied here so the enemy
		// starts off screen before move_to_screen runs half a second later.
		init_pois = new Vector3(-12.3f, -1.86f , -26f);
		transform.position = init_pois;
		// The child hierarchy Body/enmey/Anim and the child Ach must exist, or Start throws before
		// registration.
		Obj_Anim = transform.Find("Body").gameObject.transform.Find("enmey").gameObject.transform.Find("Anim").gameObject;
		Obj_Achor = transform.Find("Ach").gameObject;
		Invoke ("move_to_screen" , 0.5f);

		enmey_anim = Obj_Anim.GetComponent<SkeletonAnimation> ();
		enmey_anim.state.SetAnimation(0, "idle", true);

		GameObject.Find ("GameManager").GetComponent<GameManager> ().set_enmey_body (transform.Find("Body").gameObject);
		GameObject.Find ("GameManager").GetComponent<GameManager> ().set_enmey (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void be_hurt(Vector3 ve)
	{
		GameObject body = transform.Find ("Body").gameObject;
		// The hit direction is scaled by 500 into a 2D force. For example, (0.01, 0.02) pushes the
		// body with (5, 10).
		Vector2 vv = new Vector2(ve.x * 500 , ve.y * 500);
		body.GetComponent<Rigidbody2D> ().AddForce (vv);
		SoundMgr.instance.play (SoundMgr.style_enmey_hurt);
		GameLogic.instance.hurt_enmey ();

		if (be_hurt_anim == null || be_hurt_anim == string.Empty) {
			return;
		}
		enmey_anim.state.ClearTracks ();
		// The hurt animation is set to loop, but Complete fires when its first cycle ends, and
		// reset_to_idle then switches back to looping idle.
		enmey_anim.state.SetAnimation(0, be_hurt_anim , true).Complete += delegate {
			reset_to_idle();
		};
	} 

	void reset_to_idle()
	{
		enmey_anim.state.ClearTracks ();
		enmey_anim.state.SetAnimation(0, "idle" , true);
	}

	public void move_to_screen()
	{
		Obj_Achor.transform.DOLocalMove (new Vector3(4.36f, 6.44f, 8.95f), 1.5f);
		SoundMgr.instance.play (SoundMgr.style_enmey_in);
	}

	public void dead()
	{
		GameObject.Find ("GameManager").GetComponent<GameManager> ().Effect (EffectMgr.style_dead_effect , Obj_Anim.transform.position);
		Invoke ("hide" , 3f);
	}


	void hide()
	{
		Destroy (this.gameObject);
	}

	public void move_out_screen()
	{
		SoundMgr.instance.play (SoundMgr.style_enmey_out);
		enmey_anim.state.SetAnimation(0, "escape", false);

		// Only y changes from the entry target, 6.44 to 10.44, moving the anchor up over 1 second.
		// The object is destroyed 3 seconds later, after the tween ends.
		Obj_Achor.transform.DOLocalMove(new Vector3(4.36f, 10.44f, 8.95f) , 1f).SetEase(Ease.InOutBack);
		Invoke ("hide" , 3f);
	}

}
