/*
 * Keeps hit points for one robot part. TakeDamage lowers them and spawns a hit effect for hits of
 * 1 or more. Update handles the one-time death: it disables the collider, spawns explosion and
 * chunk effects, adds score and destroys the children. A repeating Smoke call emits smoke and
 * occasional sparks after death.
 */
using UnityEngine;
using PathologicalGames;

public class RobotGuardianCollider : MonoBehaviour {
	
	Transform myTransform;
	
	public float hitpoints = 100;
	
	public GameObject smoke;
	
	public GameObject sparks;
	
	public GameObject explosion;
	
	private bool dead = false;
	
	public GameObject targetDamage;
	
	public string explosionName;
	
	public GameObject chunks;
	public string chunksName;
	
	public int points = 100;

	void Start () {
		
		if (Time.timeSinceLevelLoad < 0.1f){
			GameStartup globalManager = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			if (smoke != null) {
				globalManager.CacheSpawnables(smoke, 15);
			}
			
			if (sparks != null) {
				globalManager.CacheSpawnables(sparks, 15);
			}
			globalManager.CacheSpawnables(explosion, 5);
			globalManager.CacheSpawnables(targetDamage, 20);
			globalManager.CacheSpawnables(chunks, 5);
		}
		
		myTransform = transform;
		
		
		// A lower lodBias means sparser smoke: below 0.25 it emits every 0.42 s, at 1 or above
		// every 0.03 s.
		float smokeSpawnRate = 0.03f;
			
		if (QualitySettings.lodBias < 0.25f) {
			smokeSpawnRate = 0.42f;
		} else if (QualitySettings.lodBias < 0.5f) {
			smokeSpawnRate = 0.27f;
		} else if (QualitySettings.lodBias < 0.75f) {
			smokeSpawnRate = 0.13f;
		} else if (QualitySettings.lodBias < 1f) {
			smokeSpawnRate = 0.06f;
		}

		InvokeRepeating("Smoke", 0f, smokeSpawnRate);
	}

	void Update () {
		// dead makes the death effects and score happen once.
		if (hitpoints <= 0 && dead == false) {
			dead = true;
			
			collider.enabled = false;
			
			PoolManager.Pools[explosionName].Spawn(explosion.transform,new Vector3(myTransform.position.x,myTransform.position.y,myTransform.position.z), Quaternion.Euler(0, 0, 0));
			PoolManager.Pools[chunksName].Spawn(chunks.transform,new Vector3(myTransform.position.x,myTransform.position.y,myTransform.position.z), Quaternion.Euler(0, 0, 0));
			
			int numChildren = myTransform.childCount;
			GameStartup.AddScore(points);
			for (int i = 0; i < numChildren; i++) {
				Destroy(myTransform.GetChild(i).gameObject);
			}
		}
	}
	
	void Smoke () {
		if (hitpoints <= 0) {
			if (smoke != null) {
				PoolManager.Pools["Damage Smoke Less"].Spawn(smoke.transform, new Vector3(myTransform.position.x,myTransform.position.y,myTransform.position.z), Quaternion.Euler(0, 0, 0));
			}
			if (sparks != null){
				// Each tick has about a 10% chance of sparks.
				int rand = Random.Range(0, 100);

				if (rand < 10) {
					PoolManager.Pools["Spark Flow"].Spawn(sparks.transform, new Vector3(myTransform.position.x,myTransform.position.y,myTransform.position.z), Quaternion.Euler(0, 0, 0));
				}
			}
		}
	}
	
	public virtual void TakeDamage (float damage) {
		
		// Hits under 1 still subtract hit points but show no hit effect.
		if (damage >= 1) {
			PoolManager.Pools["Target Damage"].Spawn(targetDamage.transform, myTransform.position, Quaternion.identity);
		}
		hitpoints -=  damage;
	}
}
