using UnityEngine;

public class effect_candy_parent : MonoBehaviour {
	private float r_x;
	private float r_y;
	// Use this for initialization
	void Start () {
		r_x = Random.Range (-0.15f, 0.15f);
		r_y = Random.Range (-0.15f, 0.15f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (r_x, r_y, 0);
	}
}
