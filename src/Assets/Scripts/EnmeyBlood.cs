/*
 * Fills a UISlider toward the fraction of GameLogic's max blood already lost, at 0.02 per frame.
 * It only rises, and reset zeroes it. Start hides the object, which stops Update until show is
 * called.
 */
using UnityEngine;

public class EnmeyBlood : MonoBehaviour {
	private float target_fp;
	private float current_fp;

	public static EnmeyBlood instance;
	// Use this for initialization
	void Start () {
		instance = this;
		hide ();
	}

	public void reset()
	{
		current_fp = 0f;
		target_fp = 0f;
		if (gameObject.GetComponent<UISlider> ()) {
			gameObject.GetComponent<UISlider> ().value = current_fp;
		}
	}

	public void hide()
	{
		gameObject.SetActive (false);
	}

	public void show()
	{
		gameObject.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
		float max = GameLogic.instance.get_max_blood ();
		float current = GameLogic.instance.get_blood ();
		if (current <= 0f) {
			current = 0;
		}
		// Example: max 100 with current 30 gives 0.7. A current at or below zero gives 1.
		float target =( max - current )/ max;
 		target_fp = target;
		if (current_fp < target_fp) {
			current_fp += 0.02f; 
		} 

		if (gameObject.GetComponent<UISlider> ()) {
			gameObject.GetComponent<UISlider> ().value = current_fp;
		}
	}
}
