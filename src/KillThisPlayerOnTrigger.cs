/*
 * Deals damage up the hierarchy when this trigger touches a Structure or Obstacle layer. A hit
 * outside the bounds kills at once: more than 10.8 behind the scrolling anchor, or beyond 7.5 up
 * or down. While contact lasts, OnTriggerStay sets crush and sends the growing crushDamage.
 * FixedUpdate adds 0.1 to it and clears the flag each step, and Update zeroes it once contact
 * ends.
 */
using UnityEngine;


public class KillThisPlayerOnTrigger : MonoBehaviour
{

	
	private Transform myTransform;
	
	private bool crush = false;
	private float crushDamage = .2f;
	
	void Start ()
	{
		
		myTransform = transform;
	}
	
	void Update ()
	{
		if (!crush)
		{
			crushDamage = 0;
		}
	}
	
	void FixedUpdate ()
	{
		
		if (crush)
		{
			// Example: steady contact sends 0.1, then 0.2, then 0.3 as the steps go on.
			crushDamage = crushDamage + .1f;
			
			crush = false;
		}
	}
	
	void OnTriggerEnter (Collider collider)
	{
		if (collider.gameObject.layer == LayerMask.NameToLayer("Structure")
		|| collider.gameObject.layer == LayerMask.NameToLayer("Obstacle"))
		{
			// Colliders tagged this way never deal entry damage; they kill only out of bounds.
			if (collider.gameObject.tag == "No Impact Damage")
			{
				if (myTransform.position.x - MainPosition.myTransform.position.x < -10.8f
				||	myTransform.position.y < -7.5f
				||	myTransform.position.y > 7.5f)
				{
					gameObject.SendMessageUpwards("TakeDamage", 999999);
				}
			}
			else if (myTransform.position.x - MainPosition.myTransform.position.x < -10.8f
			||		 myTransform.position.y < -7.5f 
			||		 myTransform.position.y > 7.5)
			{
				gameObject.SendMessageUpwards("TakeDamage", 999999);
			}
			else if (collider.gameObject.tag == "Crush")
			{
				// Crush-tagged colliders deal a flat 50 on entry and on every stay call.
				gameObject.SendMessageUpwards("TakeDamage", 50);
			}
			else
			{
				gameObject.SendMessageUpwards("TakeDamage", 10);
			}
		}
	}
	
	void OnTriggerStay (Collider collider)
	{
		if((collider.gameObject.layer == LayerMask.NameToLayer("Structure")
		|| collider.gameObject.layer == LayerMask.NameToLayer("Obstacle"))
		&& collider.gameObject.tag != "No Impact Damage")
		{
			crush = true;
			
			if (collider.gameObject.tag == "Crush")
			{
				gameObject.SendMessageUpwards("TakeDamage", 50);
			}
			else
			{
				gameObject.SendMessageUpwards("TakeDamage", crushDamage);
			}
		}
	}
}
