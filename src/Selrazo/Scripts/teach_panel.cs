using UnityEngine;
using DG.Tweening;

public class teach_panel : MonoBehaviour {
	bool is_init = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!is_init && GameManager.instance) {
			GameManager.instance.set_teach_obj (this.gameObject);
			is_init = true;
		}
	}
}
