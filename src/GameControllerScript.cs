/*
 * Runs the in-level HUD and the end-of-level screens with Unity's immediate-mode GUI. Start resets
 * the static counters and flags, loads textures and sizes the layout from the screen. OnGUI then
 * draws the pause button or pause dialog and checks the kill counts against each scene's targets:
 * 2 machine guns and 9 tanks for scenes 1–2, 7 and 20 for scenes 3–4. When a target is met it
 * shows a level-complete panel; if EnemyBulletCollision.isPlayerDestroyed is set instead, it shows
 * a failure panel. Both panels add this run's XP to the stored total once, through
 * GetPreferencesData, and load scenes by build index, updating "LevelSel" when moving on.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// Statics outlive a scene load, which is why Start resets them each time this component starts in
/// a freshly loaded scene.
/// </summary>
public class GameControllerScript: MonoBehaviour  
{

	/// <summary>
	/// Kill counters read by OnGUI. The completion checks compare them for exact equality with the
	/// scene targets.
	/// </summary>
	public static int tankDestroyedCount;
	public static int machineGunDestroyedCount;
	public static int oilTankerDestroyedCount;
	public static int cannonGunDestroyedCount;
	public static int xpPoint;
	public static int xpEarn;
	public static bool isHealthFall = false;
	public static int maxHealth = 100;
	/// <summary>
	/// Start overwrites this with 80, so 40 holds only until the first Start runs.
	/// </summary>
	public static int cannonRocket = 40;
	public static bool isRocketLanucherDestroyed = false;
	public static bool isgameLevelTwo = false;
	public static bool isPause = false;

	/// <summary>
	/// Set while a level-complete panel is drawn. Together with isPause and player destruction, it
	/// hides the pause button.
	/// </summary>
	public static bool gameOver = false;
	/// <summary>
	/// Guards GetPreferencesData so the stored XP total is added to once per loaded instance of
	/// this component.
	/// </summary>
	private  bool isXPPending = true;

	/// <summary>
	/// Style slot 0 is used for empty-text buttons laid over the texture drawn just before them, so
	/// the texture serves as the button face. Slots 2–8 get screen-scaled font sizes in OnGUI, and
	/// slot 9 styles the panel buttons.
	/// </summary>
	public GUISkin guiSkin;
	public GUIStyle objectiveFont;
	public GUIStyle scoreStyle;
	public GUIStyle scoreFont;
	public GUIStyle statusFont;
	public GUIStyle missionStatusFont;
	public GUIStyle enemyDescriptionFont;
	public GUIStyle xpEarnFont;
	public GUIStyle resumeFont;

	private Texture pauseBtn;
	private Texture pauseBG;
	private Texture blackFillTexture;
	private Texture pauseInfBG;


	private Texture menuTex;
	private Texture nextLevelTex;
	private Texture restartTex;
	private Texture popupTex;
	
	//sizes and coordinates



	
	private int btnpauseX;
	private int btnpauseY;
	private int btnpauseWidth;
	private int btnpauseHeight;
	
	private int pauseDialogX;
	private int pauseDialogY;
	private int pauseDialogWidth;
	private int pauseDialogHeight;
	
	private int restartX;
	private int restartY;
	private int restartWidth;
	private int restartHeight;
	
	private int MMX;
	private int MMY;
	private int MMWidth;
	private int MMHeight;
	
	private int resumeX;
	private int resumeY;
	private int resumeWidth;
	private int resumeHeight;
	
	 int labelX;
	 int labelY;
	 int labelWidth;
	 int labelHeight;
	
	 int wonX;
	 int wonY;
	 int wonWidth;
	 int wonHeight;
	
	 int titleX;
	 int titleY;
	 int titleWidth;
	 int titleHeight;
	
	 int detailX;
	 int detailY;
	 int detailWidth;
	 int detailHeight;
	
	 int earnedX;
	 int earnedY;
	 int earnedWidth;
	 int earnedHeight;
	
	 int buttonX;
	 int buttonY;
	 int buttonWidth;
	 int buttonHeight;

	private string messageString;
	private bool isAdsFire;

      private  bool isAdsFirePause = true;

	public static AndroidJavaClass pluginClassP = null;
	public static AndroidJavaObject jObjectP = null;

	 private Texture2D resumebtn;

	 private Texture2D gameOverTex;
	 private Texture2D levelComplete;
	 /// <summary>
	 /// Lets each end panel trigger the interstitial only on its first OnGUI pass. It is cleared
	 /// right after the call and set back to true before scene loads.
	 /// </summary>
	 public bool showAd;

	/// <summary>
	/// Resets every static, then computes rects. Example with a 1200x720 screen: the pause button
	/// is 100 square at (1050, 50), and the result panel ("won") is 705x360 at (248, 180).
	/// </summary>
	void  Start (){
			

		showAd=true;
		gameOver=false;
		isHealthFall=false;
		isRocketLanucherDestroyed=false;
		isgameLevelTwo=false;
		isPause=false;

		maxHealth=100;
		tankDestroyedCount=0;
		machineGunDestroyedCount=0;
		cannonRocket=80;
		oilTankerDestroyedCount=0;
		cannonGunDestroyedCount=0;
		xpPoint=0;
		xpEarn=0;
		// Lives on another class and survives scene loads, so it must be cleared here or a reload
		// would open straight onto the failure panel.
		EnemyBulletCollision.isPlayerDestroyed=false;

		// Must run before OnGUI draws anything, since every texture field starts null.
		LoadMyResources();
		
		// Button side is a twelfth of the width, inset half a side from the top-right corner.
		btnpauseWidth=Screen.width/12;
		btnpauseHeight=btnpauseWidth;
		btnpauseX=Screen.width-btnpauseWidth-btnpauseWidth/2;
		btnpauseY=btnpauseWidth/2;
		
		// With 1200x720: 444x327, centered horizontally, with top at a quarter of its own height
		// (81).
		pauseDialogWidth=(int)(Screen.width/2.7f);
		pauseDialogHeight=(int)(Screen.height/2.2f);
		pauseDialogX=Screen.width/2-pauseDialogWidth/2;
		pauseDialogY=pauseDialogHeight/4;
		
		// Restart, main-menu and resume rects stack down from a quarter into the dialog. With
		// 1200x720 they are each 222x81 at x 489, with tops at 162, 243 and 324.
		restartWidth=pauseDialogWidth/2;
		restartHeight=pauseDialogHeight/4;
		restartX=Screen.width/2-restartWidth/2;
		restartY=pauseDialogY+pauseDialogHeight/4;
		
		MMWidth=restartWidth;
		MMHeight=restartHeight;
		MMX=restartX;
		MMY=restartY+MMHeight;
		
		resumeWidth=restartWidth;
		resumeHeight=restartHeight;
		resumeX=restartX;
		resumeY=MMY+restartHeight;



		
		// The mission-status block sits just under the pause dialog. With 1200x720 it is 600x225
		// at (300, 435), since 81+327+81/3 = 435.
		labelWidth=Screen.width/2;
		labelHeight=(int)(Screen.height/3.2f);
		labelX=Screen.width/2-labelWidth/2;
		labelY=pauseDialogY+pauseDialogHeight+restartHeight/3;



		
		
		wonWidth=(int)(Screen.width/1.7f);
		wonHeight=Screen.height/2;
		wonX=Screen.width/2-wonWidth/2;
		wonY=Screen.height/2-wonHeight/2;
		
		
		// The title band spans the panel's full width and its top sixth (60 tall at 720 high).
		titleWidth=wonWidth;
		titleHeight=wonHeight/6;
		titleX=wonX;
		titleY=wonY;
		
		
		
		// Stat rows: with a 705 panel the label column is 282 wide, starting at x 276, and each
		// row is 36 tall. The first row starts two title-heights below the panel top (y 300).
		detailWidth=(int)(wonWidth/2.5f);
		detailHeight=wonHeight/10;
		detailX=wonX+detailWidth/10;
		detailY=titleY+titleHeight+titleHeight;
		
		
		
		// Anchors the "XP Earned:" caption at the panel's center point, (600, 360) for 1200x720.
		earnedWidth=wonWidth/2;
		earnedHeight=wonHeight/2;
		earnedX=wonX+titleWidth/2;
		earnedY=wonY+wonHeight/2;
		
		
		// With a 705x360 panel these come to 201x45 at (348, 562), below the panel's bottom edge.
		buttonWidth=(int)(wonWidth/3.5f);
		buttonHeight=wonHeight/8;
		buttonX=wonX+buttonWidth/2;
		buttonY=wonY+wonHeight+buttonHeight/2;
		
	}

	
	/// <summary>
	/// Unity calls OnGUI several times per frame, once for each layout, repaint and input event.
	/// Every state change below therefore runs repeatedly until its condition stops holding, and a
	/// button returns true only on the click event.
	/// </summary>
	void  OnGUI (){

		// Font sizes are recomputed each call from the current height. At 720 high, slots 2–8 get
		// 36, 31, 28, 18, 24, 26 and 20.
		guiSkin.customStyles[2].fontSize=Screen.height/20;
		guiSkin.customStyles[3].fontSize=Screen.height/23;
		guiSkin.customStyles[4].fontSize=Screen.height/25;
		guiSkin.customStyles[5].fontSize=Screen.height/40;
		guiSkin.customStyles[6].fontSize=Screen.height/30;
		guiSkin.customStyles[7].fontSize=Screen.height/27;
		guiSkin.customStyles[8].fontSize=Screen.height/35;

		// The pause button shows only during live play: not paused, player alive, level not
		// complete.
		if(!isPause && !EnemyBulletCollision.isPlayerDestroyed && !gameOver)
		{
			
			GUI.DrawTexture(new Rect(btnpauseX,btnpauseY,btnpauseWidth,btnpauseHeight),pauseBtn);
			
			if(GUI.Button(new Rect(btnpauseX,btnpauseY,btnpauseWidth,btnpauseHeight),string.Empty,guiSkin.customStyles[0])){
				// Pausing triggers an interstitial directly, without the showAd gate.
				AdmobMIRETRA_Interstitial.showInterstitial();
				isPause=true;
			}
			
		}
		if(isPause)
		{
			// The full-screen fill is drawn first so the dialog and buttons paint over it.
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),blackFillTexture);
			GUI.DrawTexture(new Rect(Screen.width*0.2f,Screen.height*0.06f,Screen.width*0.6f,Screen.height*0.5f),pauseBG);
			GUI.DrawTexture(new Rect(Screen.width*0.2f,Screen.height*0.57f,Screen.width*0.6f,labelHeight),pauseInfBG);
			
			
			GUI.DrawTexture(new Rect(Screen.width*0.53f,Screen.height*0.22f,Screen.width*0.15f,Screen.height*0.12f),resumebtn);
			if(GUI.Button(new Rect(Screen.width*0.53f,Screen.height*0.22f,Screen.width*0.15f,Screen.height*0.12f),string.Empty,guiSkin.customStyles[0])){
				// Resume only clears the flag, so the pause dialog stops drawing on the next call.
				isPause=false;
                isAdsFirePause=true;
			}
			
			GUI.DrawTexture(new Rect(Screen.width*0.3f,Screen.height*0.22f,Screen.width*0.15f,Screen.height*0.12f),restartTex);
			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.22f,Screen.width*0.15f,Screen.height*0.12f),string.Empty,guiSkin.customStyles[0])){
				isPause=false;
				// The drone flag is static on GunScript, so it is cleared by hand before the
				// reload.
				GunScript.isDroneActive=false;
				// StartCoroutine runs Load up to its first yield at once, so the activity
				// indicator starts before LoadLevel is issued.
				StartCoroutine(Load());
				showAd=true;
				Application.LoadLevel(Application.loadedLevel);
				
			}
			
			GUI.DrawTexture(new Rect(Screen.width*0.415f,Screen.height*0.4f,Screen.width*0.15f,Screen.height*0.12f),menuTex);
			if(GUI.Button(new Rect(Screen.width*0.415f,Screen.height*0.4f,Screen.width*0.15f,Screen.height*0.12f),string.Empty,guiSkin.customStyles[0])){
				showAd=true;
				isPause=false;
				StartCoroutine(Load());
				// Scene 0 is the menu scene, as the main-menu buttons throughout this file load
				// it.
				Application.LoadLevel(0);
				
			}
			
			
			string scoreStringStage1;
			
			
			
			
			// Mission targets are hard-coded per scene index. Any other scene index draws no
			// status text.
			if(Application.loadedLevel==1 || Application.loadedLevel==2){
				
				scoreStringStage1= " Mission Status: \n\n" +
			
					"  Destroy the enemy tanks  (" + tankDestroyedCount +" / 9)\n"+
						
						"  Destroy the machine guns  (" + machineGunDestroyedCount+" / 2)\n";
				
				
				
				// Text is inset from the block by 1/18 of its width and 1/16 of its height, 33 and
				// 14 pixels with a 600x225 block.
				GUI.Label(new Rect(labelX + labelWidth/18, labelY+labelHeight/16, labelWidth, labelHeight),scoreStringStage1,guiSkin.customStyles[2]);		
			}else if(Application.loadedLevel==3 || Application.loadedLevel==4){
				
				scoreStringStage1= " Mission Status: \n\n" +
					"  Destroy the enemy tanks  (" + tankDestroyedCount +" / 20)\n"+

						"  Destroy the machine guns  (" + machineGunDestroyedCount+" / 7)\n";
				
				
				GUI.Label(new Rect(labelX + labelWidth/18, labelY+labelHeight/16, labelWidth, labelHeight),scoreStringStage1,guiSkin.customStyles[2]);	
			}
			
		}
		
		
		
		// Checked on every call, paused or not. When the counts match but the scene is not 1 or 2,
		// control falls through to the next check.
		if(machineGunDestroyedCount==2 && tankDestroyedCount==9 ){
			
			if(Application.loadedLevel==1 || Application.loadedLevel==2){
				
				if(showAd)
				{
					AdmobMIRETRA_Interstitial.showInterstitial();
					showAd=false;
				}


				print("level complete ______________");
				// Clearing isPause here hides the pause dialog for as long as this panel shows.
				gameOver=true;
				isPause=false;
				// isXPPending starts true and GetPreferencesData sets it false, so the stored XP
				// total is updated once per scene load. OnGUI runs several times per frame, and
				// without this guard xpPoint would be added again on every call.
				if(isXPPending)
					GetPreferencesData();
				// Drawn every call while the counts hold, since immediate-mode GUI keeps no
				// widgets between calls.
				GUI.DrawTexture(new Rect(0,0,Screen.width*1,Screen.height*1),blackFillTexture); 
				GUI.DrawTexture(new Rect(Screen.width*0.18f,Screen.height*0.16f,Screen.width*0.61f,Screen.height*0.58f),levelComplete);  
		
				GUI.Label(new Rect(titleX, titleY+titleHeight/1.2f , titleWidth, titleHeight),"Game Status",guiSkin.customStyles[3]);
				
				GUI.Label(new Rect(detailX,detailY, detailWidth, detailHeight),"Enemy Tanks",guiSkin.customStyles[5]);
				GUI.Label(new Rect(detailX+detailWidth,detailY, detailWidth, detailHeight),tankDestroyedCount.ToString(),guiSkin.customStyles[6]);
				
				
				GUI.Label(new Rect(detailX,detailY+detailHeight, detailWidth, detailHeight),"Machine Guns",guiSkin.customStyles[5]);
				GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight, detailWidth, detailHeight),machineGunDestroyedCount.ToString(),guiSkin.customStyles[6]);
				
				
				GUI.Label(new Rect(detailX,detailY+detailHeight*2, detailWidth, detailHeight),"RocketLanucher",guiSkin.customStyles[5]);
				// The rocket launcher is a single flag, so its row shows 1 or 0 rather than a
				// count.
				if(isRocketLanucherDestroyed){
		
					GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight*2, detailWidth, detailHeight),"1",guiSkin.customStyles[6]);
					
				}
				else{
					GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight*2, detailWidth, detailHeight),"0",guiSkin.customStyles[6]);
				}
				
				
				GUI.Label(new Rect(detailX,detailY+detailHeight*3, detailWidth, detailHeight),"Cannon Guns",guiSkin.customStyles[5]);
				GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight*3, detailWidth, detailHeight),cannonGunDestroyedCount.ToString(),guiSkin.customStyles[6]);
				
				GUI.Label(new Rect(detailX,detailY+detailHeight*4, detailWidth, detailHeight),"Oil Container",guiSkin.customStyles[5]);
				GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight*4, detailWidth, detailHeight),oilTankerDestroyedCount.ToString(),guiSkin.customStyles[6]);
				

				GUI.Label(new Rect(earnedX-earnedWidth/8,earnedY-earnedHeight/2.5f, earnedWidth, earnedHeight),"XP Earned:",guiSkin.customStyles[3]);
				// Placed in the value column about 2.6 rows down. It shows xpEarn, which
				// GetPreferencesData sets to the stored running total rather than only this run's
				// points.
				GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight*2.6f, detailWidth/1.2f, detailHeight),xpEarn.ToString(),guiSkin.customStyles[7]);
				
				if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.72f,Screen.width*0.15f,Screen.height*0.12f),menuTex,guiSkin.customStyles[9])){
						showAd=true;
									
					Application.LoadLevel(0);
				}
				if(GUI.Button(new Rect(Screen.width*0.57f,Screen.height*0.72f,Screen.width*0.15f,Screen.height*0.12f),nextLevelTex,guiSkin.customStyles[9])){
					// Saves "LevelSel" before loading the next scene so the newly reached level is
					// stored, unless a higher level is stored already.
					if(Application.loadedLevel==1){
							
						if(PlayerPrefs.GetInt("LevelSel")<2)
						PlayerPrefs.SetInt("LevelSel",2);
						Application.LoadLevel(2);
						
					}else if(Application.loadedLevel==2){
						
						
						if(PlayerPrefs.GetInt("LevelSel")<3)
						PlayerPrefs.SetInt("LevelSel",3);	
						Application.LoadLevel(3);

					}else if(Application.loadedLevel==3){
					
						// Writes 4 without comparing against the stored value.
						PlayerPrefs.SetInt("LevelSel",4);
						Application.LoadLevel(4);
						
					}
				}
				
				if(GUI.Button(new Rect(Screen.width*0.23f,Screen.height*0.72f,Screen.width*0.15f,Screen.height*0.12f),restartTex,guiSkin.customStyles[9])){
					Application.LoadLevel(Application.loadedLevel);
					print ("Level Reloaded====="+Application.loadedLevel);
					showAd=true;
				}

			

			


				// Returning here means the player-destroyed panel is never drawn over a completed
				// level, even if both conditions hold.
				return;
				
			}

			
		}
		// Same flow as the block above, with the scene 3–4 targets.
		if(machineGunDestroyedCount==7 && tankDestroyedCount==20 ){
			
			if(Application.loadedLevel==3 || Application.loadedLevel==4){
				
				if(showAd)
				{
					AdmobMIRETRA_Interstitial.showInterstitial();
					showAd=false;
				}

				gameOver=true;
				print("Level Complete");
				isPause=false;
				

				
				if(Application.loadedLevel==4){
					print("Unity Ads ");
					// Set on each call while this panel shows in scene 4.
					Unityads.unityAdShow=true;
				}
				
				if(isXPPending)
					GetPreferencesData();
				GUI.DrawTexture(new Rect(0,0,Screen.width*1,Screen.height*1),blackFillTexture); 
				GUI.DrawTexture(new Rect(Screen.width*0.18f,Screen.height*0.16f,Screen.width*0.61f,Screen.height*0.58f),levelComplete);  
				
				GUI.Label(new Rect(titleX, titleY+titleHeight/1.2f , titleWidth, titleHeight),"Game Status",guiSkin.customStyles[3]);
				
				GUI.Label(new Rect(detailX,detailY, detailWidth, detailHeight),"Enemy Tanks",guiSkin.customStyles[5]);
				GUI.Label(new Rect(detailX+detailWidth,detailY, detailWidth, detailHeight),tankDestroyedCount.ToString(),guiSkin.customStyles[6]);
				
				
				GUI.Label(new Rect(detailX,detailY+detailHeight, detailWidth, detailHeight),"Machine Guns",guiSkin.customStyles[5]);
				GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight, detailWidth, detailHeight),machineGunDestroyedCount.ToString(),guiSkin.customStyles[6]);
				
				
				GUI.Label(new Rect(detailX,detailY+detailHeight*2, detailWidth, detailHeight),"RocketLanucher",guiSkin.customStyles[5]);
				if(isRocketLanucherDestroyed){
					
					GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight*2, detailWidth, detailHeight),"1",guiSkin.customStyles[6]);
					
				}
				else{
					GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight*2, detailWidth, detailHeight),"0",guiSkin.customStyles[6]);
				}
				
				
				GUI.Label(new Rect(detailX,detailY+detailHeight*3, detailWidth, detailHeight),"Cannon Guns",guiSkin.customStyles[5]);
				GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight*3, detailWidth, detailHeight),cannonGunDestroyedCount.ToString(),guiSkin.customStyles[6]);
				
				GUI.Label(new Rect(detailX,detailY+detailHeight*4, detailWidth, detailHeight),"Oil Container",guiSkin.customStyles[5]);
				GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight*4, detailWidth, detailHeight),oilTankerDestroyedCount.ToString(),guiSkin.customStyles[6]);
				
				
				GUI.Label(new Rect(earnedX-earnedWidth/8,earnedY-earnedHeight/2.5f, earnedWidth, earnedHeight),"XP Earned:",guiSkin.customStyles[3]);
				GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight*2.6f, detailWidth/1.2f, detailHeight),xpEarn.ToString(),guiSkin.customStyles[7]);
				
				if(GUI.Button(new Rect(Screen.width*0.4f,Screen.height*0.72f,Screen.width*0.15f,Screen.height*0.12f),menuTex,guiSkin.customStyles[9])){
					showAd=true;
					
					Application.LoadLevel(0);
				}
				if(GUI.Button(new Rect(Screen.width*0.57f,Screen.height*0.72f,Screen.width*0.15f,Screen.height*0.12f),nextLevelTex,guiSkin.customStyles[9])){
					// Scenes 1 and 2 write "LevelSel" here without comparing. Scene 4 returns to
					// the menu scene.
					if(Application.loadedLevel==1){
						
						PlayerPrefs.SetInt("LevelSel",2);
						Application.LoadLevel(2);
						
					}else if(Application.loadedLevel==2){
						
						
						PlayerPrefs.SetInt("LevelSel",3);	
						Application.LoadLevel(3);
						
					}else if(Application.loadedLevel==3){
						
						if(PlayerPrefs.GetInt("LevelSel")<4)
						PlayerPrefs.SetInt("LevelSel",4);
						Application.LoadLevel(4);
						
					}else if(Application.loadedLevel==4){
						
						Application.LoadLevel(0);
						
					}
				}
				
				
				if(GUI.Button(new Rect(Screen.width*0.23f,Screen.height*0.72f,Screen.width*0.15f,Screen.height*0.12f),restartTex,guiSkin.customStyles[9])){
					Application.LoadLevel(Application.loadedLevel);
				
					print ("Level Reloaded====="+Application.loadedLevel);
					showAd=true;
					
					
					
				}
				
				
				return;
				
			}
			
		}
		
		// Unlike the completion panels, this one has no return and no gameOver update. It draws
		// after any pause content from the same call.
		if(EnemyBulletCollision.isPlayerDestroyed){
			
			
			if(showAd)
			{
				AdmobMIRETRA_Interstitial.showInterstitial();
				showAd=false;
			}


			print("Player destroyed");
			isPause=false;
			
			if(isXPPending)
				GetPreferencesData();
			
			GUI.DrawTexture(new Rect(0,0,Screen.width*1,Screen.height*1),blackFillTexture); 
			GUI.DrawTexture(new Rect(Screen.width*0.18f,Screen.height*0.16f,Screen.width*0.61f,Screen.height*0.58f),gameOverTex); 
			
			// The title is placed at a fixed 34% of screen height instead of from the title rect's
			// own y.
			GUI.Label(new Rect(titleX, Screen.height*0.34f , titleWidth, titleHeight),"Mission Status",guiSkin.customStyles[3]);
			
			
			GUI.Label(new Rect(detailX,detailY, detailWidth, detailHeight),"Enemy Tanks",guiSkin.customStyles[5]);
			GUI.Label(new Rect(detailX+detailWidth,detailY, detailWidth, detailHeight),tankDestroyedCount.ToString(),guiSkin.customStyles[6]);
			
			GUI.Label(new Rect(detailX,detailY+detailHeight, detailWidth, detailHeight),"Machine Guns",guiSkin.customStyles[5]);
			GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight, detailWidth, detailHeight),machineGunDestroyedCount.ToString(),guiSkin.customStyles[6]);
			
			
			GUI.Label(new Rect(detailX,detailY+detailHeight*2, detailWidth, detailHeight),"RocketLanucher",guiSkin.customStyles[5]);
			if(isRocketLanucherDestroyed){
				
				GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight*2, detailWidth, detailHeight),"1",guiSkin.customStyles[6]);
				
			}
			else{
				GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight*2, detailWidth, detailHeight),"0",guiSkin.customStyles[6]);
			}
			
			
			GUI.Label(new Rect(detailX,detailY+detailHeight*3, detailWidth, detailHeight),"Cannon Guns",guiSkin.customStyles[5]);
			GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight*3, detailWidth, detailHeight),cannonGunDestroyedCount.ToString(),guiSkin.customStyles[6]);
			
			GUI.Label(new Rect(detailX,detailY+detailHeight*4, detailWidth, detailHeight),"Oil Container",guiSkin.customStyles[5]);
			GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight*4, detailWidth, detailHeight),oilTankerDestroyedCount.ToString(),guiSkin.customStyles[6]);
			
			
			GUI.Label(new Rect(earnedX-earnedWidth/8,earnedY-earnedHeight/2.5f, earnedWidth, earnedHeight),"XP Earned:",guiSkin.customStyles[3]);
			GUI.Label(new Rect(detailX+detailWidth,detailY+detailHeight*2.6f, detailWidth/1.2f, detailHeight),xpEarn.ToString(),guiSkin.customStyles[7]);
			
			if(GUI.Button(new Rect(Screen.width*0.28f,Screen.height*0.72f,Screen.width*0.15f,Screen.height*0.12f),menuTex,guiSkin.customStyles[9])){

				// This button calls the interstitial directly, without the showAd gate.
				AdmobMIRETRA_Interstitial.showInterstitial();
				Application.LoadLevel(0);
			}
			if(GUI.Button(new Rect(Screen.width*0.51f,Screen.height*0.72f,Screen.width*0.15f,Screen.height*0.12f),restartTex,guiSkin.customStyles[9])){
				
				showAd=true;
				Application.LoadLevel(Application.loadedLevel);
			}
		}
		
		
	}


	/// <summary>
	/// Paths are resolved by Resources.Load against assets under a Resources folder. A missing name
	/// yields null, and the matching draw then has no texture.
	/// </summary>
	public void LoadMyResources()
	{
		pauseBtn = (Texture)Resources.Load("pause",typeof(Texture));
		pauseBG= (Texture)Resources.Load("pauseMenu",typeof(Texture));
		pauseInfBG= (Texture)Resources.Load("pauseInfoBG 1",typeof(Texture));
		blackFillTexture=(Texture)Resources.Load("blackFillout",typeof(Texture));
		
		menuTex= (Texture)Resources.Load("menu",typeof(Texture));
		nextLevelTex= (Texture)Resources.Load("next level-1",typeof(Texture));
		restartTex= (Texture)Resources.Load("restart",typeof(Texture));
		popupTex= (Texture)Resources.Load("popup",typeof(Texture));
		
		resumebtn = (Texture2D)Resources.Load("resume",typeof(Texture2D));
		
		
		gameOverTex = (Texture2D)Resources.Load("failed",typeof(Texture2D));
		levelComplete= (Texture2D)Resources.Load("won",typeof(Texture2D));
	}

	
	/// <summary>
	/// PlayerPrefs.GetInt gives 0 for an absent key. Example: stored 150 and xpPoint 40 write 190,
	/// and xpEarn becomes 190.
	/// </summary>
	public void GetPreferencesData(){
		
	int xpTotal  = PlayerPrefs.GetInt ("XPPoint");

	PlayerPrefs.SetInt ("XPPoint", xpTotal + xpPoint);
	 // Reads the value back so xpEarn reflects what was stored.
	 xpTotal  = PlayerPrefs.GetInt("XPPoint");

		isXPPending=false;
	xpEarn=xpTotal;
	
	}
	
	/// <summary>
	/// Starts the platform's large activity indicator, then yields once and ends.
	/// </summary>
	public IEnumerator Load(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0.0f);

	}
}
