/*
 * Every 0.4 s, starting after 1 s, sets the emission rate from the quality band and from how far
 * the main rigidbody's x speed exceeds 2.45. The speed term drops out once the player has no
 * hitpoints.
 */
using UnityEngine;

public class ParticleRateVelocityBased : MonoBehaviour {

	private ParticleSystem myParticleSystem;
	private float originalEmission;
	public float lowest;
	public float low = 0.25f;
	public float normal = 0.5f;
	public float high = 0.75f;
	private float velocity;
	public float densitySpeedMultiplier = 3;
	
	private Player myPlayer;
	private GameObject playerShip;
	
	void Start() {
		myParticleSystem = particleSystem;
		originalEmission = myParticleSystem.emissionRate;
		InvokeRepeating("Check", 1, 0.4f);
		// Needs an object tagged Player that carries a Player component.
		playerShip = GameObject.FindGameObjectWithTag("Player");
		myPlayer = playerShip.GetComponent<Player>();
	}
	
	void Check(){
		if(myPlayer.hitpoints > 0){
			// The factor is excess*densitySpeedMultiplier + 1. An x speed of 3.45 with a
			// multiplier of 3 gives 4 times the band rate. At 2.45 or below the factor is 1.
			velocity = MainPosition.myRigidbody.velocity.x - 2.45f;
			if(velocity < 0){
				velocity = 0;
			}
		}else{
			velocity = 0;
		}
		if(QualitySettings.lodBias < 0.25f){
			myParticleSystem.emissionRate = originalEmission * lowest * ((velocity*densitySpeedMultiplier) + 1);
		}else if(QualitySettings.lodBias < 0.5f){
			myParticleSystem.emissionRate = originalEmission * low * ((velocity*densitySpeedMultiplier) + 1);
		}else if(QualitySettings.lodBias < 0.75f){
			myParticleSystem.emissionRate = originalEmission * normal * ((velocity*densitySpeedMultiplier) + 1);
		}else if(QualitySettings.lodBias < 1f){
			myParticleSystem.emissionRate = originalEmission * high * ((velocity*densitySpeedMultiplier) + 1);
		}else{
			myParticleSystem.emissionRate = originalEmission * ((velocity*densitySpeedMultiplier) + 1);
		}
	}
}
