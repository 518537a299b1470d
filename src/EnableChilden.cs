/*
 * Activates every direct child of this object, either at once in Start or, when AfterOneFrame is
 * set, after a short wait.
 */
using UnityEngine;
using System.Collections;

public class EnableChilden : MonoBehaviour {

	Transform myTransform;
	public bool AfterOneFrame = false;
	
	void Start () {
		myTransform = transform;
		
		if(!AfterOneFrame){
			for(int i = 0; i < myTransform.childCount; i++){
				myTransform.GetChild(i).gameObject.SetActive(true);
			}
		}else{
			StartCoroutine(LateEnable());
		}
	}
	
	IEnumerator LateEnable(){
		// WaitForSeconds always yields at least one frame, so with AfterOneFrame the children wake
		// after Start has finished on this frame.
		yield return new WaitForSeconds(0.01f);
		for(int i = 0; i < myTransform.childCount; i++){
			myTransform.GetChild(i).gameObject.SetActive(true);
		}
	}
}
