using UnityEngine;

public class game_ui_top : MonoBehaviour {
	bool is_init = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!is_init && GameManager.instance) {
			is_init = true;
			GameManager.instance.set_game_top_ui(this.gameObject);
		}
		if (is_init && !GameLogic.instance.get_is_gaming ()) {
			this.gameObject.SetActive(false);
		}
	}
}
