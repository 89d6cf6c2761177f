using UnityEngine;

/// <summary>
/// This draws the store over the level. Medic packs, missiles and air strikes are bought with
/// coins, and both the coins and the counts are written to PlayerPrefs at once.
/// </summary>
public class store : MonoBehaviour {

	[HideInInspector]
	public bool is_store_selected;

	private bool game_play = true;
	private InGameGUI gui_script;

	private int total_coins;
	private int medic_packs;
	private int missiles;
	private int air_strikes;

	private float native_width = 1280;
	private float native_height = 800;

	public int medic_pack_price = 50;
	public int missile_price = 25;
	public int air_strike_price = 100;

	public Texture2D store_bg;
	public Rect store_bgR;
	public GUIStyle count_style;
	public Rect coins_labelR;
	public Rect medic_pack_labelR;
	public GUIStyle buy_medic_pack_btn;
	public Rect buy_medic_pack_btnR;
	public Rect missile_labelR;
	public GUIStyle buy_missile_btn;
	public Rect buy_missile_btnR;
	public Rect air_strike_labelR;
	public GUIStyle buy_air_strike_btn;
	public Rect buy_air_strike_btnR;
	public GUIStyle back_btn;
	public Rect back_btnR;

	void Start () {
		gui_script = gameObject.GetComponent<InGameGUI> ();
		get_count_of_items ();
	}

	void OnGUI()
	{
		if (!is_store_selected) {
			return;
		}

		// Laid out for 1280x800, as the in-game overlay is.
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (Screen.width / native_width, Screen.height / native_height, 1));

		GUI.DrawTexture (store_bgR, store_bg);
		GUI.Label (coins_labelR, total_coins.ToString (), count_style);

		GUI.Label (medic_pack_labelR, medic_packs.ToString (), count_style);
		if (GUI.Button (buy_medic_pack_btnR, "", buy_medic_pack_btn)) {
			medic_packs += buy ("medic_pack_count", medic_pack_price);
		}

		GUI.Label (missile_labelR, missiles.ToString (), count_style);
		if (GUI.Button (buy_missile_btnR, "", buy_missile_btn)) {
			missiles += buy ("saved_missiles", missile_price);
		}

		GUI.Label (air_strike_labelR, air_strikes.ToString (), count_style);
		if (GUI.Button (buy_air_strike_btnR, "", buy_air_strike_btn)) {
			air_strikes += buy ("air_strike_count", air_strike_price);
		}

		if (GUI.Button (back_btnR, "", back_btn)) {
			is_store_selected = false;

			// After the level has ended there is no play to return to.
			if (game_play) {
				gui_script.refresh_values ();
				StartCoroutine (gui_script.permit_to_fire ());
			}
		}
	}

	// Takes the price from the coins and adds one to the count saved under key. Returns how many
	// were bought: 0 when the coins are too few.
	int buy(string key, int price)
	{
		if (total_coins < price) {
			return 0;
		}
		total_coins = total_coins - price;
		PlayerPrefs.SetInt ("total_coins", total_coins);
		PlayerPrefs.SetInt (key, PlayerPrefs.GetInt (key) + 1);
		return 1;
	}

	// The tray's counts, shown while the store is open during play.
	public void set_count_ingame(int medic_pack_value, int missile_value, int air_strike_value)
	{
		medic_packs = medic_pack_value;
		missiles = missile_value;
		air_strikes = air_strike_value;
	}

	public void get_count_of_items()
	{
		total_coins = PlayerPrefs.GetInt ("total_coins");
		medic_packs = PlayerPrefs.GetInt ("medic_pack_count");
		missiles = PlayerPrefs.GetInt ("saved_missiles");
		air_strikes = PlayerPrefs.GetInt ("air_strike_count");
	}

	public void make_game_play_false()
	{
		game_play = false;
	}
}
