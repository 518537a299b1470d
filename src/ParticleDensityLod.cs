/*
 * On each spawn from a pool, sets the emission rate and an optional one-off burst from the
 * QualitySettings.lodBias band and a frame-time factor. OnDespawned clears the particles and marks
 * the original rate as captured. Later spawns therefore scale from the first rate, not from an
 * already reduced one.
 */
using UnityEngine;

public class ParticleDensityLod : MonoBehaviour {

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
	void OnSpawned() {
		if(myParticleSystem == null){
			myParticleSystem = particleSystem;	
		}
		if(initialized == false){
			originalEmission = myParticleSystem.emissionRate;
		}
		// aim stays 1 below 0.001 render time and otherwise drops by 110 per unit, with a floor of
		// 0.05. For example, 0.005 gives 1 - 0.004*110 = 0.56.
		float aim = 1;
		
		if(GameCamera.RenderTime >= .001f){
			aim = 1 - ((GameCamera.RenderTime - 0.001f) * 110 );
			if(aim < 0.05f){
				aim = 0.05f;
			}
		}
		
		// The bands run: below 0.25 uses lowest, below 0.5 low, below 0.75 normal, below 1 high,
		// and anything else gets the full rate. A burst of zero skips Emit.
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
