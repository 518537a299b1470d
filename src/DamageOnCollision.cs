/*
 * Sends this object's damage value to a TakeDamage receiver on anything in the Player layer that
 * collides with it or enters its trigger.
 */
using UnityEngine;

public class DamageOnCollision : MonoBehaviour {

	public float damage = 9999;

	void OnCollisionEnter (Collision collision)
	{
		if(collision.gameObject.layer == LayerMask.NameToLayer("Player"))
		{
			collision.gameObject.SendMessage("TakeDamage",damage);
		}
	}

	void OnTriggerEnter (Collider collider)
	{
		if(collider.gameObject.layer == LayerMask.NameToLayer("Player"))
		{
			collider.gameObject.SendMessage("TakeDamage",damage, SendMessageOptions.DontRequireReceiver);
		}
	}
}
