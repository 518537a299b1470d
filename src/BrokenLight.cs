using UnityEngine;

public class BrokenLight : MonoBehaviour {
	
	private Light myLight;
	private float orgIntensity;
	public bool startDark;
	public float startDelay = 0;

	// Use this for initialization
	void Start () {
		myLight = light;
		orgIntensity = light.intensity;
		
		if (startDark == true)
			myLight.intensity = 0;

		// Runs every 0.1 seconds from the first frame.
		InvokeRepeating("brokenLight",0,0.1f);
	}
	
	void brokenLight () {
		if (startDelay > 0)
		{
			// The delay is reduced by the 0.1 seconds between calls.
			startDelay -= 0.1f;
		}
		else
		{
			myLight.intensity = Random.Range(0,orgIntensity);
		}
	}
}
