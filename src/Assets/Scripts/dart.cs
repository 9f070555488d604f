using UnityEngine;

public class dart : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Moves speed units per frame along local y, not scaled by Time.deltaTime, so the distance
        // depends on the frame rate.
        transform.Translate(0, speed, 0);
	}
}
