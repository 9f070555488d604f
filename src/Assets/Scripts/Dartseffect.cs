/*
 * Keeps one of the three child darts at random and destroys the other two. If any of DART1, DART2
 * or DART3 is absent, every child is left untouched.
 */
using UnityEngine;

public class Dartseffect : MonoBehaviour {

	GameObject D1;
	GameObject D2;
	GameObject D3;


	// Use this for initialization
	void Start () {

		if (gameObject.transform.Find ("DART1")) {
			D1 = gameObject.transform.Find ("DART1").gameObject;
		}

		if (gameObject.transform.Find ("DART2")) {
			D2 = gameObject.transform.Find ("DART2").gameObject;
		}

		if (gameObject.transform.Find ("DART3")) {
			D3 = gameObject.transform.Find ("DART3").gameObject;
		}

		if (D1 && D2 && D3) {
			
		} else {
			return;
		}


		// The int overload excludes 3, so a is 0, 1 or 2: 1 keeps D1, 2 keeps D3, 0 keeps D2.
		int a = Random.Range (0, 3);
		if (a == 1) {
			Destroy (D2);
			Destroy (D3);
		} else if (a == 2) {
			Destroy (D1);
			Destroy (D2);
		} else {
			Destroy (D1);
			Destroy (D3);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
