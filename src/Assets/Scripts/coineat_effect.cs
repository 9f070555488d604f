using UnityEngine;

public class coineat_effect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void des_me()
	{
		Destroy (this.gameObject);
	}
}
