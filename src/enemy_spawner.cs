using UnityEngine;

/// <summary>
/// Spawns the level's enemies. max_rockets is the number of rockets the level allows.
/// </summary>
public class enemy_spawner : MonoBehaviour {

	public static int max_rockets;
}
