/*
 * Destroys its game object after WaitFrames Update calls: with 0 it goes on the first Update, with
 * 2 on the third.
 */
using UnityEngine;

public class DestroyOnStart : MonoBehaviour {
	
	public int WaitFrames = 0;

	// Update is called once per frame
	void Update () {
		if(WaitFrames <= 0){
			Destroy(gameObject);
		}else{
			WaitFrames -= 1;
		}
	}
}
