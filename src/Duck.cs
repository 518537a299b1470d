/*
 * Steers an enemy ship toward the player's height, keeps it facing along the x axis, fires bursts
 * of bullets and dies into pooled effects. Update reads the player's position, sets
 * targetRotation, forwardspeed and upspeed, and runs the shot timer and the death check.
 * FixedUpdate turns those values into thrust, and into torque that closes the gap to
 * targetRotation. Other objects lower hitpoints through TakeDamage, and the next Update's
 * DeathCheck then deactivates the ship instead of destroying it.
 */
using UnityEngine;
using PathologicalGames;

public class Duck : MonoBehaviour {

	private Transform myTransform;
	private Rigidbody myRigidbody;
	private Transform player;
	public GameObject BulletSpawn;
	public GameObject Bullet;
	public string bulletName;
	public GameObject explosion;
	public GameObject chunks;
	public GameObject trail;
	public GameObject targetDamage;
	private float upspeed;
	private float forwardspeed;
	/// <summary>
	/// Seconds left before the vertical thrust direction may be chosen again; counts down every
	/// frame in Update.
	/// </summary>
	private float switched;
	/// <summary>
	/// Seconds of reverse thrust left after the path ahead was last blocked; forward thrust resumes
	/// once this reaches zero.
	/// </summary>
	private float backupTime;
	private bool canShoot;
	private int shotCounter;
	private float shotWait;
	private float shotTotalTime;
	private Quaternion targetRotation;
	
	public int bulletTotal = 6;
	public float speed = 5;
	public float hitpoints = 10;
	public int points = 20;

	// Use this for initialization
	void Start() 
	{
		// Scaled before forwardspeed copies it below, so the difficulty multiplier reaches every
		// thrust value derived from speed.
		speed *= DifficultyManagement.AiSpeedMultiplier;
		
		// Only instances present in the first tenth of a second after level load register their
		// prefabs with GameStartup's pools, with 10, 10, 5, 5 and 6 copies.
		if (Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			
			gameStartup.CacheSpawnables(explosion, 10);
			gameStartup.CacheSpawnables(Bullet, 10);
			gameStartup.CacheSpawnables(chunks, 5);
			gameStartup.CacheSpawnables(trail, 5);
			gameStartup.CacheSpawnables(targetDamage, 6);
		}
		
		if(GameObject.Find("!PlayerShip")!= null)
		{
			player = GameObject.Find("!PlayerShip").transform;
		}
		
		forwardspeed = speed;
		myTransform = transform;
		myRigidbody = rigidbody;
		
		// The first shot waits 0.2 s; later bursts use the 2 s pause that Update sets.
		shotTotalTime = 0.2f;
		
		// Every 5 s, starting 5 s after Start, deactivates the ship once it is more than 26 units
		// above or below the origin.
		InvokeRepeating("DestroyCheck", 5f, 5f);
	}

	void FixedUpdate()
	{	
		myRigidbody.AddRelativeForce(Vector3.forward * forwardspeed);
		myRigidbody.AddRelativeForce(Vector3.up * upspeed);
		
		// Each axis error is wrapped into -180 to 180 so the ship turns the short way, e.g. target
		// yaw 10 and current 350 give -340, plus 360, so +20. Yaw uses world torque with gain 0.6
		// per degree; pitch and roll below use local torque with gain 3.
		if(targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y > 180)
		{	
			myRigidbody.AddTorque(0, (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y - 360) * 0.02f * 30, 0, ForceMode.VelocityChange);
		}
		else if(targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y < -180)
		{	
			myRigidbody.AddTorque(0, (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y + 360) * 0.02f * 30, 0, ForceMode.VelocityChange);
		}
		else
		{	
			myRigidbody.AddTorque(0, (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y) * 0.02f * 30, 0, ForceMode.VelocityChange);
		}
		
		if(targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x > 180)
		{
			myRigidbody.AddRelativeTorque((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x - 360) * 0.02f * 150, 0, 0, ForceMode.VelocityChange);
		}
		else if(targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x < -180)
		{
			myRigidbody.AddRelativeTorque((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x + 360) * 0.02f * 150, 0, 0, ForceMode.VelocityChange);
		}
		else
		{
			myRigidbody.AddRelativeTorque((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x) * 0.02f * 150, 0, 0, ForceMode.VelocityChange);
		}
		
		if(targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z > 180)
		{
			myRigidbody.AddRelativeTorque(0, 0, (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z - 360) * 0.02f * 150, ForceMode.VelocityChange);
		}
		else if(targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z < -180)
		{
			myRigidbody.AddRelativeTorque(0, 0, (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z + 360) * 0.02f * 150, ForceMode.VelocityChange);
		}
		else
		{
			myRigidbody.AddRelativeTorque(0, 0, (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z) * 0.02f * 150, ForceMode.VelocityChange);
		}
	}
	
