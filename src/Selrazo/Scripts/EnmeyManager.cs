/*
 * Spawns the enemy for a given type code. create_enmey records the code and starts a coroutine.
 * The coroutine maps the code to a pool name and prefab from EnmeyType, spawns it from that
 * SpawnPool, and places it at EnmeyType.Init_enmey_pois.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using DG.Tweening;

public class EnmeyManager : MonoBehaviour {
	public static EnmeyManager ins ;
	public GameObject obj_bubby;
	public GameObject obj_ColorHource;
	public GameObject obj_Dount;
	public GameObject obj_Dragon;
	public GameObject obj_greenbug;
	public GameObject obj_Hourse1;
	public GameObject obj_Lovegirl;
	public GameObject obj_Mexico;
	public GameObject obj_Pubby;
	public GameObject obj_RedHourse;
	public GameObject obj_Unicom;
	int create_style;


	// Use this for initialization
	void Start () {
		// ins is assigned only in Start, so it stays null until this component has started.
		ins = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void create_enmey(int style)
	{
		create_style = style;
		create ();

	}

	void create()
	{
		
		StartCoroutine (create_Enmey());
	}
	
	IEnumerator create_Enmey()
	{
		
		// Bubby is the preset default. It is kept both for type_Bubby and for any code outside 1
		// to 11, since the switch has no default case.
		string pool_name = EnmeyType.Bubby_name;
		GameObject obj = obj_bubby;
		switch (create_style) {
		case EnmeyType.type_Bubby:
			break ;
		case EnmeyType.type_ColorHource:
			pool_name = EnmeyType.ColorHource_name;
			obj = obj_ColorHource;
			break ;
		case EnmeyType.type_Dount:
			pool_name = EnmeyType.Dount_name;
			obj =obj_Dount;
			break ;
		case EnmeyType.type_Dragon:
			pool_name = EnmeyType.Dragon_name;
			obj = obj_Dragon;
			break ;
		case EnmeyType.type_greenbug:
			pool_name = EnmeyType.green_bug_name;
			obj = obj_greenbug;
			break ;
		case EnmeyType.type_Hourse1:
			pool_name = EnmeyType.Hourse1_name;
			obj = obj_Hourse1;
			break ;
		case EnmeyType.type_Lovegirl:
			pool_name = EnmeyType.Lovegirl_name;
			obj =obj_Lovegirl;
			break ;
		case EnmeyType.type_Mexico:
			pool_name = EnmeyType.Mexico_name;
			obj = obj_Mexico;
			break ;
		case EnmeyType.type_Pubby:
			pool_name = EnmeyType.Pubby_name;
			obj = obj_Pubby;
			break ;
		case EnmeyType.type_RedHourse:
			pool_name = EnmeyType.RedHourse_name;
			obj =obj_RedHourse;
			break ;
		case EnmeyType.type_Unicorn:
			pool_name = EnmeyType.Unicorn_name;
			obj = obj_Unicom;
			break ;
		}
		SpawnPool shapesPool = PoolManager.Pools[pool_name]; 
		Transform tac = shapesPool.Spawn(obj); 
		// Every enemy type spawns at the same shared start point.
		tac.transform.position = EnmeyType.Init_enmey_pois;
		yield return null ; 
	}
}
