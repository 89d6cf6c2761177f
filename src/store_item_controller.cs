using UnityEngine;

/// <summary>
/// Uses the air strike and medic pack items and hands the saved item counts to the in-game tray.
/// </summary>
public class store_item_controller : MonoBehaviour {

	private InGameGUI gui_script;

	void Start () {
		gui_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();
		calculate_variable_values ();
	}

	public void calculate_variable_values()
	{
		gui_script.set_items_gui_values (PlayerPrefs.GetInt ("air_strike_count"), PlayerPrefs.GetInt ("medic_pack_count"), PlayerPrefs.GetInt ("shield_1"));
	}

	// One air strike takes out every enemy in the level.
	public void bombard_enemies()
	{
		PlayerPrefs.SetInt ("air_strike_count", PlayerPrefs.GetInt ("air_strike_count") - 1);

		foreach (string tag in new string[]{"Enemy", "enemy_soldier"}) {
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag (tag)) {
				enemy.SetActive (false);
			}
		}
		calculate_variable_values ();
	}

	public void use_medic_kit()
	{
		PlayerPrefs.SetInt ("medic_pack_count", PlayerPrefs.GetInt ("medic_pack_count") - 1);
		gui_script.health_changes (0);
		calculate_variable_values ();
	}
}
