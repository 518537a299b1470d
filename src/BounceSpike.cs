/*
 * Drives a bouncing enemy that keeps a fixed speed on each axis while physics flips its direction,
 * damages the player on contact and, once its hitpoints reach zero, spawns pooled death effects,
 * adds score and deactivates itself. Start scales the speeds and pre-caches effects. Update
 * enforces the speeds and checks for death every frame. TakeDamage lowers hitpoints, and the next
 * Update acts on the result.
 */
using UnityEngine;
using PathologicalGames;

public class BounceSpike : MonoBehaviour
{
	
	//SHIP INFO
	public float xspeed;                                             //X
	public float yspeed = 20f;                                      //Y
	public float hitpoints = 20f;
	public int points = 20;
	
    public float damageMultiplier = 0.1f;
	
	//Speciality Objects
	public GameObject explosion;
	public GameObject chunks;
	public GameObject trail;
	public GameObject targetDamage;
	

	//END
	//Common Vars Storage
	private Rigidbody myRigidbody;
	public Transform myTransform;
	//END

	//START
	void Start ()
	{
		// Scaling happens once in Start, so changing the multiplier later does not affect spikes
		// that are already running.
		xspeed*=DifficultyManagement.AiSpeedMultiplier;
		yspeed*=DifficultyManagement.AiSpeedMultiplier;
		
		// Only objects present within the first 0.1 s after a level loads pre-cache their effect
		// prefabs; spikes spawned later rely on those caches already existing.
		if(Time.timeSinceLevelLoad < 0.1f){
			GameStartup myGameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			myGameStartup.CacheSpawnables(explosion, 10);
			myGameStartup.CacheSpawnables(chunks, 5);
			myGameStartup.CacheSpawnables(trail, 5);
			myGameStartup.CacheSpawnables(targetDamage, 8);
		}
		
		
		myRigidbody = rigidbody;
		myTransform = transform;
	}
	//END

	//START
	void Update(){
		
		// Sets vertical speed to exactly yspeed and keeps its sign, so collisions reverse
		// direction but never change the speed. With yspeed 20: vy 5 becomes 20, vy -30 becomes
		// -20, and vy 0 counts as upward and becomes 20. Z is zeroed to keep motion in the XY
		// plane.
		if(myRigidbody.velocity.y >= 0 & myRigidbody.velocity.y < yspeed){
			myRigidbody.velocity =  new Vector3(myRigidbody.velocity.x, yspeed, 0);
		}else if(myRigidbody.velocity.y <= 0 & myRigidbody.velocity.y > -yspeed){
			myRigidbody.velocity =  new Vector3(myRigidbody.velocity.x, -yspeed, 0);		 
		}else if(myRigidbody.velocity.y > yspeed){
			myRigidbody.velocity =  new Vector3(myRigidbody.velocity.x, yspeed, 0);
		}else if(myRigidbody.velocity.y < -yspeed){
			myRigidbody.velocity =  new Vector3(myRigidbody.velocity.x, -yspeed, 0);
		}
		
		// Same rule for x. If xspeed is left at 0, every branch sets vx to 0, so the spike moves
		// only vertically.
		if(myRigidbody.velocity.x >= 0 & myRigidbody.velocity.x < xspeed){
			myRigidbody.velocity =  new Vector3(xspeed, myRigidbody.velocity.y, 0);
		}else if(myRigidbody.velocity.x <= 0 & myRigidbody.velocity.x > -xspeed){
			myRigidbody.velocity =  new Vector3(-xspeed, myRigidbody.velocity.y, 0);		 
		}else if(myRigidbody.velocity.x > xspeed){
			myRigidbody.velocity =  new Vector3(xspeed, myRigidbody.velocity.y, 0);
		}else if(myRigidbody.velocity.x < -xspeed){
			myRigidbody.velocity =  new Vector3(-xspeed, myRigidbody.velocity.y, 0);
		}
		
		if(hitpoints <= 0 ){
			Vector3 spawnPos = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
			PoolManager.Pools["Normal Explosion"].Spawn(explosion.transform, spawnPos, Quaternion.identity);
			PoolManager.Pools["Chunks4"].Spawn(chunks.transform, spawnPos, Quaternion.identity);
			// The trail inherits the spike's current velocity, so it keeps flying the same way
			// after death.
			Transform trailClone = PoolManager.Pools["Trail"].Spawn(trail.transform, spawnPos, Quaternion.identity);
			trailClone.rigidbody.velocity = myRigidbody.velocity;
			
			GameStartup.AddScore(points);
			// With the default 20 points this counter is untouched; only spikes configured above
			// 21 points count.
			if(points > 21){
				StatKeeper.sth++;
			}
			// Deactivated rather than destroyed, matching the pooled effects; this also stops
			// Update, so death is handled once.
			gameObject.SetActive(false);
		}
	}
	//END

	//START
	//Damage Detection
	void OnCollisionStay (Collision collision)
	{
		if(collision.gameObject.layer == LayerMask.NameToLayer("Player")) {
			
			// Damage grows with the square of relative speed, plus a flat 20. With multiplier 0.1,
			// speed 10 and deltaTime 0.02: 0.1*100*0.02*40 = 8, plus 20 gives 28.
			float damage = (damageMultiplier * collision.relativeVelocity.magnitude *collision.relativeVelocity.magnitude)*Time.deltaTime*40 + 20; 
			collision.gameObject.SendMessage("TakeDamage", damage);
		}
	}
	//END
	
	void OnCollisionEnter (Collision collision)
	{
		if(collision.gameObject.layer == LayerMask.NameToLayer("Player")) {
			
			// Uses the same formula as OnCollisionStay, so the first contact frame deals damage
			// here and later contact frames deal it there.
			float damage = (damageMultiplier * collision.relativeVelocity.magnitude *collision.relativeVelocity.magnitude)*Time.deltaTime*40 + 20; 
			collision.gameObject.SendMessage("TakeDamage", damage);
		}
	}

	public virtual void TakeDamage(float damage){
		// The hit marker appears only for damage of at least 1, but hitpoints drop for any amount;
		// death is detected in the next Update.
		if(damage >= 1){
			PoolManager.Pools["Target Damage"].Spawn(targetDamage.transform, myTransform.position, Quaternion.identity);
		}
		hitpoints = hitpoints - damage;
	}
}
