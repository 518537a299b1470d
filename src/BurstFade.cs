/*
 * Flashes a light that gets a slightly randomised intensity each time it is spawned from a pool,
 * then dims by fadespeed per second until it reaches zero.
 */
using UnityEngine;

public class BurstFade : MonoBehaviour {
	public float fadespeed = 8;
	private Light myLight;
	public float intensity = 4;
	
	public bool destroyAfterFade = false;
	public bool despawnAfterFade = false;
	public string poolName;


	void OnSpawned()
	{
		if (myLight == null)
		{
			myLight = light;
		}
		myLight.intensity = intensity + Random.Range(-.5f, .5f);
	}
	// Update is called once per frame
	void Update () {
		if (myLight == null)
			myLight = light;
		myLight.intensity -= fadespeed * Time.deltaTime;
		
		if (myLight.intensity <= 0) {
			myLight.intensity = 0;
			// Once dark, each frame has a 9 in 100 chance of despawning, because the integer range
			// yields 0 to 99.
			if (despawnAfterFade && Random.Range(0,100) > 90)
			{
				PathologicalGames.PoolManager.Pools[poolName].Despawn(gameObject.transform);
			}
			if (destroyAfterFade) {
				Destroy(transform.gameObject);
			}
		}
	}
}
