/*
 * Every frame, checks whether the particle system is still alive and destroys the game object once
 * it is not.
 */
using UnityEngine;

public class DestoryPsys : MonoBehaviour {

	private ParticleSystem myParticleSystem;
	
	void Start () {
		myParticleSystem = particleSystem;
	}
	
	void Update () {
		if(!myParticleSystem.IsAlive()){
			Destroy(gameObject);	
		}
	}
}
