/*
 * Shows the level banner. It finds its image and label children, slides both in, writes the
 * current level each frame, slides them back after 1 second, and destroys itself after 2.
 */
using UnityEngine;
using DG.Tweening;

public class gamestart : MonoBehaviour {
	GameObject obj_img;
	GameObject obj_label;
	Vector3 img_pois;
	Vector3 label_pois;
	bool is_init = false ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (is_init) {
			obj_label.GetComponent<UILabel>().text = "" + GameManager.instance.get_current_level();
		}
		// The children are looked up every frame until found, so the banner can start before they
		// exist.
		if (obj_img == null) {
			obj_img = transform.Find ("levelImage").gameObject;
		}
		if (obj_label == null) {
			obj_label = transform.Find("levelLabel").gameObject;
		}

		if (!is_init && obj_img != null && obj_label != null && obj_label.GetComponent<UILabel>() != null) {
			is_init = true;
			obj_img.transform.DOMove (new Vector3 (0f , 0f  , -10), 0.5f).SetEase(Ease.InOutSine);
			// The start point is read right after the tween is created. It is still the original
			// position, and move_out returns the children to it.
			img_pois = obj_img.transform.position;
			obj_label.transform.DOMove (new Vector3 (0f , obj_label.transform.position.y , -10), 0.5f ).SetEase(Ease.InBack);
			label_pois = obj_label.transform.position;
			// The 0.5-second slide-in plus these delays give about half a second of hold and half
			// a second of exit before destruction.
			Invoke ("move_out" , 1f);
			Invoke ("des" , 2f);
		}
	}


	void move_out()
	{
		obj_img.transform.DOMove (img_pois, 0.5f).SetEase(Ease.InOutSine);
		obj_label.transform.DOMove (label_pois, 0.2f ).SetEase(Ease.Linear);
	}

	void des()
	{
		Destroy (this.gameObject);
	}
}
