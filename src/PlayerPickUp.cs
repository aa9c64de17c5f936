/*
 * Reacts to the player entering trigger colliders, sorted by tag. Oil drums raise
 * FirstPersonControl.maxFuel to 100, ammo adds 10 to GameControllerScript.cannonRocket, and power
 * raises GameControllerScript.maxHealth to 100; each of these pickups is then destroyed.
 */
using UnityEngine;

[System.Serializable]
public class PlayerPickUp : MonoBehaviour {


	
	public virtual void OnTriggerEnter (Collider other) {
	print(other.name);
	
	if(other.gameObject.tag == "OilDrum")
	{
	    // Adding the shortfall sets fuel to exactly 100: from 40, the missing 60 brings it to 100.
	    float missingFuel =  100 - FirstPersonControl.maxFuel;
		FirstPersonControl.maxFuel += missingFuel;
		Destroy(other.gameObject);
	}
	
		if(other.gameObject.tag == "AmmoPickup")
	{
	    GameControllerScript.cannonRocket += 10;
		Destroy(other.gameObject);
	
	}
	
	if(other.gameObject.tag == "PowerPickup")
	{
	    int missingHealth =  100 - GameControllerScript.maxHealth;
	    GameControllerScript.maxHealth += missingHealth;
		Destroy(other.gameObject);
    }
	if(other.gameObject.tag == "Fench"){
	 
	 other.gameObject.collider.isTrigger = false;
	 }
	 else
	 {
	 	 other.gameObject.collider.isTrigger = true;
	 }
	}
}
