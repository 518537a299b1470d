/*
 * Applies the same quality-band and frame-time scaling once at Start, for particle systems placed
 * in the scene rather than spawned from a pool. It can also delay a prewarm.
 */
using UnityEngine;
using System.Collections;

public class ParticleDensityNonSpawn : MonoBehaviour {
	public bool delayPrewarm = true;
	public float lowest;
	public float low = 0.25f;
	public float normal = 0.5f;
	public float high = 0.75f;
	
	public int burstAmountLowest;
	public int burstAmountLow;
	public int burstAmountNormal;
	public int burstAmountHigh;
	public int burstAmountHighest;
	private float originalEmission;
	
	private bool initialized;
	
	private ParticleSystem myParticleSystem;
	
void OnDespawned()
	{
		myParticleSystem.Clear();
		initialized = true;
	}
	
	/// <summary>
	/// After 0.01 s, fast-forwards the system by one full duration and plays it, so it appears
	/// already running. This happens after Start has set the scaled emission rate below.
	/// </summary>
	IEnumerator delayedStart(){
		yield return new WaitForSeconds(0.01f);	
		myParticleSystem.Simulate(myParticleSystem.duration);
		myParticleSystem.Play();
	}
	
	void Start() {
		// With delayPrewarm set, the system is stopped and cleared first, and the coroutine
		// restarts it later.
		if(delayPrewarm){
			myParticleSystem = particleSystem;
			myParticleSystem.Stop();
			myParticleSystem.Clear();
			StartCoroutine(delayedStart());
		}
		
		if(myParticleSystem == null){
			myParticleSystem = particleSystem;	
		}
		// initialized becomes true only in OnDespawned, so Start normally captures the rate set in
		// the inspector.
		if(initialized == false){
			originalEmission = myParticleSystem.emissionRate;
		}
		float aim = 1;
		
		if(GameCamera.RenderTime >= .001f){
			// For example, a render time of 0.01 gives 1 - 0.009*110 = 0.01, which is raised to
			// the 0.05 floor.
			aim = 1 - ((GameCamera.RenderTime - 0.001f) * 110 );
			if(aim < 0.05f){
				aim = 0.05f;
			}
		}
		
		// Uses the same bands as the pooled version: lowest, low, normal and high below 0.25, 0.5,
		// 0.75 and 1, and the full rate at 1 or above.
		if(QualitySettings.lodBias < 0.25f){
			myParticleSystem.emissionRate = originalEmission * lowest * aim;
			if(burstAmountLowest != 0){
				myParticleSystem.Emit(Mathf.RoundToInt(burstAmountLowest * aim));	
			}
		}else if(QualitySettings.lodBias < 0.5f){
			myParticleSystem.emissionRate = originalEmission * low * aim;
			if(burstAmountLow != 0){
				myParticleSystem.Emit(Mathf.RoundToInt(burstAmountLow * aim));	
			}
		}else if(QualitySettings.lodBias < 0.75f){
			myParticleSystem.emissionRate = originalEmission * normal * aim;
			if(burstAmountNormal != 0){
				myParticleSystem.Emit(Mathf.RoundToInt(burstAmountNormal * aim));	
			}
		}else if(QualitySettings.lodBias < 1f){
			myParticleSystem.emissionRate = originalEmission * high * aim;
			if(burstAmountHigh != 0){
				myParticleSystem.Emit(Mathf.RoundToInt(burstAmountHigh * aim));	
			}
		}else{
			myParticleSystem.emissionRate = originalEmission * aim;
			if(burstAmountHighest != 0){
				myParticleSystem.Emit(Mathf.RoundToInt(burstAmountHighest * aim));	
			}
		}
	}
}
