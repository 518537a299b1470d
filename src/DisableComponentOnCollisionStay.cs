using UnityEngine;

// used to pause rigidbody on certain colisions while on the ground, then unpauses when they are no longer colliding with that object
public class DisableComponentOnCollisionStay : MonoBehaviour {
	
	public Rigidbody myRigidbody;
	public bool disableRigidbody;
	public string collisionTag;
	
	void FixedUpdate()
	{
		myRigidbody.isKinematic = false;
	}
	
	void OnCollisionStay(Collision collision)
	{
		if(disableRigidbody && collision.gameObject.tag == collisionTag) // chunk settled on the ground
		{
			myRigidbody.isKinematic = true;
		}
	}
}
