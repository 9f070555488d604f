using UnityEngine;
using PathologicalGames;

/// <summary>
/// Has no behaviour; Start and Update are empty.
/// </summary>
public class CoinReward : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
