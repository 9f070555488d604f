/*
 * Plays the enemy explosion sound at Start, then a bomb sound 2 s later, and for the first 4 s
 * keeps this object on the enemy body's x/y position at z = -10.
 */
using UnityEngine;

public class DeadEffect : MonoBehaviour {

	private bool is_fallow=true;


	void Start () {
		Invoke ("cancle_fallow",4);

		SoundMgr.instance.play (SoundMgr.style_enmey_exp);
		Invoke ("play_exp", 2f);
	}

	void play_exp()
	{
		SoundMgr.instance.play (SoundMgr.style_enmey_bomb);
	}

	void cancle_fallow()
	{
		is_fallow = false;
	}

	void Update () {
		// Following stops after cancle_fallow runs, and it pauses on any frame where GameManager
		// or the enemy body is missing.
		if (is_fallow &&GameObject.Find ("GameManager").GetComponent<GameManager> ()&&GameObject.Find ("GameManager").GetComponent<GameManager> ().get_enmey_body ()) {
			Vector3 dirt = GameObject.Find ("GameManager").GetComponent<GameManager> ().get_enmey_body ().gameObject.transform.position;
			transform.position = new Vector3 (dirt.x,dirt.y,-10);
		}
	}
}
