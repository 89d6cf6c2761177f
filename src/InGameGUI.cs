/*
 * Draws the in-game HUD, the pause menu and the end-of-level screens with Unity's immediate-mode
 * GUI, and records level results, rewards and item counts in PlayerPrefs. OnGUI switches on Mode:
 * 0 is the play HUD, 1 is pause and 2 is the end of the game. Other code moves Mode to 2 by
 * calling game_is_ended, which runs once per scene and computes scores, saves missiles and grants
 * milestone rewards. The store component is shared state: setting its is_store_selected hides this
 * GUI, and set_items_gui_values and refresh_values bring item counts back. Every scene load here
 * first sets Time.timeScale back to 1, undoing a pause.
 */
using UnityEngine;
using System.Collections;

public class InGameGUI : MonoBehaviour {

	/// <summary>
	/// Guards game_is_ended, so the end-of-level work happens only on the first call in a scene.
	/// </summary>
	private bool is_game_ended;
	/// <summary>
	/// True on a win and false on a loss; it picks the won or lost panel in mode 2 and decides
	/// whether coins and a level unlock are granted.
	/// </summary>
	private bool game_status;

	public AudioSource ref_ingameMusic;
	public MouseLook ref_mouseLook;
	public TweenRotation ref_gunAnim;
	private int soldier_killed;
	private int humvee_destroyed;
	private int heli_destroyed;
	private int total_coins;
	private int player_health;
	/// <summary>
	/// Stays false until the delayed gamewonSound or gamelostSound call, so the result panel
	/// appears 7 seconds after a win or 2.6 seconds after a loss.
	/// </summary>
	private bool canshowPanel;
	private int level_no;

	
	[HideInInspector]
	public int Mode;
	[HideInInspector]
	public int rocket_remaining;
	[HideInInspector]
	public bool should_show_crosshair;
	[HideInInspector]
	public bool red_cross_hair;
	[HideInInspector]
	public bool can_fire;
	private int failure_rand;
	public GameObject rocket_launcher_obj;

	/// <summary>
	/// Reference resolution. The Rect fields are in these units and are stretched to the real
	/// screen by the GUI.matrix set in OnGUI.
	/// </summary>
	private float native_width = 1280;
	private float native_height = 800;

	public AudioClip[] ref_sounds;

	private int total_air_strikes;
	private int total_shields;
	private int total_medic_packs;

	private GameObject gui_buttons;
	private store_item_controller store_controller;

	/// <summary>
	/// Health above 100 reported by health_changes; drawn only while it is positive.
	/// </summary>
	private int shield_value;

	private store store_script;

	/// <summary>
	/// Saved-missile count already handed to the launcher; refresh_values sends only the rise above
	/// it.
	/// </summary>
	private int last_saved_missile_count;

	/// <summary>
	/// Indexed by store_random_help_index together with failure_store_help, so that style array
	/// must not have more entries than this one.
	/// </summary>
	private string[] failure_string = new string[]{"Losing health too soon?\nGet a med kit and last longer!",
		"Out of major firepower?\nVisit the armory to get blasting\n at it again!",
		"Protect yourself from bullets\n with this Kevlar coated armor",
		"Feeling overwhelmed?\nOrder in the airforce to \n eliminate the resistance"
	};

	private int store_random_help_index;
	public GoogleAnalyticsV3 ana_script;

	private GameObject ads_obj;
	public int total_level_rockets;

	/// <summary>
	/// Indexes rewards_bg; the value 1 swaps the OK button for a go-to-store button.
	/// </summary>
	private int reward_selected;
	private bool is_show_reward;
	private bool flag_once;