	void DestroyCheck()
	{
		if(myTransform.position.y > 26 | myTransform.position.y < -26)
		{
			gameObject.SetActive(false);
		}	
	}
	// Update is called once per frame
	void Update () 
	{	
		if(GameObject.Find("!PlayerShip")!= null)
		{
			player = GameObject.Find("!PlayerShip").transform;
		}
		// rotation check for shooting
		if(myTransform.rotation.eulerAngles.y > 265 & myTransform.rotation.eulerAngles.y < 275 & !canShoot)
		{	
			canShoot = true;	
		}
		else if(myTransform.rotation.eulerAngles.y > 85 & myTransform.rotation.eulerAngles.y < 95& !canShoot)
		{
			canShoot = true;	
		}
		else
		{
			canShoot = false;
		}
		// Within a burst, shots are 0.1 s apart; once bulletTotal shots have gone, the counter
		// resets and the next burst waits 2 s. Shooting also needs the yaw within 5 degrees of 90
		// or 270, i.e. facing along x.
		shotWait += Time.deltaTime;
		
		if(canShoot & shotCounter < bulletTotal & shotWait > shotTotalTime)
		{
			shotTotalTime = 0.1f;
			shotWait = 0;
			Shoot();
		}
		else if(shotCounter >= bulletTotal)
		{
			shotCounter = 0;
			shotTotalTime = 2;
			shotWait = 0;
		}
		
		DeathCheck();

		// Ships more than 13 units from MainPosition along x lose collisions, and because
		// avoidance below needs an enabled collider they then just thrust forward at full speed.
		if(Mathf.Abs(MainPosition.myTransform.position.x - myTransform.position.x) > 13)
		{
			collider.enabled = false;	
		}
		else
		{
			collider.enabled = true;	
		}
		
		// move to same height.
		if(player != null)
		{	
			// Pitch is three degrees per unit of height difference, so a ship 2 units above the
			// player aims 6 degrees; yaw 90 faces toward larger x when left of the player, 270
			// toward smaller x otherwise.
			if(myTransform.position.x < player.position.x)
			{
				targetRotation = Quaternion.Euler(new Vector3((myTransform.position.y - player.position.y) * 3, 
				                                                   90, 0));
			}
			else
			{
				targetRotation = Quaternion.Euler(new Vector3((myTransform.position.y - player.position.y) * 3, 
				                                                   270, 0));
				
			}
		}
		switched -= Time.deltaTime;
		
		if(collider.enabled && player != null)
		{
			// Blocked when a 0.75 radius sphere cast hits something within half the x speed plus 2
			// units (x speed 8 gives 6 units), or when the player is closer than 4.5 units along
			// x.
			if(Physics.SphereCast(new Ray(myTransform.position, myTransform.forward),
                              		  0.75f, Mathf.Abs(myRigidbody.velocity.x * 0.5f) + 2)|
        		Mathf.Abs(myTransform.position.x - player.position.x) < 4.5f)
			{
				if(myTransform.position.y >= player.transform.position.y)
				{
					if(switched <= 0)
					{
						// Pushes down at 15% of speed while at or above the player's height; speed
						// 5 gives -0.75.
						upspeed = -speed * 0.15f;
						// Random.Range with ints excludes the maximum, so the vertical push holds
						// for 1, 2 or 3 seconds before it may flip.
						switched = Random.Range(1,4);
					}
				}
				else
				{
					if(switched <= 0)
					{
						upspeed = speed * 0.15f;
						switched = Random.Range(1,4);
					}
				}
				// Gentle reverse thrust of 5% of speed, kept for 0.7 s after the last blocked
				// frame.
				forwardspeed = -speed * 0.05f; 
				backupTime = 0.7f;
			}
			else
			{
				backupTime -= Time.deltaTime;
				if(backupTime <= 0)
				{
					if(myTransform.position.x < player.position.x)
					{
						forwardspeed = speed; 
					}
					else
					{
						// Right of the player, forward thrust drops to 16% of speed.
						forwardspeed = speed * 0.16f; 
					}
				}
				// Once the way is clear, the vertical push decays by a tenth each frame.
				upspeed *= 0.9f;
			}
		}
		else
		{	
			forwardspeed = speed; 
		}
	}
	void Shoot()
	{
		Transform spawned = PoolManager.Pools[bulletName].Spawn(Bullet.transform,
		                                              		   BulletSpawn.transform.position,
		                                            		   myTransform.rotation); // Shot bullet
		// The bullet starts with the ship's velocity, then gets a forward force of 900 scaled by
		// the projectile difficulty multiplier.
		spawned.rigidbody.velocity = myRigidbody.velocity; // Bullet gets ship's velocity
		spawned.rigidbody.AddForce(myTransform.forward * 900 * 
		                           DifficultyManagement.ProjectileSpeedMultiplier);
		
		shotCounter++;
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		// Any collision reverses vertical thrust, so the ship bounces off what it hit.
		upspeed = -upspeed;
	}
	
