using UnityEngine;

public class next_level : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (GetComponent<UILabel> ()) {
			GetComponent<UILabel> ().text = "" + (GameManager.instance.get_current_level () + 1);
		}
	}
}
