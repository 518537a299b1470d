/*
 * When spawned, moves every child to this object's position and flags each Chunkmovement child to
 * replay its animation.
 */
using UnityEngine;

public class ChunkyExplosion : MonoBehaviour {

	
	private Transform myTransform;
	
	void OnSpawned()
	{
		
		myTransform = transform;
		
		foreach(Transform child in myTransform)
		{
			child.position = myTransform.position;
			
			if(child.GetComponent<Chunkmovement>() != null) {
				child.GetComponent<Chunkmovement>().resetAnimation = true;
			}
		}
	}
}
