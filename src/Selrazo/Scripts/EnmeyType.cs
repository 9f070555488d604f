/*
 * Holds the enemy type codes 1 to 11, the matching SpawnPool names, and the shared spawn point.
 * GameLogic picks a code and EnmeyManager translates it into a pool and prefab.
 */
using UnityEngine;

public class EnmeyType : MonoBehaviour {
	public const int type_Bubby = 1 ; 
	public const int type_ColorHource = 2 ; 
	public const int type_Dount = 3 ; 
	public const int type_Dragon = 4; 
	public const int type_greenbug = 5 ; 
	public const int type_Hourse1 = 6 ; 
	public const int type_Lovegirl = 7;  
	public const int type_Mexico = 8 ; 
	public const int type_Pubby = 9 ; 
	public const int type_RedHourse = 10 ; 
	public const int type_Unicorn = 11 ; 

	/// <summary>
	/// Each string is used as a PoolManager.Pools key, so it must match a pool's name exactly,
	/// including the lowercase red_hourse form.
	/// </summary>
	public const string Bubby_name = "Bubby_prefab"; 
	public const string ColorHource_name = "ColorHource_prefab"; 
	public const string Dount_name = "Dount_prefab"; 
	public const string Dragon_name = "Dragon_prefab"; 
	public const string green_bug_name = "green_bug_prefab"; 
	public const string Hourse1_name = "Hourse1_prefab"; 
	public const string Lovegirl_name = "Lovegirl_prefab";
	public const string Mexico_name = "Mexico_prefab"; 
	public const string Pubby_name = "Pubby_prefab"; 
	public const string RedHourse_name = "red_hourse_prefab"; 
	public const string Unicorn_name = "Unicorn_prefab"; 

	/// <summary>
	/// This is a static, writable field, so any change to it moves the spawn point of every enemy
	/// spawned afterward.
	/// </summary>
	public static Vector3 Init_enmey_pois = new Vector3(-12.332f, -1.86f, -26f);
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
