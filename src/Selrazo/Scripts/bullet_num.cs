using UnityEngine;

public class bullet_num : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (GetComponent<UILabel> () && GameLogic.instance) {
			GetComponent<UILabel>().text = "" + GameLogic.instance.get_bullet_num();
		}
	}
}
