using UnityEngine;

/// <summary>
/// Fires one of the tank's weapons. The rocket launcher (InGameGUI.rocket_launcher_obj) spends the
/// missiles counted in InGameGUI.rocket_remaining, which start from the saved ones.
/// </summary>
public class WeaponLauncher : MonoBehaviour {

	private InGameGUI gui_script;
	private bool is_rocket_launcher;

	void Start () {
		gui_script = GameObject.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI> ();
		is_rocket_launcher = gui_script.rocket_launcher_obj == gameObject;

		if (is_rocket_launcher) {
			gui_script.rocket_remaining = PlayerPrefs.GetInt ("saved_missiles", 0);
		}
	}

	public void Shoot()
	{
		if (is_rocket_launcher) {
			if (gui_script.rocket_remaining <= 0) {
				return;
			}
			gui_script.rocket_remaining--;
		}
		print (gameObject.name + " fired");
	}

	// InGameGUI.refresh_values sends the missiles bought in the store.
	public void increase_rockets(int count)
	{
		gui_script.rocket_remaining += count;
	}
}
