/*
 * Every frame, adds force along the object's forward axis scaled by bulletspeed, so the body keeps
 * speeding up.
 */
using UnityEngine;

[System.Serializable]
public class CannonBullet : MonoBehaviour {

	
	public int bulletspeed;
	public Transform bullet ;
	
	public virtual void Update () {
	
	rigidbody.AddForce(transform.TransformDirection(0,0, bulletspeed));
	}
}
