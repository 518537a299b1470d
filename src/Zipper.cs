/*
 * Steers a flying enemy toward the player's side while dodging obstacles. Update decides the
 * values: a target yaw facing the player, a vertical speed that keeps it between heights of -8 and
 * 8, and a forward speed that drops to a slow reverse when a sphere cast ahead finds something.
 * FixedUpdate turns those values into forces and a turning torque. Contact damages the player, and
 * DeathCheck spawns debris, scores and deactivates the object once hitpoints reach zero.
 */
using UnityEngine;
using PathologicalGames;

public class Zipper : MonoBehaviour {
	
	private Transform myTransform;
	private Rigidbody myRigidbody;
	public float speed = 5f;
	private Transform player;
	private float upspeed;
	private float forwardspeed;
	public float hitpoints = 2;
	public int points = 5;
	public GameObject targetDamage;
	public GameObject explosion;
	public GameObject chunks;
	public GameObject trail;
	private float switched;
	public LayerMask includeLayers;
	public float damageMultiplier = 0.06f;
	private Quaternion targetRotation;
	private bool upspeedgo;

	// Use this for initialization
	void Start ()
	{
		// Applied once at start, so the difficulty multiplier scales every later use of speed,
		// including dodges and reversing.
		speed *= DifficultyManagement.AiSpeedMultiplier;
		// Cache on startup
		if(Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			gameStartup.CacheSpawnables(targetDamage, 5);
			gameStartup.CacheSpawnables(explosion, 10);
			gameStartup.CacheSpawnables(chunks, 8);
			gameStartup.CacheSpawnables(trail, 10);
		}
		
		if (GameObject.Find ("!PlayerShip") != null)
		{ 
		    player  = GameObject.Find ("!PlayerShip").transform;
		}
		
		forwardspeed = speed;

		
		myTransform	= transform;	 // cache transform
		myRigidbody = rigidbody;
	}
	
	// Fixed Update is called 50 times per second. Needs to be same in Time Frame Settings
	void FixedUpdate ()
	{
		myRigidbody.AddRelativeForce (Vector3.forward * forwardspeed);  // because Fixed Update is 50 times per second and
		myRigidbody.AddRelativeForce (Vector3.up * upspeed);  			// update is variable times per second, we cache these Forces
		
		// If the difference over 180, then we need to go the other way
		if (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y > 180f)
		{
			// The yaw gap is wrapped into ±180 so the turn takes the short way: target 270 and
			// current 10 give 260, then -100, and a torque of -100 × 0.6 = -60.
			myRigidbody.AddTorque (0f, (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y-360f)* 0.02f * 30f,0f,ForceMode.VelocityChange);
		}
		else if (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y < -180f)
		{		
			myRigidbody.AddTorque (0f, (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y+360f)* 0.02f * 30f,0f,ForceMode.VelocityChange);
		}
		else
		{
			myRigidbody.AddTorque (0f, (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y)* 0.02f * 30f,0f,ForceMode.VelocityChange);
		}

		// Any upspeed below 3, negative values included, shrinks 5% per step while the path ahead
		// is clear; values of 3 or more are left as they are.
		if (upspeedgo && upspeed < 3f)
		{
			upspeed *= 0.95f;
		}
	}

	// Update is called once per frame
	void Update ()
	{	
		DeathCheck ();
		if (myTransform.position.y > 8) upspeed = -speed; // keep it in level 8
		else if (myTransform.position.y < -8) upspeed = speed;
		
		if (player != null)
		{
			if (myTransform.position.x < player.position.x)
			{
				// Yaw 90 faces the player when it is to the right, and 270 when it is to the left.
				targetRotation = Quaternion.Euler(new Vector3(0,90,0));
			}
			else
			{
				targetRotation = Quaternion.Euler(new Vector3(0,270,0));
			}

			switched -= Time.deltaTime;
			upspeedgo = false;
			
			// The probe lengthens with horizontal speed: at an x velocity of 10 it reaches 10 ×
			// 0.38 + 2 = 5.8 units.
			if (Physics.SphereCast(new Ray(myTransform.position,myTransform.forward),0.4f,Mathf.Abs(myRigidbody.velocity.x * 0.38f) + 2,includeLayers))
			{
				// Dodges toward the player's height, diving when at or above the player and
				// climbing when below.
				if (myTransform.position.y >= player.transform.position.y)
				{
					if (switched <= 0)
					{
						upspeed = -speed;
						// The integer overload of Random.Range returns 0 to 3, so the next
						// direction change waits up to 3 whole seconds, or none at all.
						switched = Random.Range(0,4);
					}
				}
				else
				{
					if (switched <= 0)
					{
						upspeed = speed;
						switched = Random.Range(0,4);
						
					}
				}
				// A blocked path makes it back up slowly at a fifth of its speed.
				forwardspeed = -speed*0.2f;
			}
			else
			{
				forwardspeed = speed;
				upspeedgo = true;
			}
		}
	}
	
	void OnCollisionEnter (Collision collision)
	{
			// Any collision flips the vertical direction, bouncing it off floors, ceilings and
			// other bodies.
			upspeed = -upspeed;
	}

	void OnCollisionStay (Collision collision)
	{
		// Do damage
		if (collision.gameObject.layer == LayerMask.NameToLayer ("Player"))	// its faster to define the layer name, than referencing the index number
		{
		    // At a speed of 10 with the default multiplier: 0.06 × 100 + 6 = 12, times a 0.02 s
		    // physics step × 40, gives 9.6 per contact step.
		    float collisionDamage = (damageMultiplier * collision.relativeVelocity.magnitude * collision.relativeVelocity.magnitude + 6f) * Time.deltaTime * 40f;
			collision.gameObject.SendMessage ("TakeDamage", collisionDamage);
		}
	}

	public void DeathCheck ()
	{
		if (hitpoints <= 0)
		{
			Vector3 myposition = new Vector3 (myTransform.position.x, myTransform.position.y, myTransform.position.z);
			PoolManager.Pools["Normal Explosion"].Spawn (explosion.transform, myposition, Quaternion.identity);
			PoolManager.Pools["Chunks2"].Spawn (chunks.transform, myposition, Quaternion.identity);
			Transform trailClone = PoolManager.Pools["Trail"].Spawn (trail.transform, myposition, Quaternion.identity);
			trailClone.rigidbody.velocity = myRigidbody.velocity;
			GameStartup.AddScore(points);
			// Vertical Incorporated ACHIEVEMENT
			if (points > 15)
			{
				StatKeeper.sth++;	
			}
			// Deactivating the object keeps the spawns and score from repeating after death.
			gameObject.SetActive(false);
		}
	}
	
	public virtual void TakeDamage (float damage)	// comes from projectile
	{
		// Hits under 1 damage lower hitpoints without spawning the hit effect.
		if (damage >= 1)
		{
			PoolManager.Pools["Target Damage"].Spawn (targetDamage.transform, myTransform.position, Quaternion.identity);
		}
		
		hitpoints -= damage;
	}
}
