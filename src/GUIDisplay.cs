/*
 * Shows an on-screen count of slow frames next to the last camera render time.
 */
using UnityEngine;

public class GUIDisplay : MonoBehaviour {
	
	private int badFrame = 0;
	private int ReallyBadFrame = 0;
	
	void Start(){
		
	}
	
	void Update(){
		// A frame longer than 0.018 seconds extends the current slow streak, and any faster frame
		// resets it.
		if(Time.deltaTime > 0.018f){
			badFrame += 1;
		}else{
			badFrame = 0;
		}
		// After the first 3 seconds of the level, every frame from the second onward in a slow
		// streak adds one to the displayed count.
		if(Time.timeSinceLevelLoad > 3){
			if(badFrame >= 2){
				ReallyBadFrame += 1;
			}
		}
	}
	
	public void OnGUI(){
		GUI.Box(new Rect(Screen.width * 0.9f,70,100,20),"!: " + ReallyBadFrame);
		GUI.Box(new Rect(Screen.width * 0.9f,95,100,20),"R" + GameCamera.RenderTime);
	}
}
