/*
 * Every 0.05 seconds sets the particle start size to 2 while MainPosition.boosting is true, and to
 * 0.98 otherwise.
 */
using UnityEngine;

public class ShipExhaust : MonoBehaviour
{
	private ParticleSystem pSystem;

	// Use this for initialization
	void Start ()
	{
		pSystem = GetComponent<ParticleSystem>();
		InvokeRepeating("ExhaustCheck",0f,0.05f);
	}
	void ExhaustCheck()
	{
		if(MainPosition.boosting)
		{
			pSystem.startSize = 2f;
		}
		else
		{
			pSystem.startSize = 0.98f;
		}
	}

}