	public GUISkin skin;
	public GUIStyle pause_btn;
	public Rect pause_btnR;
	public Texture2D pause_bg;
	public Rect pause_bgR;
	public GUIStyle home_btn;
	public Rect home_btnR;
	public GUIStyle restart_btn;
	public Rect restart_btnR;
	public GUIStyle resume_btn;
	public Rect resume_btnR;
	public Texture2D pause_text;
	public Rect pause_textR;
	public Texture2D game_won_bg;
	public Rect game_won_bgR;
	public Texture2D game_lost_bg;
	public Rect game_lost_bgR;
	public Rect[] win_label_R;
	public GUIStyle next_btn;
	public Rect[] final_buttonsR;
	public Texture2D ingame_tray;
	public Rect ingame_trayR;
	public Rect health_labelR;
	public Rect missile_labelR;
	public Texture2D crosshair;
	public Texture2D red_crosshair_tex;
	public Rect crosshairR;
	public GUIStyle air_strike_btn;
	public Rect air_strike_btnR;
	public Rect air_strike_labelR;
	public Texture2D shield_texture;
	public Rect shield_textureR;
	public Rect shield_labelR;
	public GUIStyle medic_pack_btn;
	public Rect medic_pack_btnR;
	public Rect medic_pack_lebelR;
	public GUIStyle[] failure_store_help;
	public Rect failure_store_helpR;
	public Rect failure_restart_btnR;
	public Rect failure_home_btnR;
	public Rect failure_text_labelR;
	public Texture2D game_end_trans_bg;
	public Texture2D gift_bg;
	public Rect gift_bgR;
	public GUIStyle video_btn;
	public Rect video_btnR;
	public GUIStyle close_btn;
	public Rect close_btnR;
	private bool is_gift;
	private bool cong_screen;
	public Texture2D congradulation_bg;
	public Rect congradulation_bgR;
	public GUIStyle back_btn;
	public Rect back_btnR;
	public Texture2D transparent_black;
	public Texture2D[] rewards_bg;
	public Rect rewards_bgR;
	public GUIStyle ok_btn;
	public Rect ok_btnR;
	public Rect rewards_close_btnR;
	public GUIStyle go_to_store_btn;
	public Rect go_to_store_btnR;
	private bool mara_variable;
	public GameObject fakeTank;

	/// <summary>
	/// Runs before any Start, so the HUD opens in play mode with full health.
	/// </summary>
	void Awake()
	{
		canshowPanel = false;
		Mode = 0;
		player_health = 100;
	}

