/*
 * Turns touch drags on Android into a smoothed, slightly noisy camera rotation, kept inside yaw
 * and pitch limits chosen per level. Start sets the target angles and the level's limits from
 * GameManager.level_no. FixedUpdate copies those limits into the public minimum and maximum
 * fields, moves a target angle pair by each drag, eases the current angles toward it and slerps
 * the transform. Touches over the fire and weapon-change buttons are ignored, so pressing them
 * does not turn the view.
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
    public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;

    public float minimumX = -360F;
    public float maximumX = 360F;

    public float minimumY = -60F;
    public float maximumY = 60F;
	
	/// <summary>
	/// Drags move these target angles directly, and rotationX and rotationY follow them with
	/// easing, so these lead the visible rotation.
	/// </summary>
	public float rotationXtemp = 272f;
    public float rotationYtemp = -10f;

    float rotationY = 0F;
    float rotationX = 0F;

    public float noiseX = 0.1f;
    public float noiseY = 0.1f;

    float noisedeltaX = 0F;
    float noisedeltaY = 0F;

    private bool flag_ignore_limit;
    
    private InGameGUI gui_script;
    private float x_max_limit;
    private float x_min_limit;
    private float y_min_limit;
    private float y_max_limit;

    private Camera cam;

    public GUITexture fire_btn;
    public GUITexture weapon_change_btn;

    void Start ()
    {
        flag_ignore_limit = false;
        
        noisedeltaX = 0;
        noisedeltaY = 0;

        // Yaw starts at -90 for both target and current angle; levels 21 to 30 then move only the
        // target to 90, which the view eases toward once dragging starts.
        this.rotationXtemp = -90;
        this.rotationYtemp = 0;
        this.rotationX = -90;

        if (GameManager.level_no >= 21 && GameManager.level_no <= 30) {
        	this.rotationXtemp = 90;
        }
        
        // Levels up to 20 share one yaw window from -140 to -20, levels 21 to 30 use 10 to 150,
        // and any later level uses -230 to -102.
        if (GameManager.level_no <= 10) {
            x_min_limit = -140;
            x_max_limit = -20;
        } else if (GameManager.level_no <= 20) {
            x_min_limit = -140;
            x_max_limit = -20;
        } else if (GameManager.level_no <= 30) {
            x_min_limit = 10;
            x_max_limit = 150;
        } else {
            x_min_limit = -230;
            x_max_limit = -102;
        }
        
        y_min_limit = -30f;
        y_max_limit = 30f;
        
        this.sensitivityX = 0.4f;
        this.sensitivityY = 0.4f;
        
        gui_script = GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
    }
    
    void FixedUpdate () {
        flag_ignore_limit = true;
        
        // These are copied on every step, so any Inspector values for these four fields are
        // replaced by the level limits.
        minimumX = x_min_limit;
        maximumX = x_max_limit;
        
        minimumY = y_min_limit;
        maximumY = y_max_limit;
        
        if (Application.platform == RuntimePlatform.Android) {
        
            if (Input.touchCount > 0) {
                
                foreach (Touch touch in Input.touches) {
                        
                    if (touch.phase == TouchPhase.Moved && 
                                    !fire_btn.HitTest(touch.position) && 
                                    !weapon_change_btn.HitTest(touch.position)) {
                        
                        if (axes == RotationAxes.MouseXAndY) {
                            
                            // Random.Range with int arguments returns -10 to 9, and the division
                            // by 5 is integer division, giving -2 to 1 before the cos or sin and
                            // noise factor; the delta then moves a hundredth of the way toward
                            // that sample, which makes a slow wobble.
                            noisedeltaX += (Mathf.Cos(Time.time)*UnityEngine.Random.Range(-10,10)/5*noiseX - noisedeltaX)/100*Time.timeScale;
                            noisedeltaY += (Mathf.Sin(Time.time)*UnityEngine.Random.Range(-10,10)/5*noiseY - noisedeltaY)/100*Time.timeScale;

                            //new rotation temp
                            rotationXtemp += touch.deltaPosition.x * sensitivityX*1f + noisedeltaX;
                            rotationYtemp += touch.deltaPosition.y * sensitivityY*1f + noisedeltaY;
                            
                            // improved rotation
                            rotationX += (rotationXtemp - rotationX)/3*Time.timeScale;
                            rotationY += (rotationYtemp - rotationY)/3*Time.timeScale;
                            
                            rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
                            rotationX = Mathf.Clamp (rotationX, minimumX, maximumX);
                            
                            if (rotationX < -360) {
                               rotationX += 360;
                            }
                            if (rotationX > 360) {
                               rotationX -= 360;
                            }
                            
                            // Pitch is negated so an upward drag tilts the view up; inside
                            // FixedUpdate Time.deltaTime is the fixed step, so with 0.02 s the
                            // slerp covers 6% of the remaining angle each step.
                            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(-rotationY, rotationX, 0)),3*Time.deltaTime);

                        }
                        
                    }
                        
                    
                }

            }

            // The target is clamped after all touches so it cannot build up past the window, and a
            // long drag beyond a limit does not have to be undone before the view turns back.
            if (rotationXtemp < this.x_min_limit) {
                rotationXtemp = x_min_limit;
            } else if (rotationXtemp > this.x_max_limit) {
                rotationXtemp = x_max_limit;
            }
            
            if (rotationYtemp > this.y_max_limit) {
                rotationYtemp = y_max_limit;
            } else if (rotationYtemp < this.y_min_limit) {
                rotationYtemp = y_min_limit;
            }
        
        }
        
	}
}
