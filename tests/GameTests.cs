/*
 * Drives the game through the example's text commands and checks what the last frame drew, what
 * PlayerPrefs hold and what the scripts' fields hold. play resets the static state that one game
 * leaves behind (captured output, PlayerPrefs, time scale, kill counts), starts a level and runs
 * commands, while run goes on in the same game and returns only what its own commands printed.
 * screen and yaw pick values out of that printed text, and the gui and weapons properties look the
 * scripts up again each time they are read.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	static StringWriter output;

	// Starts a level with fresh PlayerPrefs, as the example does, and runs the commands.
	static string play (int level, params string[] commands)
	{
		output = new StringWriter ();
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		// Pausing sets the static time scale to 0, so each game is started at 1; the kill counts
		// are static too and would carry into the next game.
		Time.timeScale = 1;
		GameManager.soldier_killed = GameManager.humvee_destroyed = GameManager.heli_destroyed = 0;
		Level.start (level);
		return run (commands);
	}

	// Runs more commands in the same game; returns what they printed.
	static string run (params string[] commands)
	{
		// Clearing first makes the result hold only this batch's output, not the start's or an
		// earlier batch's.
		output.GetStringBuilder ().Clear ();
		foreach (var command in commands) {
			Level.run (command);
		}
		return output.ToString ();
	}

	/// <summary>
	/// Takes the last "screen: " line, drops those 8 characters and trims the trailing carriage
	/// return that Windows line ends leave after splitting on '\n'; "screen: crosshair,
	/// pause_btn\r" gives "crosshair, pause_btn".
	/// </summary>
	static string screen (string printed) => printed.Split ('\n').Last (l => l.StartsWith ("screen: ")).Substring (8).TrimEnd ();

	/// <summary>
	/// Each touch lasts one frame. At y 150 the touch lies inside the buttons' 100 to 250 band, so
	/// x 1150 is on the fire button (1100 to 1250) and 975 on the weapon button (900 to 1050).
	/// </summary>
	static string[] drag (float x, float dx, int times) => Enumerable.Repeat ($"touch {x} 150 moved {dx} 0", times).ToArray ();

	/// <summary>
	/// of is "camera" or "HUD"; the look line prints "tank HUD yaw", which "HUD yaw" also matches.
	/// </summary>
	static double yaw (string printed, string of) => double.Parse (Regex.Match (printed, of + " yaw (\\S+)").Groups[1].Value);

	/// <summary>
	/// Looked up on each use because every restart rebuilds the scene, so a held reference would
	/// point at the old objects.
	/// </summary>
	static InGameGUI gui => GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();

	static WeaponController weapons => GameObject.FindGameObjectWithTag ("Player").GetComponent<WeaponController> ();

	[Fact]
	public void overlay_shows_the_tray_with_the_saved_items ()
	{
		var o = play (1, "pref saved_missiles 2", "pref air_strike_count 1", "pref medic_pack_count 3", "frame");
		Assert.Equal ("crosshair, pause_btn, ingame_tray, 100, 2, air_strike_btn, 1, medic_pack_btn, 3", screen (o));
	}

	[Fact]
	public void health_over_100_shows_as_shield_and_never_drops_below_0 ()
	{
		var o = play (1, "send ingamegui health_changes -20");
		// The health expected here is 120 after the first call, shown as 100 with a 20 shield; 130
		// more would take it to -10, shown as 0.
		Assert.Equal ("crosshair, pause_btn, ingame_tray, 100, 0, air_strike_btn, 0, shield_texture, 20, medic_pack_btn, 0", screen (o));
		o = run ("send ingamegui health_changes 130");
		Assert.Equal ("crosshair, pause_btn, ingame_tray, 0, 0, air_strike_btn, 0, medic_pack_btn, 0", screen (o));
	}

	[Fact]
	public void pause_stops_time_and_resume_restart_and_home_leave_it ()
	{
		var o = play (1, "frame", "tap pause_btn");
		Assert.Contains ("ad: heyzap", o);
		Assert.Equal ("crosshair, pause_bg, resume_btn, restart_btn, home_btn", screen (o));
		Assert.Equal (0, Time.timeScale);
		// The search finds only active objects, so null means the buttons' object was deactivated
		// by the pause.
		Assert.Null (GameObject.FindGameObjectWithTag ("gui_buttons"));

		o = run ("tap resume_btn");
		Assert.Equal (1, Time.timeScale);
		Assert.NotNull (GameObject.FindGameObjectWithTag ("gui_buttons"));
		Assert.StartsWith ("crosshair, pause_btn, ingame_tray", screen (o));

		o = run ("tap pause_btn", "tap restart_btn");
		Assert.Contains ("ad: interstitial", o);
		Assert.Contains ("level 1 loaded", o);
		Assert.Equal (1, Time.timeScale);

		o = run ("tap pause_btn", "tap home_btn");
		Assert.Contains ("main menu loaded", o);
	}

	[Fact]
	public void tray_buttons_use_an_item_or_open_the_store_with_the_play_counts ()
	{
		// The +40 leaves health at 60; the medic pack takes the count from 1 to 0 and the tray
		// shows 100 again.
		var o = play (1, "pref air_strike_count 1", "pref medic_pack_count 1", "pref total_coins 150", "send ingamegui health_changes 40", "tap medic_pack_btn");
		Assert.Equal ("crosshair, pause_btn, ingame_tray, 100, 0, air_strike_btn, 1, medic_pack_btn, 0", screen (o));

		run ("tap air_strike_btn");
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Enemy"));
		Assert.Empty (GameObject.FindGameObjectsWithTag ("enemy_soldier"));
		Assert.Equal (0, PlayerPrefs.GetInt ("air_strike_count"));

		// With no air strikes left the same button opens the store, which shows the 150 coins and
		// zero counts.
		o = run ("tap air_strike_btn");
		Assert.Equal ("store_bg, 150, 0, buy_medic_pack_btn, 0, buy_missile_btn, 0, buy_air_strike_btn, back_btn", screen (o));
	}

	[Fact]
	public void store_sells_for_coins_and_back_returns_to_play ()
	{
		var o = play (1, "pref total_coins 150", "tap air_strike_btn", "tap buy_air_strike_btn");
		// 150 coins minus the price of 100 leaves 50, and the air strike count goes from 0 to 1.
		Assert.Equal ("store_bg, 50, 0, buy_medic_pack_btn, 0, buy_missile_btn, 1, buy_air_strike_btn, back_btn", screen (o));

		// 0.3 seconds at 0.02 a frame is 15 frames, time for the coroutine started by back to
		// allow firing again.
		o = run ("tap back_btn", "wait 0.3");
		Assert.Equal ("crosshair, pause_btn, ingame_tray, 100, 0, air_strike_btn, 1, medic_pack_btn, 0", screen (o));
		Assert.Equal (1, PlayerPrefs.GetInt ("air_strike_count"));
		Assert.Equal (50, PlayerPrefs.GetInt ("total_coins"));
		Assert.True (gui.can_fire);
	}

	[Fact]
	public void store_after_the_level_refuses_a_buy_without_coins_and_hands_nothing_back ()
	{
		// false ends the level as lost; 2.6 seconds is 130 frames, after which the loss panel
		// draws one of the four help buttons, picked at random, so the regex reads which one.
		var o = play (1, "pref total_coins 40", "pref saved_missiles 1", "send ingamegui game_is_ended false", "wait 2.6");
		o = run ("tap " + Regex.Match (o, "failure_store_help\\d").Value, "tap buy_missile_btn", "tap buy_medic_pack_btn");
		// 40 coins minus 25 for a missile leaves 15, too few for a medic pack at 50, and the
		// missile label reads 1 saved plus 1 bought.
		Assert.Equal ("store_bg, 15, 0, buy_medic_pack_btn, 2, buy_missile_btn, 0, buy_air_strike_btn, back_btn", screen (o));
		Assert.Equal (0, PlayerPrefs.GetInt ("medic_pack_count"));

		// The level has ended, so back hands nothing to the play: the rockets stay at 1 and firing
		// stays off.
		o = run ("tap back_btn", "wait 0.3");
		Assert.Contains ("game_lost_bg", screen (o));
		Assert.Equal (1, gui.rocket_remaining);
		Assert.False (gui.can_fire);
	}

	[Fact]
	public void win_pays_coins_and_shows_the_panel_after_7_seconds ()
	{
		// The panel expected below reads 3 soldiers for 6 coins, 2 humvees for 10 and 1 helicopter
		// for 10, 26 in all; the second send must not pay again, since the total stays 26.
		var o = play (25, "kills 3 2 1", "send ingamegui game_is_ended true", "send ingamegui game_is_ended true");
		Assert.Contains ("sound: ref_sounds0", o);
		Assert.Contains ("analytics event: StageStatus |  True| 25", o);
		Assert.NotNull (GameObject.Find ("fake_tank"));
		// 6.96 seconds is 348 frames; the panel is expected in the very next frame, at 7 seconds.
		Assert.DoesNotContain ("game_won_bg", run ("wait 6.96"));

		o = run ("frame");
		Assert.Equal ("crosshair, game_end_trans_bg, game_won_bg, 3, 6, 2, 10, 1, 10, 26, home_btn, restart_btn, next_btn", screen (o));
		Assert.Equal (26, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("levels_unlocked"));

		o = run ("tap next_btn");
		Assert.Contains ("ad: unity", o);
		Assert.Contains ("level 26 loaded", o);
	}

	[Fact]
	public void a_replayed_level_unlocks_nothing_and_a_loss_pays_nothing ()
	{
		// One soldier pays 2 coins, as in the win above; the unlocked count of 5 stays as it was.
		play (4, "pref levels_unlocked 5", "kills 1 0 0", "send ingamegui game_is_ended true");
		Assert.Equal (5, PlayerPrefs.GetInt ("levels_unlocked"));
		Assert.Equal (2, PlayerPrefs.GetInt ("total_coins"));

		play (6, "kills 1 1 1", "send ingamegui game_is_ended false");
		Assert.Equal (0, PlayerPrefs.GetInt ("levels_unlocked"));
		Assert.Equal (0, PlayerPrefs.GetInt ("total_coins"));
	}

	[Fact]
	public void level_3_reward_is_paid_and_shown_once ()
	{
		var o = play (3, "send ingamegui game_is_ended true");
		Assert.Equal ("crosshair, game_end_trans_bg, rewards_bg0, ok_btn, close_btn", screen (o));
		Assert.Equal ("crosshair", screen (run ("tap ok_btn")));
		Assert.Equal (1000, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("reward_value"));

		// Seven seconds bring up the panel with its restart button; reward_value is now 1, so a
		// second win gives no reward and no coins.
		o = run ("wait 7", "tap restart_btn", "send ingamegui game_is_ended true");
		Assert.DoesNotContain ("rewards_bg", o);
		Assert.Equal (1000, PlayerPrefs.GetInt ("total_coins"));
	}

	[Fact]
	public void level_5_reward_gives_the_armour_and_offers_the_store ()
	{
		// A reward_value of 1 stands as though the level 3 reward had already been taken.
		var o = play (5, "pref reward_value 1", "send ingamegui game_is_ended true");
		Assert.Equal ("crosshair, game_end_trans_bg, rewards_bg1, go_to_store_btn, close_btn", screen (o));
		Assert.Equal (1, PlayerPrefs.GetInt ("shield_1"));
		Assert.Equal (2, PlayerPrefs.GetInt ("reward_value"));
		Assert.StartsWith ("store_bg", screen (run ("tap go_to_store_btn")));
	}

	[Fact]
	public void loss_shows_the_panel_with_a_store_tip_after_2_6_seconds ()
	{
		var o = play (1, "send ingamegui game_is_ended false");
		Assert.Contains ("sound: ref_sounds1", o);
		Assert.True (GameObject.Find ("gun").GetComponent<TweenRotation> ().enabled);
		// 2.58 seconds is 129 frames; the panel is expected in the next frame, at 2.6 seconds.
		Assert.DoesNotContain ("game_lost_bg", run ("wait 2.58"));

		o = run ("frame");
		Assert.Contains ("sound: ref_sounds2", o);
		Assert.Matches ("^crosshair, game_end_trans_bg, game_lost_bg, failure_store_help\\d, [^,]+, home_btn, restart_btn$", screen (o));

		o = run ("tap home_btn");
		Assert.Contains ("ad: unity", o);
		Assert.Contains ("main menu loaded", o);
	}

	[Fact]
	public void third_loss_in_a_row_in_levels_10_to_15_gives_3_missiles ()
	{
		// One loss: end the level, wait for the panel, press restart.
		var lose = new[] { "send ingamegui game_is_ended false", "wait 2.6", "tap restart_btn" };
		play (12, lose);
		run (lose);
		Assert.Equal (2, PlayerPrefs.GetInt ("consecutive_fail"));
		run (lose);
		Assert.Equal (0, PlayerPrefs.GetInt ("consecutive_fail"));
		Assert.Equal (3, PlayerPrefs.GetInt ("saved_missiles"));

		// Level 9 lies outside the band, so a loss there resets the streak instead of adding to
		// it.
		play (9, "pref consecutive_fail 2", "send ingamegui game_is_ended false");
		Assert.Equal (0, PlayerPrefs.GetInt ("consecutive_fail"));
	}

	[Fact]
	public void missiles_start_saved_are_spent_bought_and_saved_at_the_end ()
	{
		// G selects the rocket launcher, and the touch lands on the fire button, taking the 2
		// saved missiles down to 1.
		var o = play (1, "pref saved_missiles 2", "pref total_coins 500", "key G", "touch 1150 150 began");
		Assert.Contains ("rocket_launcher fired", o);
		Assert.Contains ("ingame_tray, 100, 1,", screen (o));
		// The first F spends the last missile; the second finds none left and fires nothing.
		o = run ("key F", "key F");
		Assert.Single (Regex.Matches (o, "fired"));
		Assert.Contains ("ingame_tray, 100, 0,", screen (o));

		o = run ("tap air_strike_btn", "tap buy_missile_btn", "tap back_btn", "tap air_strike_btn", "tap back_btn");
		Assert.Contains ("ingame_tray, 100, 1,", screen (o));
		run ("send ingamegui game_is_ended false");
		Assert.Equal (1, PlayerPrefs.GetInt ("saved_missiles"));
	}

	[Fact]
	public void fire_button_f_key_and_launch_weapon_fire_the_weapon ()
	{
		var o = play (1, "pref saved_missiles 1", "key F", "touch 1150 150 began", "send Player LaunchWeapon 0", "send Player LaunchWeapon 5");
		Assert.Equal (new[] { "machine_gun fired", "machine_gun fired", "rocket_launcher fired" }, Regex.Matches (o, ".* fired").Select (m => m.Value));
		// The three lines expected above mean that weapon 5 fires nothing, yet the index is still
		// set.
		Assert.Equal (5, weapons.CurrentWeapon);
	}

	[Fact]
	public void weapon_button_and_g_switch_model_texture_and_crosshair ()
	{
		var o = play (1, "key G", "look");
		Assert.Contains ("weapon rocket_launcher_model, button change_btn_texs0", o);
		// Find skips inactive objects, so null shows that the other model was hidden.
		Assert.Null (GameObject.Find ("machine_gun_model"));
		Assert.StartsWith ("pause_btn", screen (o));

		// A moved touch on the weapon button must not switch; only the began one switches back to
		// the machine gun, otherwise the two would switch twice and land on the rockets again.
		o = run ("touch 975 150 moved", "touch 975 150 began", "look");
		Assert.Contains ("weapon machine_gun_model, button change_btn_texs1", o);
		Assert.StartsWith ("crosshair", screen (o));
	}

	[Fact]
	public void dragging_turns_the_camera_on_android_but_not_over_the_fire_button ()
	{
		// x 1150 is on the fire button, so the drag leaves the camera at yaw 0.
		var o = play (1, drag (1150, 50, 20).Append ("look").ToArray ());
		Assert.Equal (0, yaw (o, "camera"));

		Application.platform = RuntimePlatform.WindowsEditor;
		Assert.Equal (0, yaw (run (drag (400, 50, 20).Append ("look").ToArray ()), "camera"));

		Application.platform = RuntimePlatform.Android;
		// Even with no delta, 40 frames of touching carry the camera to about 270 degrees, facing
		// the Enemy at x -100: its direction (-1, 0, 0) gives atan2(-1, 0) = -90, plus 360.
		Assert.InRange (yaw (run (drag (400, 0, 40).Append ("look").ToArray ()), "camera"), 260, 290);
	}

	[Theory]
	[InlineData (1, 50, 340, 0)]
	[InlineData (15, -50, 220, 0)]
	[InlineData (25, -50, 10, 257.87)]
	[InlineData (35, 50, 258, 269.17)]
	public void level_band_sets_the_look_limits_and_the_hud_turn (int level, float dx, double camera, double hud)
	{
		// 150 one-frame drags make 3 seconds of turning, long enough to reach the band's limit.
		var o = play (level, drag (400, dx, 150).Append ("look").ToArray ());
		Assert.InRange (yaw (o, "camera"), camera - 0.5, camera + 0.5);
		Assert.Equal (hud, yaw (o, "HUD"));
	}

	[Fact]
	public void scroll_wheel_cycles_the_weapon_and_wraps_both_ways ()
	{
		// Starting on weapon 1 (the machine gun that F fires above), -1 gives 0, a second -1 wraps
		// to the last index 1, and +1 from 1 wraps back to 0.
		play (1, "scroll -1");
		Assert.Equal (0, weapons.CurrentWeapon);
		run ("scroll -1");
		Assert.Equal (1, weapons.CurrentWeapon);
		run ("scroll 1");
		Assert.Equal (0, weapons.CurrentWeapon);
	}

	[Fact]
	public void crosshair_turns_red_on_an_enemy_and_white_when_it_is_gone ()
	{
		// The drag turns the camera onto the Enemy's sphere of radius 20; the air strike then
		// deactivates it, and Raycast skips inactive objects.
		var o = play (1, drag (400, 0, 40).Prepend ("pref air_strike_count 1").ToArray ());
		Assert.StartsWith ("red_crosshair_tex", screen (o));
		Assert.StartsWith ("crosshair,", screen (run ("tap air_strike_btn", "frame")));
	}

	[Fact]
	public void start_logs_analytics_fetches_the_video_and_keeps_the_video_counter ()
	{
		var o = play (1, "frame");
		Assert.Contains ("analytics screen: GamePlay started", o);
		Assert.Contains ("ad: fetch incentivized video", o);
		// The key is expected to be written even at 0, while an existing value such as 3 must be
		// kept.
		Assert.True (PlayerPrefs.HasKey ("video_watched"));
		Assert.Equal (0, PlayerPrefs.GetInt ("video_watched"));

		play (1, "pref video_watched 3", "frame");
		Assert.Equal (3, PlayerPrefs.GetInt ("video_watched"));
	}
}
