/*
 * Runs the player's gun and a drone view that can be called once. OnGUI shows a drone button while
 * droneCount is below 1. Pressing it swaps the default camera for the drone camera and raises
 * static flags that other scripts read; HealthBarScript hides the health bar while isDroneActive
 * is set. While the left Command key is held, OnGUI calls FireBullet, which spawns short-lived
 * bullet and muzzle particle copies no faster than fireRate allows.
 */
using UnityEngine;

[System.Serializable]
public class GunScript : MonoBehaviour {

	
	public Rigidbody bullet;
	public Transform gunPosition;
	public AudioClip bulletSound;
	public Transform machineGunParticle; 
	public float fireRate = 0.3f;
	/// <summary>
	/// Earliest Time.time at which FireBullet may fire again; it starts at 0, so the first shot
	/// only needs Time.time above 0.
	/// </summary>
	private float nextFire ;
    /// <summary>
    /// Static so other scripts can read these flags without a reference; Start clears them because
    /// a static keeps its value from an earlier scene load.
    /// </summary>
    [System.NonSerialized] public static bool isDroneActive;
    [System.NonSerialized] public static bool isDroneView;
	public GameObject DroneCameraObj;
	public GameObject defaultCam;
	/// <summary>
	/// The drone button is drawn only while this is below 1, so each instance offers the drone
	/// once.
	/// </summary>
	int droneCount ;

	
	bool isMachineFire;

    [System.NonSerialized] public static bool isDroneButtonActive;
	public GUIStyle gunFireTexture;

	Texture machineBulletBtn;
	Texture droneBtn;
	public GUISkin guiSkin;
	private string deviceName;
	private int btnDroneX;
	private int btnDroneY;
	private int btnDroneWidth;
	private int btnDroneHeight;
	
	// Start is called before the first frame update
	public virtual void Start ()
	{			isDroneButtonActive = false ;
                 isDroneView = false;
				  isMachineFire = false;
				  isDroneActive = false;
				  	// Square button, one twelfth of screen width, inset from the right edge by a
				  	// quarter of its width, near mid-height. On 1200x720 it is 100x100 at X =
				  	// 1200-100-25 = 1075 and Y = 360-5 = 355.
				  	btnDroneWidth = Screen.width / 12;
				btnDroneHeight = btnDroneWidth;
				btnDroneX = Screen.width - btnDroneWidth-btnDroneWidth/4;
				btnDroneY = Screen.height / 2 - btnDroneHeight / 18;
	}

	// Update is called once per frame
	public virtual void Update ()
	{
	       LoadMyResources() ;
	}

	public virtual void OnGUI(){
	// Returning here also stops firing, since the fire key is only polled further down in OnGUI.
	if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver )
	return;
	 if(droneCount < 1 && !isDroneView)
                   {
                   GUI.DrawTexture(new Rect(btnDroneX , btnDroneY , btnDroneWidth , btnDroneHeight) , droneBtn);
		    if(GUI.Button(new Rect(btnDroneX , btnDroneY , btnDroneWidth , btnDroneHeight), "" , guiSkin.customStyles[0])) {
				if(!GameControllerScript.isPause){
				// The drone camera turns on and the default camera off, and droneCount reaching 1
				// hides this button from then on.
				isDroneActive = true;
				droneCount ++;
				DroneCameraObj.SetActive(true);
				isDroneView = true;
				defaultCam.SetActive(false);
		        isDroneButtonActive = true;
		    }
		    }
		}	
		// The instruction stays on screen while the drone view is on.
		if(isDroneView)
		GUI.Label(new Rect (80, 100, 200, 100), "Point any where to drop bomb");
		
  		// OnGUI can run several times per frame, so this poll may call FireBullet more than once
  		// per frame; the nextFire check inside it keeps the rate bounded.
  		if (Input.GetKey(KeyCode.LeftCommand)) 
        	FireBullet();
        
        }
        
	public virtual void FireBullet()
	{
  
	// With fireRate 0.3, a shot at Time.time 2.0 sets nextFire to 2.3, so the next shot needs
	// Time.time above 2.3.
	if (Time.time > nextFire) {
           
            Rigidbody bulletClone = Instantiate(bullet, gunPosition.position, Quaternion.identity) as Rigidbody;
            
            // The push is along this object's negative right axis, and the bullet is removed after
            // half a second whether it hits anything or not.
            bulletClone.AddForce(transform.right *-9000);
            Destroy(bulletClone.gameObject, 0.5f);
            nextFire = Time.time + fireRate;
            // The spawn point is looked up by name on every shot, so an object with that name must
            // exist in the scene. The particle copy takes the parent's rotation.
            Vector3 pos = GameObject.Find("GunPaticlePosition").transform.position;
            
            Transform machineParticle =Instantiate(machineGunParticle, pos,transform.parent.rotation)as Transform;
			Destroy(machineParticle.gameObject,0.2f);
    	}	
	}

	/// <summary>
	/// Both textures are fetched from a Resources folder by name; a name that is not found leaves
	/// its field null.
	/// </summary>
	public virtual void LoadMyResources()
	{
        machineBulletBtn = Resources.Load("machineGunBtn" , typeof(Texture)) as Texture;
        droneBtn = Resources.Load("dronebtn" , typeof(Texture)) as Texture;
		
        }
}
