using UnityEngine;
using Spine;
using Spine.Unity;

/// <summary>
/// Empty component. Start and Update do nothing.
/// </summary>
public class complete_anim : MonoBehaviour {
	SkeletonAnimation anim ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
