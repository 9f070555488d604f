/*
 * Handles one dropped coin. After 5 seconds, or when it touches a collider whose name contains
 * "hero", it switches to the destroy state. It then loses its physics, drifts upward while fading
 * and shrinking, and destroys itself. A hero touch also triggers the eat-coin effect and sound.
 */
using UnityEngine;
using DG.Tweening;

public class gamecoin : MonoBehaviour {
	bool is_destroy = false;
	int state; 
	int last_state; 
	const int state_nomal = 0 ; 
	const int state_destroy = 1 ; 
	// Use this for initialization
	void Start () {
		Invoke ("change_state" , 5f);
	}

	void change_state()
	{
		state = state_destroy;
	}
	// Update is called once per frame
	void Update () {
		if (state == state_destroy) {
			// Moves 0.08 units up each frame during the fade.
			transform.Translate (new Vector3 (0.0f, 0.08f, 0) );
		}
		update_state ();
	}

	void update_state()
	{
		// last_state starts at 0, which is state_nomal, so this branch runs once, on the first
		// switch to destroy. The later of the timeout or the pickup changes nothing.
		if (last_state != state) {
			last_state = state;
			if (gameObject.GetComponent<Rigidbody2D> ()) {
				Destroy (gameObject.GetComponent<Rigidbody2D> ());
			}
			if (gameObject.GetComponent<CircleCollider2D> ()) {
				Destroy (gameObject.GetComponent<CircleCollider2D> ());
			}
			gameObject.AddComponent<TweenAlpha>();
			if(gameObject.GetComponent<TweenAlpha>())
			{
				gameObject.GetComponent<TweenAlpha>().duration = 1f ; 
				gameObject.GetComponent<TweenAlpha>().from = 1f ; 
				gameObject.GetComponent<TweenAlpha>().to = 0f ; 
				gameObject.GetComponent<TweenAlpha>().Play() ; 
			}
			transform.DOScale(Vector3.zero , 0.8f);
			Invoke ("desself" , 1f);
		}
	}

	void desself()
	{
		Destroy (this.gameObject);
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		// Only the name is checked, so any collider whose name contains "hero" collects the coin.
		if (collision.collider.name.Contains ("hero")) {
			is_destroy = true;
			state = state_destroy;
			GameObject.Find ("GameManager").GetComponent<GameManager> ().Effect (EffectMgr.style_eat_coin , transform.position);
			SoundMgr.instance.play (SoundMgr.style_eat_coin);
		}
	}
}
