/*
 * Answers true only while the object's AudioSource is not playing.
 */
using UnityEngine;

public class des_mus : MonoBehaviour {

	public bool get_can_des()
	{
		return !GetComponent<AudioSource> ().isPlaying;
	}
}
