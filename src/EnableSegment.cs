/*
 * Keeps a level segment's children inactive until MainPosition comes within reach, then switches
 * them on in batches across several checks. It turns itself off once it has fallen far enough
 * behind. Any ConstantForce stays disabled until activation completes. CheckActive runs on a
 * repeating invoke that begins after checkActiveDelay; this lets Level and LevelSegments stagger
 * segments by setting that delay before Start reads it.
 */
using UnityEngine;
using System.Collections;

public class EnableSegment : MonoBehaviour {

	Transform myTransform;
	GameObject myGameObject;
	public float checkActiveDelay = 2;
	public float Size = 20f;
	public int percentEnabledPerFrame = 25;
	public float checkRate = 0.2f;
	public bool StartActive = false;
	public bool DontDie = false;
	private bool isActive = false;
	private int activateOrder = 0;
	
	private ConstantForce myConstantforce;
	
	void Start () {
		myTransform = transform;
		myGameObject = gameObject;
		// The force is cached and disabled only when the segment starts inactive, so the re-enable
		// step applies only to that case.
		if(constantForce != null && !StartActive){
			myConstantforce = constantForce;
			myConstantforce.enabled = false;
		}
		
		if(!StartActive){
			DeactivateChildren();
		}else{
			isActive = true;
		}
		
		InvokeRepeating("CheckActive",checkActiveDelay,checkRate);
	}
	
	IEnumerator DelayedDeactivate(){
		// Deactivation happens after this short wait, and it also resets isActive and
		// activateOrder, so a segment that has already activated can be armed again by
		// LevelSegments.EnableChildren.
		yield return new WaitForSeconds(0.01f);
		if(!StartActive){
			int childCount = myTransform.childCount;
			for(int i = 0; i < childCount; i++){
				myTransform.GetChild(i).gameObject.SetActive(false);
			}	
			
			isActive = false;
			activateOrder = 0;
		}
	}
	
	public void DeactivateChildren(){
		StartCoroutine(DelayedDeactivate());
	}
	
	void CheckActive(){
		// Activation begins once MainPosition's x plus Size + 4 passes the segment's x.
		if(((MainPosition.myTransform.position.x + (Size+4)) > myTransform.position.x) && !isActive){
			int childCount = myTransform.childCount;
			
			// Each pass enables the next percentEnabledPerFrame share of children: with 8 children
			// at 25, the passes cover 0–1, 2–3, 4–5 and 6–7.
			for(int i = Mathf.RoundToInt(childCount * (activateOrder *0.01f)); i < Mathf.RoundToInt(childCount*(activateOrder*.01f + percentEnabledPerFrame*.01f)) && i < childCount; i++){
				if(myTransform.GetChild(i))
					myTransform.GetChild(i).gameObject.SetActive(true);
			}
			activateOrder += percentEnabledPerFrame;
			// Only after the full 100 percent is the segment marked active and its force released.
			if(activateOrder >= 100){
				isActive = true;
				if(myConstantforce != null){
					myConstantforce.enabled = true;
				}
			}
		}
			
		// More than Size units behind MainPosition along x, the whole segment object is
		// deactivated unless DontDie is set.
		if(((myTransform.position.x - MainPosition.myTransform.position.x) < (Size * -1f)) && !DontDie && myGameObject.activeSelf){
			myGameObject.SetActive(false);
		}
	}
}
