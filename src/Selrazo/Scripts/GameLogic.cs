/*
 * Runs the round state machine and its numbers. StartGame leaves idle for gaming and builds the
 * level: data, map, player, enemy, weapon and level banner, in that order. Hits lower enemy blood
 * and empty ammo triggers a fail. Win and fail reach the UI through delayed Invokes. Update
 * compares state with last_state and runs each transition's UI work once.
 */
using UnityEngine;


public class GameLogic : MonoBehaviour {

	int state;
	int last_state ; 
	const int state_idle = 0;
	const int state_gaming = 5 ; 
	const int state_win = 2 ; 
	const int state_fail = 3 ; 
	const int state_show_panel = 4 ;
	const int state_pause = 6 ; 

	public static GameLogic instance ;
	public int enmey_blood = 100 ; 
	public int max_enmey_blood = 100 ; 
	int level ; 
	int bullet_damage ; 
	public int bullet_num ; 
	int map_id ; 
	int enmey_style;

	int game_coins;
	int total_coins ; 
	float base_coins  ; 
	float coin_addtion ; 
	float speed ; 
	float speed_addtion ; 
	bool can_show_bullet = false;
	private string over_text = "金币奖励";
	int change_map_num = 0 ; 
	int c_hurt = 0 ; //连续攻击次数
	int hurt_times = 3 ; //多少次攻击之後有字飘出
	// Use this for initialization
	void Start () {
		instance = this;
		// Random.Range(0, 7) yields 0 to 6, and both ends are clamped to 1. The map starts at 1 to
		// 5, with 1 three times as likely as the others.
		map_id = Random.Range (0, 7);
		if (map_id >= 6) {
			map_id = 1;
		}
		if (map_id <= 0) {
			map_id = 1;
		}
	}


	public bool get_can_show_bullet()
	{
		return can_show_bullet;
	}

	public int get_bullet_num()
	{
		return bullet_num;
	}

	public void set_bullet_num()
	{
		bullet_num -- ;
		GameManager.instance.set_shoting ();
		// Ammo clamps at 0. The fail only fires while gaming, so running dry after a win has set
		// state to idle does not also fail the round.
		if (bullet_num <= 0) {
			bullet_num = 0 ; 
			if(state == state_gaming)
			{
				bullet_over();
			}

		}
	}

	public int get_max_blood()
	{
		return max_enmey_blood;
	}

	public int get_blood()
	{
		return enmey_blood;
	}

	public bool get_is_pause()
	{
		return state == state_pause;
	}

	public void StartGame()
	{
		change_state ();
		can_show_bullet = true;
	}

	public string get_over_text()
	{
		return over_text;
	}


	public void add_coin()
	{
		// base_coins and coin_addtion come from init_data, so this adds 0 before the first
		// StartGame. For example, level 2 with no bonus gives base 6 and addition 1: (6 + 6) × 1 =
		// 12. At level 16 with no bonus: (48 + 48) × 8 = 768, quartered to 192.
		float hit_coins = (int)((base_coins + base_coins * coin_addtion) * (GameManager.instance.get_current_level() * 0.5f));
		if (GameManager.instance.get_current_level () >= 15) {
			hit_coins /= 4;
		}
		game_coins += (int)hit_coins;

		
	}

	public int get_game_coin()
	{
		return game_coins ; 
	}

	public void PauseGame()
	{
		switch (state) {
		case state_idle:
			break ; 
		case state_gaming:
			state = state_pause;
			break ; 
		case state_win:
			break ; 
		case state_fail:
			break ; 
		case state_show_panel:
			break ; 
		case state_pause:
			break;

		}
	}



	public void ResumeGame()
	{
		switch (state) {
		case state_idle:
			break ; 
		case state_gaming:
			break ; 
		case state_win:
			break ; 
		case state_fail:
			break ; 
		case state_show_panel:
			break ; 
		case state_pause:
			// The pause UI hides at once, but state stays pause for 0.3 seconds, so get_is_pause
			// remains true until rel_resume runs.
			Invoke ("rel_resume" , 0.3f);
			GameManager.instance.hide_pause();
			break;
			
		}
	}

	void rel_resume()
	{
		state = state_gaming;
		GameManager.instance.resume_game ();
	}



	void init_data()
	{
		// Blood grows with the square of the level. For example, level 3 gives 100 + 9 × 100 =
		// 1000.
		enmey_blood = 100 + GameManager.instance.get_current_level() * GameManager.instance.get_current_level() * 100 ; 
		max_enmey_blood = enmey_blood;

		bullet_damage = (int)(WeaponData.instance.get_damage() * (1 + PlayerData.instance.get_atk_addtion()));
		bullet_num = WeaponData.instance.get_bullet_num ();
		base_coins = 3 * GameManager.instance.get_current_level();
		coin_addtion =1+ PlayerData.instance.get_coin_addtion();
		game_coins = 0 ; 
		// Maps any level onto the enemy codes 1 to 11. Level 5 gives 5, while level 12 and level
		// 13 (remainder 0) both give 1.
		enmey_style = GameManager.instance.get_current_level() % 13 ; 
		if (enmey_style <= 0) {
			enmey_style = 1 ; 
		}
		if (enmey_style >= 12) {
			enmey_style = 1 ; 
		}
		// Counts round starts. Every third start advances the map, before init_map uses map_id.
		change_map_num ++ ; 
		if (change_map_num >= 3) {
			change_map_num = 0 ; 
			change_map ();
		}

		if (EnmeyBlood.instance) {
			EnmeyBlood.instance.show ();
			EnmeyBlood.instance.reset();
		}
	}

