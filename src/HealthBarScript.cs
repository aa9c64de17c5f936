/*
 * Draws the player's health bar in the top-left corner while the game is running and the drone is
 * off. Its foreground width follows currentHealth out of 100. When
 * GameControllerScript.isHealthFall is set, currentHealth is first copied from
 * GameControllerScript.maxHealth.
 */
using UnityEngine;

[System.Serializable]
	public class HealthBarScript : MonoBehaviour {
	public Texture2D clockBG;
	public Texture2D clockFG;
	public float clockFGMaxWidth ;
	private object startTime;
	public float currentHealth ;
	private int healthBarX;
	private int healthBarY;
	private int healthBarWidth ;
	private int healthBarHeight ;

		// Start is called before the first frame update
	public virtual void Start ()
	{
				startTime = 10f;
				clockFGMaxWidth = clockFG.width;
				currentHealth = 100;
				// The bar is a third of the screen wide and an eighth of that tall, inset by half
				// its height: on a screen 1200 wide it is 400x50 at (25, 25).
				healthBarWidth = Screen.width / 3;
				healthBarHeight = healthBarWidth/8;
				healthBarX = healthBarHeight/2;
				healthBarY = healthBarX;
	}

	public virtual void OnGUI ()
	{	
	if (GameControllerScript.isPause || EnemyBulletCollision.isPlayerDestroyed || GameControllerScript.gameOver)
		return;
	float fgLength;
	if(!GameControllerScript.isHealthFall)
	fgLength = (currentHealth/100)*healthBarWidth/1.23f;
	else{
	currentHealth = GameControllerScript.maxHealth;
	fgLength = (currentHealth/100)*healthBarWidth/1.23f;
	}
	
	if (!GunScript.isDroneActive) {
				GUI.DrawTexture (new Rect (healthBarX + healthBarX*2, healthBarY + healthBarY*1.6f, fgLength, healthBarHeight - healthBarHeight*1.6f), clockFG);
				GUI.DrawTexture (new Rect (healthBarX, healthBarY, healthBarWidth, healthBarHeight), clockBG);
		}

	}
}
