/*
 * Scales a particle effect and all of its child particle systems by ScaleSize. Awake stores each
 * system's start size in one flat list, along with its renderer's length scale and velocity scale
 * when a renderer exists. Start multiplies those stored values by ScaleSize and sets the object's
 * local scale.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Change particle systems scale.
/// </summary>
public class pariscale : MonoBehaviour {
	
	/// <summary>
	/// Scale size, 1 is default size.
	/// </summary>
	public float ScaleSize = 1f;
	/// <summary>
	/// The initial sizes of particles.
	/// </summary>
	List<float> initialSizes = new List<float>();

	void Awake () {
		var systems = gameObject.GetComponentsInChildren<ParticleSystem>();
		foreach (var system in systems)
		{			
		   initialSizes.Add(system.startSize);
		
		   ParticleSystemRenderer renderer = system.GetComponent<ParticleSystemRenderer>();
		   if (renderer != null)
		   {
			 initialSizes.Add(renderer.lengthScale);
			 initialSizes.Add(renderer.velocityScale);
		   }
		}
	}
	
	void Start()
	{
		gameObject.transform.localScale = new Vector3(ScaleSize, ScaleSize, ScaleSize);
		int i = 0;
		// The list is read back in the order Awake wrote it, so the set of child systems must not
		// change between Awake and Start; with ScaleSize 2, a start size of 0.5 becomes 1.
		var systems = gameObject.GetComponentsInChildren<ParticleSystem>();
		foreach (var system in systems)
		{
			system.startSize = initialSizes[i++] * ScaleSize;
			
			ParticleSystemRenderer renderer = system.GetComponent<ParticleSystemRenderer>();
			if (renderer != null)
			{
			  renderer.lengthScale = initialSizes[i++] * ScaleSize;
			  renderer.velocityScale = initialSizes[i++] * ScaleSize;
			}
		}
	}
	
	public void Update()
	{
	}
}
