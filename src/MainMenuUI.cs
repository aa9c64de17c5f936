/*
 * Runs the main menu as a set of screens chosen by boolean flags: main menu, help and mission
 * selection, plus a quit dialog that Escape toggles in place of all of them. Start picks the first
 * screen from the loaded scene index and works out the layout rectangles once from the screen
 * size. OnGUI then draws each screen whose flag is set and flips flags when buttons are pressed.
 * Music and sound choices are stored as "True" or "False" strings in PlayerPrefs, and mission
 * unlocks come from the LevelSel integer. Starting mission i loads scene i+1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenuUI : MonoBehaviour {


	string deviceName;
	/// <summary>
	/// OnGUI draws every screen whose flag is true, so each move between screens clears the old
	/// flag and sets the new one in the same step.
	/// </summary>
	bool isMainMenu;
	bool isGamePlay;
	bool isPause;
	bool isMainMenuHelp;
    bool isMissionSelection;
    [System.NonSerialized] public static bool isSoundOff;
    /// <summary>
    /// While true, OnGUI draws only the quit dialog. Escape toggles it, and the dialog's close
    /// button clears it.
    /// </summary>
    bool isQuit;

    Texture2D closebtn;
    Texture2D trythis;
    Texture2D yesbtn;
    Texture2D bg;
    Texture2D sharebtn;
    Texture2D morebtn;
    Texture2D mainMenuBG;
	Texture2D mainMenuBtnBG;
    Texture texQuit;
	Texture missionBtn;
	Texture helpBtn;
	Texture helpText;
	Texture okBtn;
	Texture mission1BG;
	Texture startBtn;
	Texture instructionBG;
	Texture nextDisBtn;
	Texture backBtn;
	Texture lockText;
	Texture backText;
	Texture startDisBtn;
	Texture musicOnText;
	Texture musicOffText;
    Texture soundFxOnText;
    Texture soundFxOffText;
    public GUISkin mySkin;
    
    Texture texTryme;

    /// <summary>
    /// Sized to five in the constructor and filled by LoadMyResources with mission1 to mission5.
    /// </summary>
    Texture [] MissionsThumbs ;
    int scrollVal;
    int mainDialogX;
	int mainDialogY;
	int mainDialogWidth;
	int mainDialogHeight ;

	int mainButtonX ;
	int mainButtonY ;
	int mainButtonWidth ;
	int mainButtonHeight ;

	int helpImageX ;
	int helpImageY ;
	int helpImageWidth ;
	int helpImageHeight ;
	
	int startButtonX ;
	int startButtonY ;
	int startButtonWidth ;
	int startButtonHeight;

	int arrowButtonX ;
	int arrowButtonY ;
	int arrowButtonWidth ;
	int arrowButtonHeight ;
	
	/// <summary>
	/// The screen size is kept as floats so the quit dialog's fractional products keep their
	/// fractions.
	/// </summary>
	float SW ;
	float SH ;

	/// <summary>
	/// Index of the mission shown on the selection screen, kept between 0 and 4 by the arrow
	/// buttons. It indexes leve1s, which must therefore hold at least five textures.
	/// </summary>
	public int i;
	public Texture [] leve1s ;
	AudioSource[] allAudioSources;
	public GameObject musicOff;
	public bool isAdHZAp =true;
	[System.NonSerialized] public static AndroidJavaClass pluginClass;
	[System.NonSerialized] public static AndroidJavaObject jObject;
	
	/// <summary>
	/// Allocates the five thumbnail slots when the object is constructed, before LoadMyResources
	/// fills them in Start.
	/// </summary>
	public MainMenuUI()
	{
     	 MissionsThumbs= new Texture[5];
	}

	public virtual void Awake()
	{
	    // Collects the AudioSources that exist when this object wakes; sources created later are
	    // not in the array.
	    allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

	}
	
	// Start is called before the first frame update
	public virtual void Start ()
	{
		AdmobMIRETRA.showBanner();
		// Scene 0 opens on the main menu and scene 1 on gameplay. For any other index every screen
		// flag stays false and only the background is drawn.
		if(Application.loadedLevel == 0)
		{
							isMainMenu = true;
						isGamePlay = false ;
						isMissionSelection = false ;
						isMainMenuHelp = false;

		}
		
		if(Application.loadedLevel == 1)
		{
						isGamePlay = true ;
						isMainMenu = false;
						isMissionSelection = false ;
						isMainMenuHelp = false;

		}
		// The textures are loaded before the first OnGUI call, which draws them from the first
		// frame.
		LoadMyResources(); 
		// The quit screen's size is read here, once, as the engine allows no Screen reads in the
		// constructor.
		SW = Screen.width;
		SH = Screen.height;
		// The dialog is half the screen each way, centred horizontally and resting on the bottom
		// edge: on 1200x720 it is 600x360 at (300, 360).
		mainDialogWidth = Screen.width / 2;
		mainDialogHeight = Screen.height / 2;
		mainDialogX = Screen.width / 2 - mainDialogWidth / 2;
		mainDialogY = Screen.height - mainDialogHeight;

		// On 1200x720 the button is 600/2.5 = 240 wide and 240/2.5 = 96 tall, at X =
		// 300+300-141.2, truncated to 458, and Y = 360+48 = 408.
		mainButtonWidth =(int) (mainDialogWidth / 2.5f);
		mainButtonHeight =(int) (mainButtonWidth / 2.5f);
		mainButtonX =(int) (mainDialogX + mainDialogWidth / 2 - mainButtonWidth / 1.7f);
		mainButtonY = mainDialogY + mainButtonHeight / 2;
		
		// The help image is the screen size divided by 1.3 each way. Its X subtracts width/1.7
		// instead of half the width, so it sits slightly left of centre: on 1200x720 it is 923x553
		// at (57, 84).
		helpImageWidth = (int) (Screen.width / 1.3f);
		helpImageHeight = (int)(Screen.height / 1.3f);
		helpImageX =(int) (Screen.width / 2 - helpImageWidth / 1.7f);
		helpImageY = Screen.height / 2 - helpImageHeight / 2;
		
		// The start button sits in the lower right of the help image: on 1200x720 it is 230x79 at
		// (57+782.2-115, 637-94.8-0.1), truncated to (724, 542).
		startButtonWidth = helpImageWidth /4;
		startButtonHeight = helpImageHeight /7;
		startButtonX =(int)(helpImageX + helpImageWidth /1.18f- startButtonWidth/2);
		startButtonY =(int) (helpImageY+ helpImageHeight - startButtonHeight*1.2f  - 0.1f);

		// Each arrow is half the start button wide and half the help image tall, centred on the
		// image vertically: 115x276 at Y 222 on 1200x720.
		arrowButtonWidth = startButtonWidth / 2;
		arrowButtonHeight = helpImageHeight / 2;
		arrowButtonX =0;
		arrowButtonY =(int) (helpImageY + helpImageHeight / 2 - arrowButtonHeight / 2);
	}

	// Update is called once per frame
	public virtual void Update ()
	{
	// GetKeyDown is true only on the frame the key goes down, so holding Escape toggles once;
	// Android's back button is reported as Escape.
	if(Input.GetKeyDown(KeyCode.Escape))
	isQuit = !isQuit;
	}

	public virtual void OnGUI ()
	{
	// The skin is set at the top of each OnGUI call, before any control uses it.
	GUI.skin = mySkin;
	    // The background is drawn first so every screen is layered on top of it.
	    GUI.DrawTexture(new Rect(0 , 0 , Screen.width , Screen.height) , mainMenuBG);
	    if(!isQuit)
	    {
	if (isMainMenu) {
				 GUI.DrawTexture(new Rect(0 , 0 , Screen.width , Screen.height) , mainMenuBG);
				 // Any value other than "True", including a key that was never set, takes the else
				 // branches. The icon drawn shows the opposite of the stored word.
				 string musicStatus = PlayerPrefs.GetString("Music On");
				  if(musicStatus == "True")
                 GUI.DrawTexture(new Rect(Screen.width - Screen.width*0.1f, Screen.height *0.03f , Screen.height*0.12f , Screen.height*0.12f) , musicOffText);
                 else

                 GUI.DrawTexture(new Rect(Screen.width - Screen.width*0.1f, Screen.height *0.03f , Screen.height*0.12f , Screen.height*0.12f) , musicOnText);
                 
                 // The button has an empty label and a custom style over the same rect as the
                 // icon, so the icon acts as its face; every button below uses this pattern.
                 if(GUI.Button(new Rect(Screen.width - Screen.width*0.1f ,  Screen.height *0.03f , Screen.height*0.12f , Screen.height*0.12f) ,"" , mySkin.customStyles[0])){
                 print("musicStatus" + musicStatus);
                 
                 // Flips the stored word and the musicOff object together. The icon above used the
                 // value read before the press, so the new icon appears on the next OnGUI pass.
                 if(musicStatus == "True")
                 {
                 PlayerPrefs.SetString("Music On" ,"False");
                 musicOff.SetActive(true);
                 }
                 else
                 {
                 PlayerPrefs.SetString("Music On" ,"True");
                 musicOff.SetActive(false);
                 }
                 
                 }
                  
                  // Same convention as Music On, but no scene object is switched here.
                  string soundStatus = PlayerPrefs.GetString("Sound Status");
                  if(soundStatus == "True")
                 GUI.DrawTexture(new Rect(Screen.width - Screen.width*0.1f, Screen.height *0.21f , Screen.height*0.12f , Screen.height*0.12f) , soundFxOffText);
                 else
                 GUI.DrawTexture(new Rect(Screen.width - Screen.width*0.1f, Screen.height *0.21f , Screen.height*0.12f , Screen.height*0.12f) , soundFxOnText);
                 
                 
                 if(GUI.Button(new Rect(Screen.width - Screen.width*0.1f ,  Screen.height *0.21f , Screen.height*0.12f , Screen.height*0.12f) ,"" , mySkin.customStyles[0]))
                 {
                 if(soundStatus == "True")
                 PlayerPrefs.SetString("Sound Status" ,"False");
                 else
                 PlayerPrefs.SetString("Sound Status" ,"True");
                 isSoundOff = true;
                 
                 }
                  
                
				 // The mission, help and more buttons stack at 32%, 48% and 64% of screen height.
				 // Each is 20% wide and 15% tall at 40% across, leaving a 1% gap between them.
				 GUI.DrawTexture(new Rect(Screen.width * 0.4f , Screen.height*0.32f , Screen.width*0.2f , Screen.height*0.15f) , missionBtn);
                 
				  if(GUI.Button(new Rect(Screen.width * 0.4f , Screen.height*0.32f , Screen.width*0.2f , Screen.height*0.15f) ,"" , mySkin.customStyles[0]))
				  {
				  // The selection screen starts drawing in this same pass, because its block below
				  // checks the flag after this one.
				  isMissionSelection = true;
				  isMainMenu = false ;
				  AdmobMIRETRA_Interstitial.showInterstitial();
				 Unityads.unityAdShow =true;
                 }

                 GUI.DrawTexture(new Rect(Screen.width * 0.4f , Screen.height*0.48f , Screen.width*0.2f , Screen.height*0.15f) , helpBtn);
                
				  if(GUI.Button(new Rect(Screen.width * 0.4f , Screen.height*0.48f , Screen.width*0.2f , Screen.height*0.15f) ,"" , mySkin.customStyles[0]))
				  {
				  isMainMenuHelp = true;
				  isMissionSelection = false ;
				  isMainMenu = false ;
				  }

                 GUI.DrawTexture(new Rect(Screen.width * 0.4f , Screen.height*0.64f , Screen.width*0.2f , Screen.height*0.15f) , morebtn);
                
				  if(GUI.Button(new Rect(Screen.width * 0.4f , Screen.height*0.64f , Screen.width*0.2f , Screen.height*0.15f) ,"" , mySkin.customStyles[0]))
				  {
				  print("More");
				  Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
				  }
		}
				
		if (isMainMenuHelp) {
		print("Help ---");
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), mainMenuBG);
				// Scaling the help size back up by 1.3 gives roughly the full screen: 923x553
				// becomes about 1200x719 on 1200x720.
				GUI.DrawTexture (new Rect (0, 0 ,  helpImageWidth*1.3f, helpImageHeight*1.3f),helpText);
				// Help stays up until Input.anyKeyDown reports a key or mouse button pressed this
				// frame, then returns to the main menu.
				if(Input.anyKeyDown)
				{
				isMainMenuHelp = false ;
				isMainMenu = true;
				}

		}

		if (isMissionSelection) {
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), mainMenuBG);
                	// The back label is drawn smaller than its button rect, so the clickable area
                	// reaches past the label.
                	GUI.DrawTexture(new Rect(0 ,0 ,startButtonWidth/1.4f , startButtonHeight/1.3f) , backText);
				
				  if(GUI.Button(new Rect(0 ,0 ,startButtonWidth , startButtonHeight) ,"" ,mySkin.customStyles[0]))
				  {
				  	  isMainMenuHelp = false;
                		   isMissionSelection  = false ;
                		   isMainMenu = true;
				  }
                
				// The group moves every rect inside it right by a fifteenth of the screen width
				// and clips to the group: on a screen 1200 wide, the start button lands at 724+80
				// = 804.
				GUI.BeginGroup(new Rect(Screen.width/15 ,0 ,Screen.width , Screen.height));
                	GUI.DrawTexture(new Rect(helpImageX , helpImageY , helpImageWidth , helpImageHeight) , instructionBG);
                	GUI.DrawTexture(new Rect(helpImageX , helpImageY , helpImageWidth , helpImageHeight) , leve1s[i]);
                	// LevelSel holds the highest unlocked level; level i is unlocked when it is at least
                	// i+1.
                	int st = PlayerPrefs.GetInt("LevelSel");
				// Mission 0 never shows the lock. With LevelSel at 2, missions 0 and 1 show no
				// lock and missions 2 to 4 do.
				if(i == 1 && st < 2)
                GUI.DrawTexture(new Rect(Screen.width  * 0.35f , Screen.height*0.42f , Screen.width*0.1f , Screen.height*0.23f) , lockText);
                if(i == 2 && st < 3)
                GUI.DrawTexture(new Rect(Screen.width  * 0.35f , Screen.height*0.42f , Screen.width*0.1f , Screen.height*0.23f) , lockText);
                if(i == 3 && st < 4)
                GUI.DrawTexture(new Rect(Screen.width  * 0.35f , Screen.height*0.42f , Screen.width*0.1f , Screen.height*0.23f) , lockText);
                if(i == 4 && st < 5)
                GUI.DrawTexture(new Rect(Screen.width  * 0.35f , Screen.height*0.42f , Screen.width*0.1f , Screen.height*0.23f) , lockText);
                
				// Only missions 0 to 3 get a live start button; mission 4 always shows the
				// disabled start texture, whatever LevelSel holds.
				if(i == 0 || i == 1 || i == 2 || i == 3)
				{
                GUI.DrawTexture(new Rect(startButtonX ,  startButtonY , startButtonWidth , startButtonHeight) , startBtn);
                
				if(GUI.Button(new Rect(startButtonX ,  startButtonY , startButtonWidth , startButtonHeight) ,"" , mySkin.customStyles[0])){
				// Each branch checks the same threshold as the lock icon, so pressing start on a
				// locked mission does nothing. An unlocked start begins the activity indicator and
				// loads scene i+1, so mission 0 opens scene 1.
				if(i == 0){
				AdmobMIRETRA_Interstitial.showInterstitial();
				StartCoroutine(Load());
                Application.LoadLevel(i+1);
                }
                else if(i == 1 && st >= 2){
				AdmobMIRETRA_Interstitial.showInterstitial();
				StartCoroutine(Load());
                Application.LoadLevel(i+1);
                }
                
                else if(i == 2 && st >= 3){
				AdmobMIRETRA_Interstitial.showInterstitial();
				StartCoroutine(Load());
                Application.LoadLevel(i+1);
                }
                else if(i == 3 && st >= 4){
				AdmobMIRETRA_Interstitial.showInterstitial();
				StartCoroutine(Load());
                Application.LoadLevel(i+1);
                }
				}
                }
                else{
                GUI.DrawTexture(new Rect(startButtonX, startButtonY , startButtonWidth ,startButtonHeight) , startDisBtn);
				}
                // Every path after BeginGroup falls through to here, which keeps the pair
                // balanced; returning early in between would leave the group open.
                GUI.EndGroup();
				
                // The arrows are outside the group, so they sit at the raw screen edges: the left
                // one at X 0, the right one at Screen.width minus its width.
                GUI.DrawTexture(new Rect(0 , arrowButtonY , arrowButtonWidth , arrowButtonHeight) , backBtn);
				if(GUI.Button(new Rect(0 , arrowButtonY , arrowButtonWidth , arrowButtonHeight) ,"" , mySkin.customStyles[0] ))
				{
				// Clamped to the range 0 to 4: going back from 0 stays at 0, and going next from 4
				// stays at 4.
				i--;
				if(i <= 0)
				i = 0;
				}
                GUI.DrawTexture(new Rect(Screen.width - arrowButtonWidth , arrowButtonY , arrowButtonWidth , arrowButtonHeight) , nextDisBtn);
                
				  if(GUI.Button(new Rect(Screen.width - arrowButtonWidth  , arrowButtonY , arrowButtonWidth , arrowButtonHeight) ,"" ,mySkin.customStyles[0]))
							{
							i++;
							if(i >= 4)
							i = 4;
							}
				
		}
	    }
	    else
	    {
	    // The dialog uses the size read once in Start, so its rects do not follow a later
	    // resolution change. The panel covers the middle 70% of the screen. Button widths come
	    // from SH, so on 720 tall a button is 122.4x72 whatever the screen width.
	    GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), bg);
	    GUI.DrawTexture(new Rect(SW*0.15f, SH*0.15f , SW*0.7f , SH*0.7f) , texQuit);

        GUI.DrawTexture(new Rect(SW*0.269f , SH*0.37f + SH*0.28f , SH*0.17f , SH*0.1f), trythis);
        if(GUI.Button(new Rect(SW*0.269f , SH*0.37f + SH*0.28f , SH*0.17f , SH*0.1f), "")) 
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.otherapp&hl=nl");

        GUI.DrawTexture(new Rect(SW*0.65f , SH*0.37f + SH*0.28f , SH*0.17f , SH*0.1f), yesbtn);
        // Application.Quit does nothing when running inside the editor.
        if(GUI.Button(new Rect(SW*0.65f , SH*0.37f + SH*0.28f , SH*0.17f , SH*0.1f), ""))
        Application.Quit();

        GUI.DrawTexture(new Rect(SW*0.8f , SH*0.18f , SH*0.09f , SH*0.09f), closebtn);
        // Clears isQuit, just as pressing Escape again would.
        if(GUI.Button(new Rect(SW*0.8f , SH*0.18f , SH*0.09f , SH*0.09f), "")) isQuit = false;
	    }
     }
	

	
	/// <summary>
	/// Every texture comes from a Resources folder by name; a name that is not found leaves its
	/// field null.
	/// </summary>
	public virtual void LoadMyResources()
	{
         mainMenuBG = Resources.Load("splash", typeof(Texture2D)) as Texture2D;
		 mainMenuBtnBG = Resources.Load("buttonsBg" ,typeof(Texture2D)) as Texture2D;
		 missionBtn = Resources.Load("missionBtn" , typeof(Texture)) as Texture; 
		 helpBtn = Resources.Load("helpBtn" , typeof(Texture)) as Texture;
		 helpText = Resources.Load("HelpScreen",typeof(Texture)) as Texture;
		 okBtn = Resources.Load("okBtn",typeof(Texture)) as Texture;
		 mission1BG =  Resources.Load("mission1" ,typeof(Texture)) as Texture;
		 startBtn = Resources.Load("startBtn",typeof(Texture)) as Texture;
		 instructionBG = Resources.Load("instructionBG",typeof(Texture)) as Texture;
		 startDisBtn = Resources.Load("startDisable", typeof(Texture)) as Texture;
		 nextDisBtn = Resources.Load("arrow",typeof(Texture)) as Texture;
        backBtn = Resources.Load("arrowBack",typeof(Texture)) as Texture;
        lockText = Resources.Load("lock",typeof(Texture)) as Texture;
        backText = Resources.Load("backBtn",typeof(Texture)) as Texture;
        
            musicOnText = Resources.Load("musicOn",typeof(Texture)) as Texture;
            musicOffText = Resources.Load("musicOff",typeof(Texture)) as Texture;
             soundFxOnText = Resources.Load("soundOn",typeof(Texture)) as Texture;
              soundFxOffText = Resources.Load("soundOff",typeof(Texture)) as Texture;
		
        texTryme =  Resources.Load("texTryme" , typeof(Texture)) as Texture;
        texQuit =  Resources.Load("texQuit" , typeof(Texture)) as Texture;
        morebtn = Resources.Load("more" ,typeof(Texture2D)) as Texture2D;
        sharebtn = Resources.Load("share"  ,typeof(Texture2D)) as Texture2D;

        bg = Resources.Load("blackFillout"  ,typeof(Texture2D)) as Texture2D;
        yesbtn = Resources.Load("yes"  ,typeof(Texture2D)) as Texture2D;
        trythis = Resources.Load("trythis"  ,typeof(Texture2D)) as Texture2D;
        closebtn = Resources.Load("closebtn" ,typeof(Texture2D)) as Texture2D;

        // The loop's local i hides the field i, so the mission selection index is not changed. The
        // bound of 5 matches the array size set in the constructor.
        for(int i = 0; i < 5 ; i++)
        MissionsThumbs[i] = Resources.Load("mission"+(i + 1), typeof(Texture)) as Texture;
        
			Debug.Log("Resources loaded " + mainMenuBG + " " + mainMenuBtnBG);

	}

	/// <summary>
	/// Starts the large handheld activity indicator for the scene load that follows the call.
	/// WaitForSeconds(0) only puts off the end of the coroutine to a later frame.
	/// </summary>
	public virtual IEnumerator Load () 
	{	
	Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();		
		yield return new WaitForSeconds (0);		

	}}
