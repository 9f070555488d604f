/*
 * Fires a projectile that chases the enemy body found through GameManager, pays one coin per
 * projectile, and then reports a hit direction back to GameManager before destroying itself. Start
 * waits 0.1 s and calls init_. init_ keeps trying every 0.1 s until a target exists, then builds
 * one reusable DOTween move. Update re-aims that tween whenever the target moves. The flight ends
 * in one of two ways: the tween completes, or the projectile touches a "Body" or "chain" collider.
 * Either way, des runs later and sends the travel direction to hurt_enmey.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using DG.Tweening;

public class Bullet : MonoBehaviour {
	public float move_time = 0.07f;

	/// <summary>
	/// Kept alive after completion (auto-kill off) so Update can retarget it; OnDestroy kills it.
	/// </summary>
	private Tweener twe;
	private GameObject target;

	/// <summary>
	/// Guards add_coin so finish_move and OnTriggerEnter2D together grant at most one coin per
	/// projectile.
	/// </summary>
	private bool is_add_coins = false;

	private Vector3 targetLastPos;

	/// <summary>
	/// Position when the tween was first built; des uses it as the origin of the hit direction.
	/// </summary>
	private Vector3 start_pois;
	private Vector3 end_pois;

	// Use this for initialization
	void Start () {
		Invoke ("init_", 0.1f);
		init_speed ();
	}

	void init_speed()
	{
	}

	void init_()
	{
		// StartCoroutine runs get_target up to its yield right away, so target is already assigned
		// when init_target runs on the next line.
		StartCoroutine (get_target());

		init_target ();
		InvokeRepeating ("init_target", 0.1f, 0.1f);
	}

	void init_target()
	{
		if (target != null ) {
			if (target != null ) {
				twe = transform.DOMove (target.transform.position, move_time).OnComplete (finish_move);
				twe.SetAutoKill (false);
				targetLastPos = target.transform.position;

				start_pois = transform.position;
			}
			// Stops the 0.1 s retry once a tween exists; while target is null, each retry searches
			// again.
			CancelInvoke ("init_target");
		} else {
			StartCoroutine (get_target ());
		}
	}

	IEnumerator get_target()
	{
		target = GameObject.Find ("GameManager").GetComponent<GameManager> ().get_enmey_body ();
		yield return target;
	}

	void finish_move()
	{
		create_coin ();


		Invoke ("des", 0.5f);

		if (!is_add_coins) {
			is_add_coins = true;
			GameLogic.instance.add_coin ();
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (!GameLogic.instance.get_is_gaming ()) {
			Destroy (gameObject);
		} else {
			if (target != null && twe != null) {
				if (targetLastPos == target.transform.position) {
					return;
				}
				// Snaps the start to the current position and replays the full move_time toward
				// the target's new spot.
				twe.ChangeEndValue (target.transform.position, true).Restart (true);


				targetLastPos = target.transform.position;
			}
		}
	}


	void OnTriggerEnter2D(Collider2D collision)
	{
		Debug.Log ("OnTriggerEnter:" + collision.transform.name);
		string new_name = collision.transform.name;
		if (new_name.Contains("Body") || new_name.Contains("chain") ) {

			if(gameObject.transform.GetComponent<BoxCollider2D> ()!=null)
			{
				// Removing the collider stops further trigger callbacks from this projectile.
				Destroy(gameObject.transform.GetComponent<BoxCollider2D> ());
			}

			Invoke ("des", 0.2f);

			if (!is_add_coins) {
				is_add_coins = true;
				GameLogic.instance.add_coin ();
			}
		}
	}

	void OnDestroy()
	{
		if (twe != null) {
			twe.Kill ();
		}
	}

	void des()
	{
		end_pois = transform.position;
		// For example, start (0,0,0) and end (3,4,0) give the direction (0.6,0.8,0).
		Vector3 dirt = (end_pois-start_pois).normalized;
		GameObject.Find ("GameManager").gameObject.GetComponent<GameManager> ().hurt_enmey (dirt);
		Destroy (gameObject);
	}

	void create_coin()
	{
		Vector3 vv = transform.position;

		GameObject.Find ("GameManager").gameObject.GetComponent<GameManager> ().fire_coin (vv);

		GameObject.Find ("GameManager").GetComponent<GameManager> ().Effect (EffectMgr.style_enmey_be_hurt, vv);
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		Debug.Log ("OnCollisionEnter2D:" + collision.transform.name);
	}

}
