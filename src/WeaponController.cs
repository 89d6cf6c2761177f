/*
 * Manages the player's weapons: one weapon model is shown at a time, the current entry of
 * WeaponLists fires through its WeaponLauncher, and the change button or the G key toggles between
 * weapons 0 and 1. Start finds the fire and change buttons by name and the in-game GUI by tag.
 * Update then uses them for touch hit tests, the button texture and the crosshair flags. While
 * weapon 1 is active, a ray from the screen centre turns the crosshair red when it points at an
 * object tagged as an enemy.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour {

	/// <summary>
	/// Visible models, indexed like WeaponLists; only the entry at CurrentWeapon is left active.
	/// </summary>
	public GameObject[] weapon_models;

	public GameObject[] WeaponLists;

	[HideInInspector]
	public int CurrentWeapon;
    
    private GUITexture fire_btn;
    private GUITexture change_weapon;
    
    private InGameGUI gui_script;
    
    private bool delay_in_start;

	[HideInInspector]
	public bool play_anim;
	
	public Texture2D[] change_btn_texs;
	
	private float screen_width_mid;
	private float screen_height_mid;
	
	private Vector3 raycasting_screen_vector;

	void Start () {
		
		fire_btn = GameObject.Find("fire_btn").GetComponent<GUITexture>();
        change_weapon = GameObject.Find("weapon_change").GetComponent<GUITexture>();

		CurrentWeapon = 1; // initial weapon index

		foreach(GameObject go in weapon_models) {
			if(go == weapon_models[CurrentWeapon]){
				weapon_models[CurrentWeapon].SetActive(true);
			 } else {
			 	go.SetActive(false);
			 }
		}

        if (change_btn_texs[CurrentWeapon] != null) {
            change_weapon.texture = change_btn_texs[CurrentWeapon];
        }

		play_anim = false;

        if (GameObject.FindGameObjectWithTag("ingamegui") != null) {
            gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
        }
		
        if (CurrentWeapon == 1 && gui_script != null) {
            gui_script.should_show_crosshair = true;
        }
        
        this.delay_in_start = true;
        
        // Screen.width / 2 is integer division done before the float assignment, so a screen 1281
        // pixels wide gives 640.
        screen_width_mid = Screen.width / 2;
        screen_height_mid = Screen.height / 2;
        raycasting_screen_vector = new Vector3(screen_width_mid, screen_height_mid, 0);
	}

	void Update () {
        
        // ray casting
        // automatic cursor change
        if (this.CurrentWeapon == 1) {
            
            RaycastHit hitPoint;
            
            Ray myRay = Camera.main.ScreenPointToRay(raycasting_screen_vector);
            
            // Only hits within 1500 units count; a miss also clears the red flag so it does not
            // stay set after the target leaves the centre.
            if (Physics.Raycast(myRay.origin, myRay.direction * 1000, out hitPoint, 1500.0f)) {
                if (hitPoint.collider.CompareTag("Enemy") || hitPoint.collider.CompareTag("enemy_soldier")) {
                    gui_script.red_cross_hair = true;
                } else {
                    gui_script.red_cross_hair = false;
                }
                
            } else {
                gui_script.red_cross_hair = false;
            }
        }
    
    // play_anim blocks touch firing and switching, but not the keyboard path below.
    if (Input.touchCount > 0 && !play_anim) {
        foreach (Touch touch in Input.touches) {
            // fire_btn
            if (fire_btn.HitTest (touch.position)) {
                LaunchWeapon();
            }
            
            
            // weapon_btn
            if (change_weapon.HitTest(touch.position) && touch.phase == TouchPhase.Began) 
            {
                weapon_models[CurrentWeapon].SetActive(false);
                CurrentWeapon++;
                
                if (CurrentWeapon >= 2) {
                    CurrentWeapon = 0;
                }
                
                weapon_models[CurrentWeapon].SetActive(true);
                
                if (change_btn_texs[CurrentWeapon] != null) {
                    change_weapon.texture = change_btn_texs[CurrentWeapon];
                }
                
                if (CurrentWeapon == 1 && gui_script != null) {
                    gui_script.should_show_crosshair = true;
                } else if (CurrentWeapon == 0 && gui_script != null) {
                    gui_script.should_show_crosshair = false;
                }
            }
        }

	}
        // KEYBOARD
        if (Input.GetKey(KeyCode.F)) {
            LaunchWeapon();
        }

        if (Input.GetKeyDown(KeyCode.G)) {
            weapon_models[CurrentWeapon].SetActive(false);
            CurrentWeapon++;
            
            if (CurrentWeapon >= 2) {
                CurrentWeapon = 0;
            }
            
            weapon_models[CurrentWeapon].SetActive(true);
            
            if (change_btn_texs[CurrentWeapon] != null) {
                change_weapon.texture = change_btn_texs[CurrentWeapon];
            }
            
            
            if (CurrentWeapon == 1 && gui_script != null) {
                gui_script.should_show_crosshair = true;
            } else if (CurrentWeapon == 0 && gui_script != null) {
                gui_script.should_show_crosshair = false;
            }
        }
	}

	/// <summary>
	/// The index becomes CurrentWeapon even when it is out of range, and in that case nothing is
	/// shot.
	/// </summary>
	public void LaunchWeapon(int index) {
        
		CurrentWeapon = index;

		if (CurrentWeapon < WeaponLists.Length && WeaponLists[index] != null) {
			WeaponLists[index].gameObject.GetComponent<WeaponLauncher>().Shoot();
		}
	}
    
	public void LaunchWeapon() {

		if (CurrentWeapon < WeaponLists.Length && WeaponLists[CurrentWeapon] != null) {
			WeaponLists[CurrentWeapon].gameObject.GetComponent<WeaponLauncher>().Shoot();
		}
	}
    
    /// <summary>
    /// Clears the flag that Start sets to true.
    /// </summary>
    public void finish_delay() {
        delay_in_start = false;
    }
    

}
