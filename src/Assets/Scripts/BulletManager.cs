using UnityEngine;
using System.Collections;
using PathologicalGames;
using DG.Tweening;

public class BulletManager : MonoBehaviour {

	public string poolName;
	public GameObject Prefab;

	public GameObject obj_knife;
	public GameObject obj_gun;
	public GameObject obj_grenade;
	public GameObject obj_uzi;
	public GameObject obj_electric_saw;
	public GameObject obj_shotgun;
	public GameObject obj_pixel_spade;
	public GameObject obj_oil;
	public GameObject obj_ak47;
	public GameObject obj_bird;
	public GameObject obj_hammer;
	public GameObject obj_propeller;
	public GameObject obj_yellow_machine_gun;
	public GameObject obj_Laser_sword;
	public GameObject obj_Darts;
	public GameObject obj_Laser_gun;
	public GameObject obj_game_handle;
	public GameObject obj_Rocket;
	public GameObject obj_gold_grenade;
	public GameObject obj_Sniper_rifle;
	public GameObject obj_Alien_Blaster;


	public static BulletManager instance;
	// Use this for initialization
	void Start () {
		instance = this;
	}

	private Vector3 bullet_pois;

	bool can_create = false;
	int can_time =0;
	// Update is called once per frame
	void Update () {
		if (!can_create) {
			can_time++;
			if (can_time >= 5) {
				can_create = true;
			}
		}
	}

	public void clean_all()
	{
		SpawnPool shapesPool = PoolManager.Pools[poolName];
		shapesPool.DespawnAll ();
	}

	void create_bullet()
	{
	}

	IEnumerator create()
	{
		SpawnPool shapesPool = PoolManager.Pools[poolName];

		GameObject obj = obj_knife;


		switch (GameManager.instance.get_weapon_type ()) {
		case 9:
			obj = obj_ak47;
			SoundMgr.instance.play (SoundMgr.style_fire);
			break;
		case 21:
			obj = obj_Alien_Blaster;
			SoundMgr.instance.play (SoundMgr.style_fire);
			break;
		case 10:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_bird;
			break;
		case 15:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_Darts;
			break;
		case 5:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_electric_saw;
			break;
		case 17:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_game_handle;
			break;
		case 19:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_gold_grenade;
			break;
		case 2:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_grenade;
			break;
		case 3:
			SoundMgr.instance.play (SoundMgr.style_fire);
			obj = obj_gun;
			break;
		case 11:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_hammer;
			break;
		case 1:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_knife;
			break;
		case 16:
			SoundMgr.instance.play (SoundMgr.style_fire);
			obj = obj_Laser_gun;
			break;
		case 14:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_Laser_sword;
			break;
		case 8:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_oil;
			break;
		case 7:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_pixel_spade;
			break;
		case 12:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_propeller;
			break;
		case 18:
			SoundMgr.instance.play (SoundMgr.style_fire);
			obj = obj_Rocket;
			break;
		case 6:
			SoundMgr.instance.play (SoundMgr.style_fire);
			obj = obj_shotgun;
			break;
		case 20:
			SoundMgr.instance.play (SoundMgr.style_fire);
			obj = obj_Sniper_rifle;
			break;
		case 4:
			SoundMgr.instance.play (SoundMgr.style_fire);
			obj = obj_uzi;
			break;
		case 13:
			SoundMgr.instance.play (SoundMgr.style_fire);
			obj = obj_yellow_machine_gun;
			break;
		}

		{
			Transform tac = shapesPool.Spawn(obj);
			tac.transform.position = bullet_pois;
			if (tac.gameObject.activeInHierarchy) {
				GameLogic.instance.set_bullet_num ();
			}
			yield return null;
		}
	}

	public void fire_one(Vector3 pois)
	{
		if (!can_create) {
			return;
		}
		can_create = false;

		if (!GameLogic.instance.get_is_gaming ()) {
			clean_all ();
		} else {
			bullet_pois = pois;
			StartCoroutine (create ());
		}
	}

	public void fire_self()
	{
		if (!can_create) {
			return;
		}

		can_create = false;

		bullet_pois = GameObject.Find ("GameManager").GetComponent <GameManager>().get_fire_pois();
		StartCoroutine (create ());
	}
}
