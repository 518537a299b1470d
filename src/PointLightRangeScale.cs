/*
 * Shrinks a light's range as GameCamera.RenderTime rises from 0.003 to 0.009, and restores it
 * below 0.003.
 */
using UnityEngine;

public class PointLightRangeScale : MonoBehaviour {

	public float Range;
	private Light myLight;

	void Start () {
		myLight = gameObject.light;
		}
	
	void Update () {
		if (GameCamera.RenderTime >= 0.003f)
		{
			if  (GameCamera.RenderTime > 0.009f)
			{
				myLight.range = 0.0f;
			}
			else
			{
				// At 0.006 the factor is 1 - 0.003*166.67 = 0.5.
				myLight.range = Range * (1-((GameCamera.RenderTime-0.003f)*166.67f));
			}
		}
		else if (myLight.range != Range)
		 {
			myLight.range = Range;
		 }
	}
}