	void change_map()
	{
		map_id ++ ; 
		if (map_id == 0) {
			map_id = 1 ; 
		}
		if (map_id == 6) {
			map_id = 1 ; 
		}
	}


	public bool get_is_gaming()
	{
		return state == state_gaming;
	}

	void show_level()
	{
		GameManager.instance.Effect(EffectMgr.style_start , new Vector3(0 , 0 ,-10f ));
	}

	private void change_state()
	{
		switch (state) {
		case state_idle:
			// Only idle can start a round. Calls in any other state are ignored, which prevents a
			// second enemy and weapon during play.
			state = state_gaming ; 
			init_data();
			init_map(); 
			init_player();
			init_enmey();
			init_weapon();
			init_bullet();
			show_level();
			break ; 
		case state_gaming:
			break ; 
		case state_win:
			break ; 
		case state_fail:
			break ; 
		case state_show_panel:

			break ; 
		case state_pause:
			break;

		}
	}


	void init_player()
	{
		GameManager.instance.clean_player ();
		PlayerManager.instance.create_player();
	}


	void init_map()
	{
		if (MapManager.instance) {
			MapManager.instance.change_map(map_id);
		}
	}

	void init_weapon()
	{
		GameManager.instance.clean_weapon();

		WeaponManager.instance.CreateWeapon (GameManager.instance.get_weapon_type());
	}

	void init_enmey()
	{

		EnmeyManager.ins.create_enmey (enmey_style);
	}

	void init_bullet()
	{
	}

	public void over_collect_press()
	{
		state = state_idle;
		hide_panel();
		Invoke ("show_menu_ui" , 0.5f);
	}

	void hide_panel()
	{
	}

	void show_menu_ui()
	{
	}


	public void hurt_enmey()
	{
		// bullet_damage is fixed in init_data from weapon damage times 1 plus the attack bonus.
		enmey_blood -= bullet_damage;
		c_hurt ++ ; 
		// After hurt_times hits in a row, a word effect plays and the next threshold is drawn from
		// 3 to 9.
		if (c_hurt >= hurt_times) {
			c_hurt = 0 ;
			hurt_times = Random.Range (3 , 10) ; 	
			wordeffect.instance.create_effect();
		}
		// Setting idle right away stops later hits from repeating the completion. game_success
		// then sets state_win after 3 seconds.
		if (enmey_blood <= 0 && state == state_gaming) {
			GameManager.instance.game_complete ();
			state = state_idle;
			Invoke ("game_success" , 3f);
		}
	}

	void game_success()
	{
		state = state_win ; 
		over_text = "恭喜过关！";
		GameManager.instance.set_current_level (GameManager.instance.get_current_level() + 1);
		GameManager.instance.Effect(EffectMgr.style_complete , new Vector3(0 , 0 ,-40f ));
	}

	public void bullet_over()
	{
		// Leaving gaming here blocks further hits from completing the round while the fail effect
		// plays. game_fail sets state_fail 2 seconds later.
		state = state_idle;
		over_text = "子弹用光了！去升级您的武器吧";
		Invoke ("game_fail" , 2f);
		GameManager.instance.Effect(EffectMgr.style_fail , new Vector3(0 , 0 ,-40f ));
	}
	
	void game_fail()
	{
		state = state_fail;
		GameManager.instance.game_fail();
		show_rewardui ();
	}

	void show_rewardui()
	{
	}



	// Update is called once per frame
	void Update () {
		update_state ();
		update_change ();
	}

	void update_change()
	{
		// Runs once per state change. The win and fail branches set state back to idle before
		// last_state is copied, so the next frame sees no change and does not repeat the UI work.
		if (last_state != state) {
			switch (state) {
			case state_idle:
				break ; 
			case state_gaming:
				break ; 
			case state_win:
				state = state_idle;
				if (EnmeyBlood.instance) {
					EnmeyBlood.instance.hide ();
				}
				Invoke ("show_win_gui" , 2f);
				can_show_bullet = false;
				break ; 
			case state_fail:
				GameManager.instance.fail_gui();
				state = state_idle;
				if (EnmeyBlood.instance) {
					EnmeyBlood.instance.hide ();
				}
				can_show_bullet = false;
				break ; 
			case state_show_panel:

				break ; 
			case state_pause:
				GameManager.instance.show_pause();
				break;
				
			}
			last_state = state;
		}
	}

	void show_win_gui()
	{
		GameManager.instance.win_gui ();
	}

	void update_state()
	{
		switch (state) {
		case state_idle:
			break ; 
		case state_gaming:
			break ; 
		case state_win:
			break ; 
		case state_fail:
			break ; 
		case state_show_panel:
			break ; 
		case state_pause:
			break ; 
		}
	}
}
