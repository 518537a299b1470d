/*
 * Plays the particle system once it is less than 18 units ahead of the main position on x, and
 * stops and clears it once it is more than 18 units behind.
 */
using UnityEngine;

public class PlayPsysWhenVisible : MonoBehaviour {

	private ParticleSystem myParticleSystem;
	private Transform myTransform;
	
	void Start () {
		myParticleSystem = particleSystem;
		myTransform = transform;
	}
	
	void Update () {
		if(myTransform.position.x - MainPosition.myTransform.position.x < 18 & myParticleSystem != null){
			myParticleSystem.Play();
		}
		// Past -18 both checks pass each frame, and Stop runs after Play, so the system ends
		// stopped.
		if(myTransform.position.x - MainPosition.myTransform.position.x < -18 & myParticleSystem != null){
			myParticleSystem.Stop();
			myParticleSystem.Clear();
		}
	}
}
