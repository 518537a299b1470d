/*
 * Drives the main scene light. The static dimIt flag blacks the light out and slows time, after
 * which both recover. Shadow softness shrinks with speed and render time, and shadow strength can
 * fade with camera distance.
 */
using UnityEngine;

public class SceneLight : MonoBehaviour {
	
	public MainPosition MainPosition;
	public float Softness = 2.31f;
	public float SoftnessFade = 5f;
	public Color ambiantLightColor = new Color(0.2f, 0.2f, 0.2f, 1f);
	
	public bool useAmbiantLightColor = true;
	public bool useMainPosition = true;

	private Light myLight;
	private float speed;
	private float RenderTime;
	private int multiplier;
	private bool HardShadows;
	
	//for distance fade
	public bool distanceFade;
	public Transform MainCamera;
	public Transform DistanceReference;
	
	private float lightIntensity;
	
	//Used for dimming for explosion
	public static bool dimIt;

	// Use this for initialization
	void Start () {
		
		//Turn this back off if it is on
		dimIt = false;
		
		if (useAmbiantLightColor) {
			RenderSettings.ambientLight = ambiantLightColor;
		}
		
		
		
		myLight = light;
		lightIntensity = myLight.intensity;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (dimIt)
		{
			myLight.intensity = 0;
			// Time scale drops by 22 per second of scaled frame time until it would pass 0.1. At
			// that point it is pinned at 0.1 and the flag is cleared.
			if (Time.timeScale - Time.deltaTime*22 > 0.1f) {
				Time.timeScale -= Time.deltaTime*22;
			} else {
				Time.timeScale = 0.1f;
				dimIt = false;
				myLight.intensity = 0;
			}
		}
		else if (myLight.intensity < lightIntensity)
		{
			// Light regains one unit of intensity per scaled second while time speeds back up.
			// Overshooting the stored intensity snaps both back to normal.
			myLight.intensity += Time.deltaTime;
			if (Time.timeScale + Time.deltaTime*3 <= 1.0f) {
				Time.timeScale += Time.deltaTime*3;
			}
			
			if (myLight.intensity > lightIntensity)
			{
				myLight.intensity = lightIntensity;
				Time.timeScale = 1.0f;
			}
		}
		
		if (QualitySettings.lodBias >= 0.75)
		{
			multiplier = 1;
			if (GameCamera.RenderTime >= 0.003f)
			{	
				// Keeping RenderTime between 0.003 and 0.008 holds the softness factor below
				// between 0 and 1.
				RenderTime = Mathf.Min(GameCamera.RenderTime, 0.008f);
				if (GameCamera.RenderTime > 0.01f)
				{
					multiplier = 0;
					HardShadows = true;
				}
				else
				{
					HardShadows = false;
				}
			}
			else
			{
				RenderTime = 0.003f;
				HardShadows = false;
			}
			
			// Speed is clamped to the range 4 to 7.5, and above 7.5 shadows go hard.
			if (useMainPosition)
			{
				if (MainPosition.speed < 4)
				{
					speed = 4;
				}
				else if (MainPosition.speed > 7.5)
				{
					HardShadows = true;
					speed = 7.5f;
				}
				else
				{
					speed = MainPosition.speed;
				}
			}
			
			if (HardShadows) 
			{
				myLight.shadows = LightShadows.Hard;
			}
			else
			{
				myLight.shadows = LightShadows.Soft;
				
				// Each factor runs from 1 down to 0 over its range. Speed 5.75 and render time
				// 0.0055 give 0.5 * 0.5 = 0.25, turning softness 2.31 into about 0.58.
				float ShadowSoftPercentage = (((1-((speed-4) * 0.2857f)) * (1-((RenderTime-0.003f)*200))) * multiplier);
				myLight.shadowSoftness = Softness * ShadowSoftPercentage;
				myLight.shadowSoftnessFade = SoftnessFade * ShadowSoftPercentage;			
			}
		}
		
		if (distanceFade)
		{
			float distance = Vector3.Distance(MainCamera.position, DistanceReference.position);
			if (distance > QualitySettings.shadowDistance)
			{
				distance = QualitySettings.shadowDistance;
			}
			
			// Equals (shadowDistance - distance) / (shadowDistance - 3.48): 1 at distance 3.48 and
			// 0 at the shadow distance. With 40 and 21.74 it is 0.5.
			myLight.shadowStrength = (distance - QualitySettings.shadowDistance) * -1 * (1/((3.48f - QualitySettings.shadowDistance) * -1));
		}
	}
}
