using UnityEngine;

public class bullet_title : MonoBehaviour {
	public static bullet_title instance ; 
	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
