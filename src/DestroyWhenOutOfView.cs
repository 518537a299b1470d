/*
 * Destroys its game object once it lies more than 18 units ahead of or behind MainPosition along
 * x, depending on the two flags.
 */
using UnityEngine;

public class DestroyWhenOutOfView : MonoBehaviour {
	
	public Transform myTransform;
	
	public bool DestroyInFront = false;
	public bool DestroyBehind = true;
	
	void Start(){
		myTransform = transform;
		// The first check comes 3 seconds after Start and then once a second, so an object can
		// stay up to a second past the limit.
		InvokeRepeating("OutOfView",3,1);
	}
	
	void OutOfView(){
		if((myTransform.position.x - MainPosition.myTransform.position.x) > 18 && DestroyInFront){
			Destroy(myTransform.gameObject);
		}
		
		if((myTransform.position.x - MainPosition.myTransform.position.x) < -18 && DestroyBehind){
			Destroy(myTransform.gameObject);
		}
	}
}
