/*
 * Destroys its game object at Start when QualitySettings.lodBias is at or below lodAmount, which
 * is 0.5 by default.
 */
using UnityEngine;

public class LodDisable : MonoBehaviour {

	public float lodAmount = 0.5f;
	
	void Start(){
		if(QualitySettings.lodBias <= lodAmount)
			Destroy(transform.gameObject);
	}
}
