/*
 * Sets this object's starting yaw from the level band and lets the mouse scroll wheel cycle the
 * WeaponController's current weapon index, wrapping at both ends of WeaponLists.
 */
using UnityEngine;

public class TankHUD : MonoBehaviour {

	private int currentWeapon;

	private WeaponController weaponManager;
    private int level_no;

	// Use this for initialization
	void Start () {

		weaponManager = (WeaponController)this.GetComponent (typeof(WeaponController));
        
        level_no = GameManager.level_no;
        
        // Levels up to 20 keep zero yaw; levels 21 to 30 and all later levels each get their own
        // fixed yaw.
        if (level_no <= 10) {
            this.transform.localRotation = Quaternion.Euler(0, 0, 0);
        } else if (level_no <= 20) {
            this.transform.localRotation = Quaternion.Euler(0, 0, 0);
        } else if (level_no <= 30) {
            this.transform.localRotation = Quaternion.Euler(0, 257.87f, 0);
        } else {
            print("mission 4");
            this.transform.localRotation = Quaternion.Euler(0, 269.17f, 0);
        }
        
        
             
	}
	
	// Update is called once per frame
	void Update () {

		if (!weaponManager) {
			return;
		}

		// Scrolling down steps back and wraps to the last entry: with three weapons, 0 becomes -1
		// and then 2.
		if (Input.GetAxis("Mouse ScrollWheel") < 0F) {
			weaponManager.CurrentWeapon--;

			if (weaponManager.CurrentWeapon < 0) {
				weaponManager.CurrentWeapon = weaponManager.WeaponLists.Length - 1;

			}
		}

		if (Input.GetAxis("Mouse ScrollWheel") > 0F) {
			weaponManager.CurrentWeapon++;

			if (weaponManager.CurrentWeapon >= weaponManager.WeaponLists.Length) {
				weaponManager.CurrentWeapon = 0;
			}
		}

		// Cached for OnGUI, which only compares it against the list length.
		currentWeapon = weaponManager.CurrentWeapon;

	}

	void OnGUI () {

		if (!weaponManager || currentWeapon > weaponManager.WeaponLists.Length) {
			return;
		}
	}
}
