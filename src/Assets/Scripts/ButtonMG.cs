/*
 * Routes UI button clicks and platform result callbacks to game, menu and shop actions. Update
 * waits until a UIButtonMessage component is present on the same object. It then points that
 * component at this object's SelfPressed method on click, and does this once. SelfPressed chooses
 * its action by the clicked object's name. Shop and hero buttons act on a WeaponItem or PlayerItem
 * found on the button's parent. The public result methods adjust coins or diamonds and update the
 * win panel or video button.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class ButtonMG : MonoBehaviour {
	/// <summary>
	/// Set once the UIButtonMessage has been configured, so the setup is not repeated every frame.
	/// </summary>
	bool have_init=false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!have_init)
		{
			// Polled each frame because the component may not exist yet when this script starts.
			if(this.GetComponent<UIButtonMessage>())
			{
				have_init = true;
				this.GetComponent<UIButtonMessage> ().target = this.gameObject;
				this.GetComponent<UIButtonMessage> ().functionName = "SelfPressed";
				this.GetComponent<UIButtonMessage> ().trigger = UIButtonMessage.Trigger.OnClick;
			}
		}
	}

	public void SelfPressed(GameObject obj)
	{

		// Each name check is an independent if, so a single click runs every branch whose
		// condition matches the clicked name.
		if(obj.name.Equals("GameButton"))
		{
			GameManager.instance.STARTGAME ();
		}

		if(obj.name.Equals("video_collect"))
		{

			// Calls a static method of a Java class through AndroidJavaObject; this works only in
			// an Android player.
			AndroidJavaObject unityPlayer = new AndroidJavaObject("com.ralrito.Utils");
			unityPlayer.CallStatic("ShowOverVideo");

			SoundMgr.instance.play (SoundMgr.style_button_click);

		}

		if(obj.name.Equals("normal_collect"))
		{
			SoundMgr.instance.play (SoundMgr.style_button_click);
			GameManager.instance.hide_win_panel ();
			// The menu appears 0.2 s after the win panel is hidden, through show_m.
			Invoke ("show_m",0.2f);
			// Banks this round's coins; for example, a total of 100 plus 30 game coins becomes
			// 130.
			GameManager.instance.set_total_coins(GameManager.instance.get_total_coins()+GameLogic.instance.get_game_coin());

		}


		if(obj.name.Equals("pause_button"))
		{
			SoundMgr.instance.play (SoundMgr.style_button_click);
			GameLogic.instance.PauseGame ();
		}

		if(obj.name.Equals("resume_button")||obj.name.Equals("close_pause_button"))
		{
			SoundMgr.instance.play (SoundMgr.style_button_click);
			GameLogic.instance.ResumeGame();
		}

		if(obj.name.Equals("Weapon_BUTTON"))
		{
			SoundMgr.instance.play (SoundMgr.style_button_click);
			MenuManager.instance.show_weapon ();

		}

		if(obj.name.Equals("Hero_BUTTON"))
		{
			SoundMgr.instance.play (SoundMgr.style_button_click);
			MenuManager.instance.show_hero ();
		}

		if(obj.name.Equals("coin_upgrade"))
		{
			SoundMgr.instance.play (SoundMgr.style_button_click);
			MenuManager.instance.show_coin ();
		}

		if(obj.name.Equals("time_upgrade"))
		{
			SoundMgr.instance.play (SoundMgr.style_button_click);
			MenuManager.instance.show_time ();
		}

		if(obj.name.Equals("speed_upgrade"))
		{
			SoundMgr.instance.play (SoundMgr.style_button_click);
			MenuManager.instance.show_speed ();
		}

		// Does nothing unless the button's parent carries a WeaponItem; the same pattern applies
		// to the item buttons below.
		if (obj.name.Equals ("UpgradePowerButton")&&obj.transform.parent.GetComponent<WeaponItem>()) {
			obj.transform.parent.GetComponent<WeaponItem> ().upgrade_weapon_power ();
			SoundMgr.instance.play (SoundMgr.style_button_click);
		}

		if (obj.name.Equals ("UpgradeBulletButton")&&obj.transform.parent.GetComponent<WeaponItem>()) {
			obj.transform.parent.GetComponent<WeaponItem> ().upgrade_weapon_bullet();
			SoundMgr.instance.play (SoundMgr.style_button_click);
		}

		if (obj.name.Equals ("BuyWeaponButton")&&obj.transform.parent.GetComponent<WeaponItem>()) {
			obj.transform.parent.GetComponent<WeaponItem> ().buy_weapon();
			SoundMgr.instance.play (SoundMgr.style_button_click);
		}

		if (obj.name.Equals ("hero_icon")&&obj.transform.parent.GetComponent<PlayerItem>()) {
			obj.transform.parent.GetComponent<PlayerItem> ().choose_player();
		}

		if (obj.name.Equals ("BuyButton")&&obj.transform.parent.GetComponent<PlayerItem>()) {
			obj.transform.parent.GetComponent<PlayerItem> ().buy_player();
		}

		if (obj.name.Equals ("UpgradeButton")&&obj.transform.parent.GetComponent<PlayerItem>()) {
			obj.transform.parent.GetComponent<PlayerItem> ().upgrade_player();
		}

		if (obj.name.Equals ("weapon_icon")&&obj.transform.parent.GetComponent<WeaponItem>()) {
			obj.transform.parent.GetComponent<WeaponItem> ().choose_weapon ();
		}
		if (obj.name.Equals ("Video_button")) {
			AndroidJavaObject unityPlayer = new AndroidJavaObject("com.ralrito.Utils");
			unityPlayer.CallStatic("ShowVideoAD");
		}

		if (obj.name.Equals ("VIP_BUTTON")) {
			AndroidJavaObject unityPlayer = new AndroidJavaObject("com.ralrito.Utils");
			unityPlayer.CallStatic("exit");
		}

		if (obj.name.Equals ("skip_button")) {
			GameManager.instance.skip_cg ();
			// The skip button destroys itself once the skip has run.
			GameObject.Destroy (obj);
		}
			
	}

	public void Over_AD_Success()
	{
		GameManager.instance.hide_win_panel ();
		Invoke ("show_m",0.2f);

		// Pays double the round's coins; for example, a total of 100 plus 30 game coins doubled
		// becomes 160.
		GameManager.instance.set_total_coins(GameManager.instance.get_total_coins()+GameLogic.instance.get_game_coin()*2);

	}

	public void Over_AD_Fail()
	{

	}

	public void DIAMOND_VideoSuccess()
	{
		SoundMgr.instance.play (SoundMgr.style_buy_success);
		// Grants 2 diamonds, then hides the video button if a VideoDiamond instance exists.
		GameManager.instance.set_total_diamond (GameManager.instance.get_total_diamond () + 2);
		if (VideoDiamond.instance) {
			VideoDiamond.instance.hide_button ();
		}
	}

	public void DIAMOND_VideoFail()
	{
		// On failure, no reward is given, but the button is still hidden.
		SoundMgr.instance.play (SoundMgr.style_button_click);
		if (VideoDiamond.instance) {
			VideoDiamond.instance.hide_button ();
		}
	}

	void show_m()
	{
		GameManager.instance.show_menu ();
	}
}
