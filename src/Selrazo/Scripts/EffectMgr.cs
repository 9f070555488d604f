/*
 * Plays one-shot visual effects at world positions. Callers pass a style code and a position to
 * creat_effect. It stores the position in that style's field and starts the matching coroutine.
 * The coroutine takes the style's SpawnPool from PoolManager by name and spawns the style's prefab
 * there. On Start the component registers itself with the GameManager object found in the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using PathologicalGames;

public class EffectMgr : MonoBehaviour {
	/// <summary>
	/// Each prefab is spawned from the pool named by the matching *_poolName field. Both candy
	/// prefabs share candy_poolName.
	/// </summary>
	public GameObject Prefab_enmey_hurt;
	public GameObject Prefab_dart;
	public GameObject Prefab_dead_effect;
	public GameObject Prefab_eat_coin;
	public GameObject Prefab_candy;
	public GameObject Prefab_candy_1;
	public GameObject Prefab_complete_effect;
	public GameObject Prefab_fail_effect;
	public GameObject Prefab_start_effect;

	/// <summary>
	/// These names are used as keys into PoolManager.Pools, so each must match the name of a pool
	/// that exists when its effect is first requested.
	/// </summary>
	public string enmey_hurt_poolName;
	public string dart_poolName;
	public string dead_effect_poolName;
	public string eat_coin_poolName;
	public string candy_poolName;
	public string complete_effect_poolName;
	public string fail_effect_poolName;
	public string start_effect_poolName;

	//effect pois
	Vector3 effect_pois_enmey_hurt; 
	/// <summary>
	/// Each style keeps its own position field. The spawn coroutine reads it before its first
	/// yield, which is inside the same StartCoroutine call, so a later creat_effect call cannot
	/// overwrite it first.
	/// </summary>
	Vector3 effect_pois_dart; 
	Vector3 effect_pois_dead; 
	Vector3 effect_pois_eat_coin; 
	Vector3 effect_pois_candy; 
	Vector3 effect_pois_complete; 
	Vector3 effect_pois_fail; 
	Vector3 effect_pois_start; 



	int style ; 
	//======================================
	public const int style_enmey_be_hurt = 1 ; 
	public const int style_dart = 2 ; 
	public const int style_dead_effect = 3 ; 
	public const int style_eat_coin = 4 ; 
	public const int style_candy = 5 ; 
	public const int style_complete = 6 ; 
	public const int style_fail = 7 ; 
	public const int style_start = 8 ; 
	// Use this for initialization
	void Start () {
		// Requires a scene object named exactly "GameManager" that carries a GameManager
		// component.
		GameObject.Find ("GameManager").GetComponent<GameManager> ().set_effect_mgr (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	

	}


	/// <summary>
	/// The style is compared against every constant in turn. A value matching none of 1 to 8 does
	/// nothing.
	/// </summary>
	public void creat_effect(int style , Vector3 pois)
	{  
		if (style == style_enmey_be_hurt) {
			effect_pois_enmey_hurt = pois;
			StartCoroutine(create_hurt());
		}
		if (style == style_dart) {
			effect_pois_dart = pois;
			StartCoroutine (create_dart());
		} 
		if (style == style_dead_effect) {
			// Only the dead effect ignores the caller's z and forces -10. For example, (2, 3, -26)
			// becomes (2, 3, -10).
			effect_pois_dead =  new Vector3(pois.x , pois.y , -10f);
			StartCoroutine (create_dead());
		}
		if (style == style_eat_coin) {
			effect_pois_eat_coin = pois;
			StartCoroutine (create_eat_coin());
		}
		if (style == style_candy) {
			effect_pois_candy = pois;
			StartCoroutine (create_candy());
		}
		if (style == style_complete) {
			effect_pois_complete = pois;
			StartCoroutine (create_complete());
		}
		if (style == style_fail) {
			effect_pois_fail = pois;
			StartCoroutine (create_fail());
		}
		if (style == style_start) {
			effect_pois_start = pois;
			StartCoroutine (create_start());
		}

	}

	IEnumerator create_start()
	{
		// The spawn and positioning run synchronously when StartCoroutine is called. The single
		// yield only ends the coroutine on the next frame.
		SpawnPool shapesPool = PoolManager.Pools[start_effect_poolName]; 
		Transform obj = shapesPool.Spawn(Prefab_start_effect); 
		obj.transform.position = effect_pois_start;
		yield return null ; 
	}

	IEnumerator create_fail()
	{
		SpawnPool shapesPool = PoolManager.Pools[fail_effect_poolName]; 
		Transform obj = shapesPool.Spawn(Prefab_fail_effect); 
		obj.transform.position = effect_pois_fail;
		yield return null ; 
	}

	IEnumerator create_complete()
	{
		SpawnPool shapesPool = PoolManager.Pools[complete_effect_poolName]; 
		Transform obj = shapesPool.Spawn(Prefab_complete_effect); 
		obj.transform.position = effect_pois_complete;
		yield return null ; 
	}


	IEnumerator create_candy()
	{
		SpawnPool shapesPool = PoolManager.Pools[candy_poolName]; 

		// Random.Range with int bounds excludes the max, so a is 0, 1 or 2. Prefab_candy is chosen
		// one time in three, Prefab_candy_1 two times in three.
		int a = Random.Range (0, 3);
		Transform obj;
		if (a == 2) {
			obj = shapesPool.Spawn (Prefab_candy);
		} else {
			obj = shapesPool.Spawn (Prefab_candy_1);
		}
		
		obj.transform.position = effect_pois_candy;

		yield return null ; 
	}


	IEnumerator create_eat_coin()
	{
		SpawnPool shapesPool = PoolManager.Pools[eat_coin_poolName]; 
		Transform obj = shapesPool.Spawn(Prefab_eat_coin); 
		obj.transform.position = effect_pois_eat_coin;

		yield return null ; 
	}

	IEnumerator create_dead()
	{
		SpawnPool shapesPool = PoolManager.Pools[dead_effect_poolName]; 
		Transform obj = shapesPool.Spawn(Prefab_dead_effect); 
		obj.transform.position = effect_pois_dead;

		yield return null ; 
	}

	IEnumerator create_dart()
	{    
		SpawnPool shapesPool = PoolManager.Pools[dart_poolName]; 
		Transform obj = shapesPool.Spawn(Prefab_dart); 
		obj.transform.position = effect_pois_dart;
		
		yield return null ; 
	}

	bool can_create_hurt = true;
	void resume()
	{
		can_create_hurt = true;
	}

	IEnumerator create_hurt()
	{  
		
		// Throttle: after one hurt effect, further requests in the next 0.2 seconds are dropped
		// rather than queued, until resume sets the flag again.
		if (can_create_hurt) {
			can_create_hurt = false;
			Invoke("resume" , 0.2f);
		
		SpawnPool shapesPool = PoolManager.Pools[enmey_hurt_poolName]; 
		Transform obj = shapesPool.Spawn(Prefab_enmey_hurt); 
		obj.transform.position = effect_pois_enmey_hurt;
		}
		yield return null ; 
	}

}
