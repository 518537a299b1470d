/*
 * On level start, clears score and stats, records the level start time and the selected location
 * and level, and flags RepeatElement to restart. It then staggers its child segments' first
 * activation checks.
 */
using UnityEngine;

public class Level : MonoBehaviour {

	Transform myTransform;
	
	float CheckActiveDelaySet = 0.5f;
	
	void Start () {
		GameStartup.score = 0;
		
		FinishLine.LevelTime = Time.timeSinceLevelLoad;
		RepeatElement.restart = true;
		
		StatKeeper.resetStats();
		StatKeeper.level = Map.LocationSelected.ToString() + ";" + Map.LevelSelected.ToString();
		
		myTransform = transform;
		for(int i = 0; i < myTransform.childCount; i++){
			myTransform.GetChild(i).GetComponent<EnableSegment>().checkActiveDelay = CheckActiveDelaySet;
			// Delays run 0.5, 0.547, 0.594 and so on; they take effect only if this runs before
			// each child's EnableSegment.Start, and every child needs an EnableSegment.
			CheckActiveDelaySet += 0.047f;
		}
		
		// Removes itself when its Start runs on frame 2.
		if(Time.frameCount == 2){
			Destroy(gameObject);
		}
	}
}
