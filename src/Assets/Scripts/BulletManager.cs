/*
 * Spawns a weapon-specific projectile from a named PathologicalGames pool whenever firing is
 * requested, with at most one shot allowed per short throttle window. fire_one and fire_self both
 * clear can_create. They store the spawn position in bullet_pois and start the create coroutine.
 * Update turns can_create back on after 5 frames. create reads GameManager's current weapon type,
 * plays the fire or throw sound, spawns the matching prefab at bullet_pois, and tells GameLogic
 * that a bullet was used. The prefab fields are assigned in the Inspector.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using DG.Tweening;

public class BulletManager : MonoBehaviour {

	/// <summary>
	/// Key into PoolManager.Pools; clean_all and create both require a pool with this name to
	/// exist.
	/// </summary>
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


	/// <summary>
	/// Assigned in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static BulletManager instance;
	// Use this for initialization
	void Start () {
		instance = this;
	}

	/// <summary>
	/// Shared between the fire methods and create. create reads it synchronously before its first
	/// yield, so each shot uses the position given by its own call.
	/// </summary>
	private Vector3 bullet_pois;

	bool can_create = false;
	int can_time =0;
	// Update is called once per frame
	void Update () {
		// The throttle counts frames, not seconds, so the gap between shots depends on frame rate;
		// for example, 5 frames at 60 fps is about 83 ms.
		if (!can_create) {
			can_time++;
			if (can_time >= 5) {
				can_create = true;
				can_time = 0;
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

		// Default prefab, used when the weapon type matches none of the cases below.
		GameObject obj = obj_knife;


		switch (GameManager.instance.get_weapon_type ()) {
		case WeaponType.type_ak47:
			obj = obj_ak47;
			SoundMgr.instance.play (SoundMgr.style_fire);
			break;
		case WeaponType.type_Alien_Blaster:
			obj = obj_Alien_Blaster;
			SoundMgr.instance.play (SoundMgr.style_fire);
			break;
		case WeaponType.type_bird:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_bird;
			break;
		case WeaponType.type_Darts:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_Darts;
			break;
		case WeaponType.type_electricsaw:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_electric_saw;
			break;
		case WeaponType.type_game_handle:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_game_handle;
			break;
		case WeaponType.type_gold_grenade:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_gold_grenade;
			break;
		case WeaponType.type_grenade:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_grenade;
			break;
		case WeaponType.type_gun:
			SoundMgr.instance.play (SoundMgr.style_fire);
			obj = obj_gun;
			break;
		case WeaponType.type_Hammer:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_hammer;
			break;
		case WeaponType.type_knife:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_knife;
			break;
		case WeaponType.type_Laser_gun:
			SoundMgr.instance.play (SoundMgr.style_fire);
			obj = obj_Laser_gun;
			break;
		case WeaponType.type_Laser_sword:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_Laser_sword;
			break;
		case WeaponType.type_oil:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_oil;
			break;
		case WeaponType.type_pixel_spade:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_pixel_spade;
			break;
		case WeaponType.type_propeller:
			SoundMgr.instance.play (SoundMgr.style_shrow);
			obj = obj_propeller;
			break;
		case WeaponType.type_Rocket:
			SoundMgr.instance.play (SoundMgr.style_fire);
			obj = obj_Rocket;
			break;
		case WeaponType.type_shotgun:
			SoundMgr.instance.play (SoundMgr.style_fire);
			obj = obj_shotgun;
			break;
		case WeaponType.type_sniper_rifle:
			SoundMgr.instance.play (SoundMgr.style_fire);
			obj = obj_Sniper_rifle;
			break;
		case WeaponType.type_uzi:
			SoundMgr.instance.play (SoundMgr.style_fire);
			obj = obj_uzi;
			break;
		case WeaponType.type_yellow_machinegun:
			SoundMgr.instance.play (SoundMgr.style_fire);
			obj = obj_yellow_machine_gun;
			break;
		}

		{
			// Spawn is given the chosen prefab; obj_knife is the fallback prefab.
			Transform tac = shapesPool.Spawn(obj);
			tac.transform.position = bullet_pois;
			// The bullet count is updated only when the spawned instance is active in the
			// hierarchy.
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
		// Cleared before the game-state check, so a call made outside play still uses up the
		// current throttle window.
		can_create = false;

		if (!GameLogic.instance.get_is_gaming ()) {
			// Outside play, the call despawns every instance in the pool instead of firing.
			clean_all ();
		} else {
			bullet_pois = pois;
			StartCoroutine (create ());
		}
	}

	/// <summary>
	/// Unlike fire_one, this fires without checking whether the game is running and takes its
	/// position from GameManager.get_fire_pois.
	/// </summary>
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
