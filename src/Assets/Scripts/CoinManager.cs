/*
 * Bursts pooled coins and candy effects at a given point. At Start it registers its object with
 * GameManager. send_coin spawns 15 coins through fire_one and create, then 10 candy effects.
 * can_create blocks another burst right after one has fired.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class CoinManager : MonoBehaviour {

	public GameObject Prefab;
	public string poolName;

	private Vector3 coin_pois;

	bool can_create = true;

	// Use this for initialization
	void Start () {
		GameObject.Find ("GameManager").GetComponent<GameManager>().set_coin(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void resume()
	{
		can_create = true;
	}

	public void send_coin(Vector3 ve)
	{
		if (!can_create) {
			// can_create is turned back on only here: the call that hits a closed gate is dropped,
			// and bursts are allowed again 0.2 s later.
			Invoke ("resume",0.2f);
			return;
		}

		can_create = false;

		for (int i = 0; i < 15; i++) {
			// Coins are placed at z = -30, while the candy effects are placed at z = 1.
			ve = new Vector3(ve.x,ve.y,-30);

			fire_one (ve);
		}

		for (int i = 0; i < 10; i++) {
			ve = new Vector3 (ve.x,ve.y,1);
			GameObject.Find ("GameManager").GetComponent<GameManager>().Effect(EffectMgr.style_candy,ve);
		}

	}



	IEnumerator create()
	{
		SpawnPool shapesPool = PoolManager.Pools[poolName];

		Transform tac = shapesPool.Spawn (Prefab);
		if (tac != null ) {
			tac.transform.position = coin_pois;


			// Random.Range with int bounds excludes the upper bound, so the sideways force is in
			// -900..899 and the upward force in 800..999, with a 50% chance of flipping the side.
			int rf = Random.Range (-900, 900);
			int rf2 = Random.Range (800, 1000);

			int dirt = Random.RandomRange (0, 2);
			if (dirt == 1) {
				rf = -rf;
			}

			tac.GetComponent<Rigidbody2D> ().AddForce (new Vector2(rf, rf2));
		}

		yield return null;
	}

	public void fire_one(Vector3 pois)
	{
		coin_pois = pois;
		StartCoroutine (create ());
	}
}
