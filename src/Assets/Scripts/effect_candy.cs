using UnityEngine;
using DG.Tweening;

public class effect_candy : MonoBehaviour {
	private float r_x;
	private float r_y;
	private float r_z;
	// Use this for initialization
	void Start () {
		r_x = Random.Range (-0.1f, 0.1f);
		r_y = Random.Range (-0.1f, 0.1f);

		transform.DOLocalRotate (new Vector3 (0, 0, 180), 1f, RotateMode.Fast);

	}
	
	// Update is called once per frame
	void Update () {

	}
}
