using UnityEngine;

public class doublecollect_num : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (GetComponent<UILabel> ()) {
			GetComponent<UILabel> ().text = "" + GameLogic.instance.get_game_coin () * 2f;
		}
	}
}
