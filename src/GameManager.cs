using UnityEngine;

/// <summary>
/// Holds the level being played and the kills that the enemies count during it.
/// </summary>
public class GameManager : MonoBehaviour {

	public static int level_no = 1;
	public static int soldier_killed;
	public static int humvee_destroyed;
	public static int heli_destroyed;
}
