using UnityEngine;

/// <summary>
/// 创建角色
/// </summary>
public class InitPlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
        transform.position = PlayerConfig.Init_pois;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
