/*
 * Area damage: a small hit of damage * 0.027 on entering the trigger, then damage * 0.63 every
 * countTime physics steps while something stays inside.
 */
using UnityEngine;

public class DamageTrigger : MonoBehaviour
{

	public float damage;
	public int countTime = 20;
	private float hitTime;
	private int counter = 0;
	private GameObject collidedObject;
	private bool canDamage=true;
	
	void FixedUpdate ()
	{
		counter++;
		// counter keeps running between contacts, so the first tick after an entry can land at
		// once. canDamage is cleared every step and only OnTriggerStay sets it again.
		if(canDamage &counter>=countTime &collidedObject!=null)
		{
			counter = 0;
			collidedObject.SendMessage("TakeDamage", damage*0.63f, SendMessageOptions.DontRequireReceiver);
		}
		canDamage= false;

	}
	void OnTriggerEnter(Collider collision)
	{
		collision.gameObject.SendMessage("TakeDamage", damage * 0.027f, SendMessageOptions.DontRequireReceiver);
	}
	void OnTriggerStay(Collider collision)
	{
		collidedObject = collision.gameObject;
		canDamage= true;
	}
}
