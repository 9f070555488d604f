using UnityEngine;

public class top_left_ui : MonoBehaviour {
	bool is_init = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!is_init && GameManager.instance) {
			is_init = true;
			GameManager.instance.set_game_top_left_ui(this.gameObject);
		}
		if (is_init) {
			if (!GameLogic.instance.get_can_show_bullet ()) {
				this.gameObject.SetActive(false);
			} else {
				this.gameObject.SetActive(true);
			}
		}
	}
}
