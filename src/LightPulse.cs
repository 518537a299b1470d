using UnityEngine;

/// <summary>
/// Fades a light between zero and its starting intensity, holding for DarkWaitTime at the bottom
/// and LightWaitTime at the top before reversing.
/// </summary>
public class LightPulse : MonoBehaviour {

	private float orgIntensity;
	public float FadeSpeed;
	private float orgFadeSpeed;
	public float DarkWaitTime;
	private float orgDarkWaitTime;
	public float LightWaitTime;
	private float orgLightWaitTime;
	private Light myLight;
	public bool startDark;
	public float startDelay = 0;

	// Use this for initialization
	void Start () {
		orgIntensity = light.intensity;
		orgFadeSpeed = FadeSpeed;
		orgDarkWaitTime = DarkWaitTime;
		orgLightWaitTime = LightWaitTime;
		myLight = light;
		if (startDark == true)
			myLight.intensity = 0;
	}
	
	void FixedUpdate () {
		
		if (startDelay > 0)
		{
			// Counts down in 0.02 steps per fixed update, which matches real seconds only with a
			// 0.02 s fixed timestep.
			startDelay -= 0.02f;
			return;
		}
		
		myLight.intensity += 0.02f*FadeSpeed;
		
		if(myLight.intensity <= 0) {
			FadeSpeed = 0;
			DarkWaitTime -= 0.02f;
			if (DarkWaitTime <= 0) {
				// Flipping the stored speed reverses the direction. With FadeSpeed 2 and intensity
				// 1, a full fade takes 25 steps.
				orgFadeSpeed = orgFadeSpeed * -1;
				FadeSpeed = orgFadeSpeed;
				DarkWaitTime = orgDarkWaitTime;
			}
		} else if (myLight.intensity >= orgIntensity) {
			FadeSpeed = 0;
			LightWaitTime -= 0.02f;
			if (LightWaitTime <= 0) {
				orgFadeSpeed = orgFadeSpeed * -1;
				FadeSpeed = orgFadeSpeed;
				LightWaitTime = orgLightWaitTime;
			}
		}
	}
}
