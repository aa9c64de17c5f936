using UnityEngine;

[System.Serializable]
public class EnemyBulletCollision : MonoBehaviour {

	[System.NonSerialized] public static bool isPlayerDestroyed;

	// Each enemy bullet takes 10 from the shared health and starts the health bar's fall; the
	// player is destroyed once health reaches 0.
	public virtual void OnTriggerEnter (Collider other) {
	if(other.gameObject.tag == "EnemyBullet")
	{
	    GameControllerScript.isHealthFall = true;
	    GameControllerScript.maxHealth -= 10;
		Destroy(other.gameObject);
		if(GameControllerScript.maxHealth <= 0)
		isPlayerDestroyed = true;
	}
	}
}
