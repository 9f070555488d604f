/*
 * Plays named Spine animations once on track 0 of the attached SkeletonAnimation, logs custom
 * Spine events, and sends both Complete and End notifications from the animation state to AnimEnd.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class AnimManager : MonoBehaviour {
	SkeletonAnimation skeletonAnimation;
	static AnimationState.TrackEntryEventDelegate db;
	// Use this for initialization
	void Start () {
		skeletonAnimation = GetComponent<SkeletonAnimation>();

		skeletonAnimation.state.Event += (a,b) =>
		{
			Debug.Log("An event start!");
		};

		skeletonAnimation.state.Complete += (a) =>
		{
			Debug.Log("An animation complete!");
			AnimEnd();
		};

		base.gameObject.GetComponent<SkeletonAnimation>().state.End += (a) =>
		{
			
			AnimEnd();
		};
	}

	void AnimEnd()
	{
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void PlayAnim(string animName)
	{
		// Loop is false, so the clip plays once and replaces whatever runs on track 0. Calling
		// this before Start has cached skeletonAnimation throws a NullReferenceException.
		skeletonAnimation.state.SetAnimation(0, animName, false);
	}

	private void HandleEvent(AnimationState state, int trackIndex, Spine.Event e)
	{
		Debug.Log("event name is " + e.Data.name);

	}
}
