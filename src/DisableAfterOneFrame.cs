/*
 * Counts Update calls and destroys its game object on the second one.
 */
using UnityEngine;

public class DisableAfterOneFrame : MonoBehaviour {
	int frameCount;
	
	void Update() {
		frameCount += 1;
		
		if(frameCount == 2)
			Destroy(gameObject);
				
	}
}
