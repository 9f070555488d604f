/*
 * Destroys its own GameObject time seconds after Start, through a name-based Invoke.
 */
using UnityEngine;

public class DestroyMgr : MonoBehaviour {
	public float time;
	// Use this for initialization
	void Start () {
		Invoke ("des",time);
	}
	
	void des () {
		Destroy (this.gameObject);
	}

	void Update () {
	}
}
