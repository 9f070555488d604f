/*
 * Sequences three Spine cutscene objects. Start caches their SkeletonAnimations, hooks their
 * Complete events, starts cg1's "animation" clip and schedules to_cg2. to_cg2 then hides cg1. When
 * cg2's animation completes, state becomes 3 and cg3 is moved to z -1.1.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Spine.Unity;

public class CGmamager : MonoBehaviour {
	public GameObject ob_cg1;
	public GameObject ob_cg2;
	public GameObject ob_cg3;

	SkeletonAnimation cg1;
	SkeletonAnimation cg2;
	SkeletonAnimation cg3;

	//cg state
	int state;
	const int state_cg1 = 1;
	const int state_cg2 = 2;
	const int state_cg3 = 3;

	int last_state;

	// Use this for initialization
	void Start () {
		cg1 = ob_cg1.GetComponent<SkeletonAnimation> ();
		cg2 = ob_cg2.GetComponent<SkeletonAnimation> ();
		cg3 = ob_cg3.GetComponent<SkeletonAnimation> ();

		cg1.state.Complete += (a) =>
		{
			cg1_finish();
		};

		cg2.state.Complete += (a) =>
		{
			cg2_finish();
		};

		cg3.state.Complete += (a) =>
		{
			cg3_finish();
		};

		last_state = state = state_cg1;
		// The name-based Invoke runs to_cg2 one second after Start, whether or not cg1's clip has
		// finished.
		Invoke ("to_cg2",1);


		play_cg1 ();
	}
	void cg1_finish()
	{
	}
	void cg2_finish()
	{
		state = state_cg3;
		play_cg3 ();
	}
	void cg3_finish()
	{

	}


	void play_cg1()
	{
		ob_cg1.SetActive (true);
		cg1.state.SetAnimation (0, "animation", false);
	}

	void play_cg2()
	{
		ob_cg1.SetActive (false);
	}

	void play_cg3()
	{
		// Only repositions cg3; no animation is started here.
		ob_cg3.transform.position = new Vector3 (0, 0, -1.1f);
	}

	void to_cg2()
	{
		state = state_cg2;
		play_cg2 ();
	}

	void to_cg3()
	{

	}

	// Update is called once per frame
	void Update () {
		
	}
}
