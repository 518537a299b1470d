/*
 * Staggers the first activation check of each child segment by 0.047 seconds, and can reactivate
 * all segments so they wait for the player again.
 */
using UnityEngine;

public class LevelSegments : MonoBehaviour {

	Transform myTransform;
	
	float CheckActiveDelaySet = 0.5f;
	
	void Start () {
		myTransform = transform;
		for(int i = 0; i < myTransform.childCount; i++){
			myTransform.GetChild(i).GetComponent<EnableSegment>().checkActiveDelay = CheckActiveDelaySet;
			CheckActiveDelaySet += 0.047f;
		}
	}
	
	public void EnableChildren(){
		for(int i = 0; i < myTransform.childCount; i++){
			myTransform.GetChild(i).gameObject.SetActive(true);
			// Reactivating the segment and then calling DeactivateChildren hides its contents and
			// resets its progress, so CheckActive switches it on again as MainPosition approaches.
			myTransform.GetChild(i).GetComponent<EnableSegment>().DeactivateChildren();
		}
	}
}
