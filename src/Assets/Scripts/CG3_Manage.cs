using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Spine.Unity;

public class CG3_Manage : MonoBehaviour {

	SkeletonAnimation skeletonAnimation;
	// Use this for initialization

	void Start () {
		skeletonAnimation = GetComponent<SkeletonAnimation>();

		skeletonAnimation.state.Complete += (a) =>
		{
			Anim_complete();
		};
	}

	void Anim_complete()
	{
		GameObject.Find("GameManager").transform.GetComponent<GameManager> ().show_menu ();
	}

	// Update is called once per frame
	void Update () {
		
	}
}