	void OnCollisionStay(Collision collision)
	{
		if(collision.gameObject.layer == LayerMask.NameToLayer("Player"))
		{
			// Grows with the square of relative speed plus a flat 10: at 5 units/s and deltaTime
			// 1/60 it is 0.1 times 25 times 1, plus 10, so 12.5 per contact step.
			float damage = 0.1f * collision.relativeVelocity.magnitude * collision.relativeVelocity.magnitude *
				Time.deltaTime * 60 + 10;
			
			collision.gameObject.SendMessage("TakeDamage", damage);
		}
	}
	
	public void DeathCheck()
	{
		if(hitpoints <= 0.0f)
		{	
			Vector3 position = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
			
			PoolManager.Pools["Normal Explosion"].Spawn(explosion.transform, position, Quaternion.identity);
			PoolManager.Pools["Chunks4"].Spawn(chunks.transform, position, Quaternion.identity);
			Transform clone = PoolManager.Pools["Trail"].Spawn(trail.transform, position, Quaternion.identity);
			clone.rigidbody.velocity = myRigidbody.velocity;
			
			GameStartup.AddScore (points);
			
			// Only ships worth more than the default 20 points count toward StatKeeper.sth.
			if(points > 20)
			{	
				StatKeeper.sth += 1;	
			}
			
			// Deactivated rather than destroyed; hitpoints is not reset here.
			gameObject.SetActive(false);
		}
	}
	
	public virtual void TakeDamage(float damage)
	{	
		// Hits of 1 or more spawn the damage effect; smaller per-step damage only lowers
		// hitpoints.
		if(damage >= 1.0f)
		{
			PoolManager.Pools["Target Damage"].Spawn (targetDamage.transform, 
			                                   myTransform.position, Quaternion.identity);
		}
		
		hitpoints -= damage;	
	}
}
