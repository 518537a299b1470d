/*
 * Runs on the game camera. It strips post effects according to QualitySettings.lodBias, and times
 * each render into the static RenderTime that other scripts read. It also shakes the camera's
 * rotation for about a second after DoShake. Update toggles antialiasing each frame from speed and
 * render cost, then either steps the shake or restores the original rotation.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour {

	private Transform myTransform;
	private float ShakeIntensity;
	private float orgShakeIntensity;
	private float elapsedTime = 0;
	private Quaternion OriginalRot;
	public MainPosition MainPosition;
	
	private AntialiasingAsPostEffect AA;
	
	void Start(){
		// The tiers stack: at lodBias 0.6, depth of field and bloom are off but antialiasing stays
		// on; below 0.25, all four effects are off.
		if(QualitySettings.lodBias < 1){
			if(gameObject.GetComponent<DepthOfFieldScatter>() != null){
				gameObject.GetComponent<DepthOfFieldScatter>().enabled = false;
			}
			if(QualitySettings.lodBias < 0.75f){
				gameObject.GetComponent<FastBloom>().enabled = false;
				if(QualitySettings.lodBias < 0.5f){
					gameObject.GetComponent<AntialiasingAsPostEffect>().enabled = false;
					if(QualitySettings.lodBias < 0.25f){
						gameObject.GetComponent<AmplifyColorEffect>().enabled = false;
					}
				}
			}
		}
		
		myTransform = transform;
		OriginalRot = myTransform.rotation;
		orgShakeIntensity = ShakeIntensity;
		
		AA = GetComponent<AntialiasingAsPostEffect>();
	}
	
	
	private float TimeBeforeRender;
	public static float RenderTime;
	
	/// <summary>
	/// The gap between the pre-render and post-render timestamps is this camera's render time in
	/// seconds.
	/// </summary>
	void OnPreRender(){
		TimeBeforeRender = Time.realtimeSinceStartup;
	}
	
	void OnPostRender(){
		RenderTime = Time.realtimeSinceStartup - TimeBeforeRender;
	}
	
	void Update () {
		// Antialiasing turns off at high speed or when a render took over 5 ms, and it comes back
		// only if lodBias allows it, matching the tier chosen in Start.
		if(global::MainPosition.speed > 5 || RenderTime > 0.005f){
			AA.enabled = false;
		}else{
			if(QualitySettings.lodBias >= 0.5f)
				AA.enabled = true;
		}
		
		if(Shaking && elapsedTime < 1){
			if(Time.timeScale > 0.1f){
				// Each quaternion component is jittered by up to 20 percent of the current
				// intensity; while time is nearly stopped, the rotation holds at the original.
				myTransform.rotation = new Quaternion(OriginalRot.x + Random.Range(-ShakeIntensity, ShakeIntensity)*0.2f, OriginalRot.y + Random.Range(-ShakeIntensity, ShakeIntensity)*0.2f, OriginalRot.z + Random.Range(-ShakeIntensity, ShakeIntensity)*0.2f, OriginalRot.w + Random.Range(-ShakeIntensity, ShakeIntensity)*0.2f);
			}else{
				myTransform.rotation = new Quaternion(OriginalRot.x, OriginalRot.y, OriginalRot.z, OriginalRot.w);
			}
			elapsedTime += Time.deltaTime;
			// Intensity falls linearly to zero over one second: at elapsed 0.5 it is half of the
			// value passed to DoShake.
			ShakeIntensity = (1-elapsedTime)*orgShakeIntensity;
		}else if(Shaking){
			
			myTransform.rotation = new Quaternion(OriginalRot.x, OriginalRot.y, OriginalRot.z, OriginalRot.w);
			Shaking = false;
		}
	}
	
	public void DoShake(float damage){
		// damage is clamped to ±0.05, so a hit of 0.2 shakes exactly like 0.05.
		elapsedTime = .01f;
		
		if(damage > 0.05f){
			damage = 0.05f;
		}else if(damage < -0.05f){
			damage = -0.05f;
		}
	
		ShakeIntensity = damage;
		orgShakeIntensity = damage;
		Shaking = true;
	}
	
	/// <summary>
	/// Being static, the shaking flag is shared by every GameCamera instance, while intensity and
	/// elapsed time stay per instance.
	/// </summary>
	static bool Shaking = false;
}
