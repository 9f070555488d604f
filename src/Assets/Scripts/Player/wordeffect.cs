/*
 * Spawns a randomly chosen effect prefab from the WORDEFFECT pool at x 0, a random height and z
 * -20.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PathologicalGames;

public class wordeffect : MonoBehaviour {
    public GameObject[] effect;

    int create_id =0;
    public static wordeffect instance;
    private float min_y = -1.0f;
    private float max_y = 9.5f;
	// Use this for initialization
	void Start () {
        instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    
    public void create_effect() {
        // The int overload excludes its upper bound, so the index runs from 0 to effect.Length -
        // 1.
        int random_id = Random.Range(0,effect.Length);
        if (random_id >= effect.Length) {
            random_id = 0;
        }

        create_id = random_id;
        StartCoroutine(create_ef());
    }
    
    IEnumerator create_ef() { 
        SpawnPool shapesPool = PoolManager.Pools["WORDEFFECT"];
        Transform tac = shapesPool.Spawn(effect[create_id]);
        // The float overload includes both ends, so y lies in [-1, 8].
        float random_pois = Random.Range(-1.0f,8.0f);
        tac.transform.position = new Vector3(0.0f,random_pois, -20.0f);
        yield return null;
    }
}
