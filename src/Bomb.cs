/*
 * Reacts to any trigger contact by adding a "bomb" item to StatKeeper and pushing and damaging
 * objects within radius on layers 9, 16, 17 and 20. It then deactivates itself and spawns the
 * explosion from the pool named by explosionName.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{

	public float power = 250f;
	public float radius = 6f;
	public float damage = 75f;
	private Transform myTransform;
	public GameObject explosion;
	public string explosionName;
	
	// Use this for initialization
	void Start () {
		if (Time.timeSinceLevelLoad < 0.1f)
		{
			// Only an object that exists within the first 0.1 s of the level asks the startup
			// object to cache five explosions.
			GameStartup gameStartup = (GameObject.FindGameObjectWithTag("Startup")).GetComponent<GameStartup>();
			gameStartup.CacheSpawnables(explosion,5);
		}
		myTransform = transform;
	}
	
	void OnTriggerEnter (Collider collision) {
		StatKeeper.addItem("bomb","na");
		
		Vector3 pos = myTransform.position;
		Collider[] hitColliders = Physics.OverlapSphere (pos, radius, (1<<9) + (1<<16) + (1<<17) + (1<<20));
		foreach(Collider nearbyObject in hitColliders) {
			if (nearbyObject) {
				if (!nearbyObject.collider.isTrigger && nearbyObject.rigidbody && nearbyObject) {
					nearbyObject.rigidbody.AddExplosionForce (power, pos, radius, 0f);
				}
				float distance = (myTransform.position - nearbyObject.transform.position).magnitude;
				// Damage falls off linearly with distance and is then doubled. At distance 3 with
				// radius 6, scale is 0.5 and damage is 75*0.5*2 = 75.
				float scale = 1.0f - (distance/radius);
				
				if (scale < 0.0f)
					scale = 0.0f;


				nearbyObject.collider.gameObject.SendMessage("TakeDamage", damage*scale*2, SendMessageOptions.DontRequireReceiver);

			}
		}

		Vector3 location = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
		gameObject.SetActive(false);
		PathologicalGames.PoolManager.Pools[explosionName].Spawn(explosion.transform, location, Quaternion.identity);
	}
}
