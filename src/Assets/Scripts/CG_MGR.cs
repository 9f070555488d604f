/*
 * Spawns the obj_cg prefab from the PoolManager pool named CGSTART and moves it to a fixed world
 * position. Start stores this component as the static instance, through which play_cg can be
 * reached.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Spine.Unity;
using PathologicalGames;


public class CG_MGR : MonoBehaviour {

	public static CG_MGR instance;

	public GameObject obj_cg;

	//start
	private Vector3 init_pois = new Vector3(27.964f,3.45f,-40f);

	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void play_cg()
	{
		StartCoroutine (create_cg ());
	}


	IEnumerator create_cg()
	{
		SpawnPool shapesPool = PoolManager.Pools["CGSTART"];

		Transform tac = shapesPool.Spawn(obj_cg);

		tac.transform.position = init_pois;

		// Spawning and placing happen on the coroutine's first step; this yield only ends it one
		// frame later.
		yield return null;
	}
}
