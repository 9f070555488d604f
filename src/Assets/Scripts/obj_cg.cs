using UnityEngine;

public class obj_cg : MonoBehaviour {
	bool is_init = false;

	// Use this for initialization
	void Start () {
		Update ();
	}
	
	// Update is called once per frame
	void Update () {
		if (!is_init && GameManager.instance) {
			is_init = true;
			GameManager.instance.set_cg (this.gameObject);
		}
	}
}
