/*
 * When the pool spawns this object, it hides it if the last measured GameCamera render time, in
 * seconds, has reached RenderTimeLimit.
 */
using UnityEngine;

public class FrameRateDisable : MonoBehaviour {

	public float RenderTimeLimit = 0.02f;

	void OnSpawned(){
		if(GameCamera.RenderTime >= RenderTimeLimit){
			gameObject.SetActive(false);
		}
	}
}