	// Use this for initialization
	void Start () {
		// The store component must be on the same GameObject, since OnGUI reads it every frame
		// without a null check.
		store_script = gameObject.GetComponent<store> ();

		level_no = GameManager.level_no;

		total_level_rockets = enemy_spawner.max_rockets;

		// Needs an object tagged air_strike_controller in the scene, or this line throws.
		store_controller = GameObject.FindGameObjectWithTag ("air_strike_controller").GetComponent<store_item_controller> ();
		failure_rand = Random.Range (0, failure_store_help.Length);
		last_saved_missile_count = PlayerPrefs.GetInt ("saved_missiles", 0);


		can_fire = false;

		// Picks the tip shown on the lost panel, in the range 0 to failure_store_help.Length - 1.
		store_random_help_index = Random.Range (0, failure_store_help.Length);
	
		gui_buttons = GameObject.FindGameObjectWithTag ("gui_buttons");


		// The ads object is optional; the three ad helpers do nothing when it is absent.
		if (GameObject.FindGameObjectWithTag ("ads_obj") != null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}

		if (ana_script != null) {
			ana_script.LogScreen("GamePlay started");
		}
		
		red_cross_hair = false;
		// Set in raw screen pixels, because OnGUI draws the crosshair before the scaling matrix is
		// applied.
		crosshairR = new Rect(Screen.width/2-20,Screen.height/2-15,50,50);

		HZIncentivizedAd.fetch(string.Empty);

		// Creates the watched-video counter that the congratulations screen increments.
		if (!PlayerPrefs.HasKey ("video_watched")) {
			PlayerPrefs.SetInt ("video_watched",0);
		}

		// Keeps the device screen on during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Unity calls this for every GUI event. While the store is open it returns at once, so the
	/// store is drawn alone.
	/// </summary>
	void OnGUI()
	{

		if (store_script.is_store_selected) {
			return;
		}

		if (should_show_crosshair) {
			if(!red_cross_hair)
				GUI.DrawTexture (crosshairR, crosshair);
			else if(red_cross_hair)
				GUI.DrawTexture (crosshairR, red_crosshair_tex);
		
		}

		// For example, a 1920x1200 screen gives 1.5 on both axes, so a rect at x=640 in 1280-wide
		// units is drawn at x=960.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));

		switch (Mode)
		{
		case 0:

			// Pausing hides the overlay buttons, freezes scaled time by setting timeScale to 0,
			// and asks the ads object for an ad.
			if(GUI.Button(pause_btnR,"",pause_btn))
			{
				if(gui_buttons!=null)
				{
					gui_buttons.SetActive(false);
				}
				
				Time.timeScale = 0;
				Mode =1;
				show_heyzzapp();
				print("press pause");
			}

			GUI.DrawTexture(ingame_trayR,ingame_tray);

			GUI.Label(health_labelR,player_health.ToString(),skin.customStyles[4]);
			GUI.Label(missile_labelR,rocket_remaining.ToString(),skin.customStyles[4]);

			// With no air strikes left the button opens the store instead, passing the current
			// counts so the store can show them.
			if(GUI.Button(air_strike_btnR,"",air_strike_btn))
			{
				if(total_air_strikes > 0)
				{
					store_controller.bombard_enemies();
				}
				else
				{
					store_script.set_count_ingame(total_medic_packs,rocket_remaining,total_air_strikes);
					store_script.is_store_selected =true;
				}
			}
			GUI.Label(air_strike_labelR,total_air_strikes.ToString(),skin.customStyles[6]);

			if(shield_value> 0)
			{
				GUI.DrawTexture(shield_textureR,shield_texture);
				GUI.Label(shield_labelR,shield_value.ToString(),skin.customStyles[4]);
			}

			// Works the same way as the air strike button: it uses a kit if one is left and
			// otherwise opens the store.
			if(GUI.Button(medic_pack_btnR,"",medic_pack_btn))
			{
				if(total_medic_packs> 0)
				{
					store_controller.use_medic_kit();
				}
				else
				{
					store_script.set_count_ingame(total_medic_packs,rocket_remaining,total_air_strikes);
					store_script.is_store_selected =true;
				}
			}		
			GUI.Label(medic_pack_lebelR,total_medic_packs.ToString(),skin.customStyles[6]);

			break;
		case 1:

			GUI.DrawTexture(pause_bgR, pause_bg);

			if(GUI.Button(resume_btnR,"",resume_btn))
			{
				Time.timeScale = 1;
				Mode =0;

				if(gui_buttons!=null)
				{
					gui_buttons.SetActive(true);
				}
			}

			// Restart reloads the current scene, which resets all of this component's fields.
			if(GUI.Button(restart_btnR,"",restart_btn))
			{
				show_ads_admob();
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
			}


			if(GUI.Button(home_btnR,"",home_btn))
			{
				show_ads_admob();
				Time.timeScale = 1;
				Application.LoadLevel("main_menu");
			}	

			break;
		// Overlays take priority in the order gift, congratulations, reward; the win or loss panel
		// is drawn only after all three flags are cleared.
		case 2:
		{
			if(is_gift)
			{
				GUI.DrawTexture(new Rect(0,0,native_width,native_height),game_end_trans_bg);
				GUI.DrawTexture(gift_bgR,gift_bg);
				
				GUI.Label(gift_bgR, "To Get 25 free Coins! Watch This Video", skin.customStyles[16]);
				
				if(GUI.Button(video_btnR,"",video_btn))
				{
				}
				
				if(GUI.Button(close_btnR,"",close_btn))
				{
					is_gift = false;
				}
			}
			else if(cong_screen)
			{
				GUI.DrawTexture(new Rect(0,0,native_width,native_height),transparent_black);
				
				GUI.DrawTexture(congradulation_bgR,congradulation_bg);
				
				if(GUI.Button(back_btnR,"",back_btn))
				{
					if(ana_script != null)
					{

						// Increments the stored watched-video count and logs it as the event
						// value.
						int count = PlayerPrefs.GetInt("video_watched");
						count = count +1;
						PlayerPrefs.SetInt("video_watched",count);

						ana_script.LogEvent(new EventHitBuilder()
						                    .SetEventCategory("Reward_Video_Status:")
						                    .SetEventAction("Complete :")
						                    .SetEventValue(count)
						                    ); //send event
					}
					
					cong_screen = false;
				}
				GUI.Label(congradulation_bgR, "Congradulations! You have won 25 Coins", skin.customStyles[17]);
				
			}
			else if(is_show_reward)
			{
				GUI.DrawTexture(new Rect(0,0,native_width,native_height),game_end_trans_bg);
				GUI.DrawTexture(rewards_bgR,rewards_bg[reward_selected]);
				
				
				// Reward step 1 grants armour, so its screen offers the store instead of an OK
				// button.
				if(reward_selected !=1)
				{
					if(GUI.Button(ok_btnR,"",ok_btn))
					{
						is_show_reward =false;
					}
				}
				else
				{
					if(GUI.Button(go_to_store_btnR,"",go_to_store_btn))
					{
						store_script.is_store_selected =true;
						is_show_reward =false;
					}
				}
				
				if(GUI.Button(rewards_close_btnR,"",close_btn))
				{
					is_show_reward =false;
				}
	
			}
			else{
				if(game_status){
					if(canshowPanel){
						GUI.DrawTexture(new Rect(0,0,native_width,native_height),game_end_trans_bg);
						GUI.DrawTexture(game_won_bgR,game_won_bg);


						// Each row shows a count and its coin value using the multipliers in
						// calculate_scores. For example, 4 soldiers, 1 humvee and 2 helicopters
						// show 8, 5 and 20, and 33 in total.
						GUI.Label(win_label_R[0],soldier_killed.ToString(),skin.customStyles[4]); 
						GUI.Label(win_label_R[0],(soldier_killed*2).ToString(),skin.customStyles[5]); 
						GUI.Label(win_label_R[1],humvee_destroyed.ToString(),skin.customStyles[4]); 
						GUI.Label(win_label_R[1],( humvee_destroyed*5).ToString(),skin.customStyles[5]); 

						GUI.Label(win_label_R[2],heli_destroyed.ToString(),skin.customStyles[4]); 
						GUI.Label(win_label_R[2],(heli_destroyed* 10).ToString(),skin.customStyles[5]); 
						GUI.Label(win_label_R[3], total_coins.ToString(),skin.customStyles[4]); 

						if(GUI.Button(final_buttonsR[0],"",home_btn))
						{
							show_ads_admob();
							Time.timeScale = 1;
							Application.LoadLevel("main_menu");
						}	
						if(GUI.Button(final_buttonsR[1],"",restart_btn))
						{
							show_heyzzapp();
							Time.timeScale = 1;
							Application.LoadLevel(Application.loadedLevel);
						

						}	
						// Next raises the static GameManager.level_no and reloads the same scene,
						// which then reads the new level number in Start.
						if(GUI.Button(final_buttonsR[2],"",next_btn))
						{
							show_ads_Unity();
							Time.timeScale = 1;
							level_no = level_no +1;
							GameManager.level_no = level_no;
							Debug.Log(level_no);
							Application.LoadLevel(Application.loadedLevel);
						}
					}
				}
				else{if(canshowPanel){
						GUI.DrawTexture(new Rect(0,0,native_width,native_height),game_end_trans_bg);
						GUI.DrawTexture(game_lost_bgR,game_lost_bg);
						// The tip button opens the store straight from the lost panel.
						if(GUI.Button(failure_store_helpR,"",failure_store_help[store_random_help_index])){

							store_script.is_store_selected = true;

						}
						GUI.Label(failure_text_labelR,failure_string[store_random_help_index],skin.customStyles[13]);
					if(GUI.Button(failure_home_btnR,"",home_btn))
					{
						show_ads_Unity();
						Time.timeScale = 1;
						Application.LoadLevel("main_menu");
						
					}	
					if(GUI.Button(failure_restart_btnR,"",restart_btn))
					{
						show_ads_admob();
						Time.timeScale = 1;
						Application.LoadLevel(Application.loadedLevel);
						
					}	
					
					}
				}
			}
			break;
		}
		}
	}
	/// <summary>
	/// Called by name through Invoke after the loss sound has played; reveals the panel and plays
	/// the third clip in ref_sounds.
	/// </summary>
	void gamelostSound(){
		canshowPanel = true;
		Camera.main.GetComponent<AudioSource>().PlayOneShot(ref_sounds[2]);
	}
	void gamewonSound(){
		canshowPanel = true;

	}

	/// <summary>
	/// Only the first call has any effect. Status true means the player won.
	/// </summary>
	public void game_is_ended(bool status)
	{
		if (!is_game_ended) {

			is_game_ended=true;
			game_status = status;
			// Must come after game_status is set, because calculate_scores reads it to decide
			// whether to pay out coins and unlock a level.
			calculate_scores();
			check_for_rockets();
			Mode =2;

			if (gui_buttons != null) {
				gui_buttons.SetActive (false);
			}

			if(store_script != null)
			{
				store_script.make_game_play_false();
			}

			if (ana_script != null) {
				ana_script.LogEvent(new EventHitBuilder()
				                    .SetEventCategory("StageStatus")
				                    .SetEventAction("  " +game_status)
				                    .SetEventValue(level_no)
				                    ); //send event
			}

			 
			
			if (status == true) {
				
				// On a win the fake tank is shown, the win clip plays, mouse look and music stop,
				// and the panel follows after 7 seconds.
				fakeTank.SetActive(true);
				Camera.main.GetComponent<AudioSource>().PlayOneShot(ref_sounds[0]);
				ref_mouseLook.enabled = false;
				ref_ingameMusic.enabled = false;
				Invoke("gamewonSound",7);

				// reward_value is a step counter, and each step pays out only on one level: step 0
				// on level 3 (1000 coins), 1 on level 5 (armour), 2 on level 7 (armour removed,
				// one air strike added), 3 on level 8 (three medic packs). For example, at step 0
				// a win on level 4 grants nothing, and a later win on level 3 grants the coins and
				// stores step 1.
				int reward_val = PlayerPrefs.GetInt("reward_value",0);
				//reward value for level completion
				if(reward_val ==0 && level_no==3)
				{
					int rvalue = PlayerPrefs.GetInt("total_coins");
					rvalue = rvalue+1000;
					PlayerPrefs.SetInt("total_coins",rvalue);
					//refresh the store count
					store_script.get_count_of_items();
				}else
				if(reward_val ==1 && level_no==5)
				{
					PlayerPrefs.SetInt("shield_1",1);
					PlayerPrefs.SetInt("armour_selected",1);
					store_script.get_count_of_items();
				}else
				if(reward_val ==2 && level_no==7)
				{
					PlayerPrefs.SetInt("shield_1",0);
					PlayerPrefs.SetInt("armour_selected",0);

					int val = PlayerPrefs.GetInt("air_strike_count");
					val = val+1;
					PlayerPrefs.SetInt("air_strike_count",val);
					//refresh the store count
					store_script.get_count_of_items();
				}else
				if(reward_val ==3 && level_no==8)
				{
					int val = PlayerPrefs.GetInt("medic_pack_count");
					val = val+3;
					PlayerPrefs.SetInt("medic_pack_count",val);
					//refresh the store count
					store_script.get_count_of_items();
				}else
				{
					reward_val = -1;
				}

				// A granted reward is shown, and the next win looks for the next step.
				if(reward_val >= 0)
				{
					reward_selected = reward_val;
					is_show_reward = true;
					PlayerPrefs.SetInt("reward_value",reward_val+1);
				}

				// Any win ends the losing streak counted below.
				PlayerPrefs.SetInt("consecutive_fail",0);

			} else{
				ref_ingameMusic.enabled = false;
				Camera.main.GetComponent<AudioSource>().PlayOneShot(ref_sounds[1]);
				Invoke("gamelostSound",2.6f);
				ref_gunAnim.enabled = true;
				ref_mouseLook.enabled = false;


				// Losses count toward a streak only in levels 10 to 15. The third loss in a row
				// resets the streak, removes armour and adds three saved missiles; a loss outside
				// that range resets the streak.
				if(level_no >=10 && level_no <= 15)
				{
					int consecutive_value = PlayerPrefs.GetInt("consecutive_fail",0);
					consecutive_value = consecutive_value +1;

					PlayerPrefs.SetInt("consecutive_fail",consecutive_value);

					if(consecutive_value >=3 )
					{
						PlayerPrefs.SetInt("consecutive_fail",0);
						
						PlayerPrefs.SetInt("shield_1",0);
						PlayerPrefs.SetInt("armour_selected",0);
						
						//give free rockets
						int cval = PlayerPrefs.GetInt("saved_missiles");
						cval = cval+3;
						PlayerPrefs.SetInt("saved_missiles",cval);
						//refresh the store count
						store_script.get_count_of_items();
						PlayerPrefs.SetInt("consecutive_fail",0);
					}
				}
				else{
					PlayerPrefs.SetInt("consecutive_fail",0);
				}
			}

		
		}
	}

	/// <summary>
	/// Reads the static kill counters and prices them at 2, 5 and 10 coins. On a win it adds the
	/// coins to the stored total and unlocks one level when this level is at or beyond the unlocked
	/// count. For example, with 3 unlocked, winning level 3 stores 4, while replaying level 2
	/// leaves it at 3.
	/// </summary>
	public void calculate_scores()
	{
		//calculating scores
		soldier_killed = GameManager.soldier_killed;
		humvee_destroyed = GameManager.humvee_destroyed;
		heli_destroyed = GameManager.heli_destroyed;;
		
		total_coins = (soldier_killed *2) +(humvee_destroyed *5)+(heli_destroyed*10);

		if(game_status)
		{
			int temp_val = PlayerPrefs.GetInt("total_coins");
			temp_val = temp_val + total_coins;
			PlayerPrefs.SetInt("total_coins",temp_val);

			//unlock level

			int levels_unlocked = PlayerPrefs.GetInt("levels_unlocked");

			if(level_no >= levels_unlocked)
			{
				levels_unlocked =levels_unlocked +1;

				PlayerPrefs.SetInt("levels_unlocked",levels_unlocked);
			}
		}


	}

	/// <summary>
	/// Negative damage works as a shield. For example, -20 gives 120, which is stored as 100 health
	/// and 20 shield; 130 gives -30, which is clamped to 0.
	/// </summary>
	public void health_changes(int overall_damage)
	{
		player_health = 100 - overall_damage;

		shield_value = 0;

		if(player_health > 100)
		{
			shield_value = (player_health - 100);
			player_health = 100;
		}

		if(player_health < 0)
		{
			player_health = 0;
		}
	
	}

	/// <summary>
	/// Stores the smaller of the rockets left and the count already saved. For example, with 5
	/// saved, 3 remaining stores 3, and 8 remaining leaves 5.
	/// </summary>
	public void check_for_rockets()
	{
		int saved_missiles = PlayerPrefs.GetInt("saved_missiles",0);

		if(rocket_remaining > saved_missiles)
		{
			PlayerPrefs.SetInt("saved_missiles",saved_missiles);
		}
		else{
			PlayerPrefs.SetInt("saved_missiles",rocket_remaining);
		}
	}

	/// <summary>
	/// Called from outside to update the HUD counts that the air strike and medic pack buttons
	/// check.
	/// </summary>
	public void set_items_gui_values(int air_strike_value,int medic_pack_value,int shield_count_value)
	{
		total_air_strikes = air_strike_value;
		total_medic_packs = medic_pack_value;
		total_shields = shield_count_value;
	}

	//use this function to start game

	public void start_play()
	{
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Used after store changes: it recalculates the controller's values, then sends the launcher
	/// only the missiles added since the last baseline.
	/// </summary>
	public void refresh_values()
	{
		store_controller.calculate_variable_values();

		int count = PlayerPrefs.GetInt("saved_missiles",0);
		
		if(count > last_saved_missile_count && rocket_launcher_obj !=null)
		{
			// Only the rockets added since the last refresh are sent. For example, 2 saved at start
			// and 5 now sends 3.
			int bonus_count = count-last_saved_missile_count;
			last_saved_missile_count = count;

			print(bonus_count);

			rocket_launcher_obj.SendMessage("increase_rockets",bonus_count);
		}
	}

	/// <summary>
	/// Must be started with StartCoroutine. WaitForSeconds runs on scaled time, so the delay does
	/// not progress while the game is paused.
	/// </summary>
	public IEnumerator permit_to_fire()
	{
		yield return new WaitForSeconds(0.3f);

		can_fire = true;
	}

	/// <summary>
	/// Each of the three ad helpers forwards a method name to the ads object by SendMessage, and
	/// does nothing when that object was not found in Start.
	/// </summary>
	public void show_heyzzapp()
	{
		if(ads_obj!=null)
		{
			print("showwwwwwwwwwwwwwww");
			ads_obj.SendMessage("showHeyzapp");

		}
	}	
		
	public void show_ads_admob()
	{
		if(ads_obj!=null)
		{
			ads_obj.SendMessage("ShowInterstitial");
			
		}
	}

	public void show_ads_Unity(){
		if(ads_obj!=null)
		{
			ads_obj.SendMessage("ShowUnity");
			
		}

	}
}
