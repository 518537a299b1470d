/*
 * Moves a flying enemy forward under constant thrust along x and turns it round with yaw torque
 * when something lies ahead or when it is more than 50 units ahead of MainPosition. It fires
 * bursts of pooled bullets while facing along x and damages the player on contact. It deactivates
 * when killed, when more than 32 units behind MainPosition, or when more than 8 units above or
 * below the origin. Update chooses targetRotation and the shots; FixedUpdate applies thrust and
 * torque.
 */
using UnityEngine;
using PathologicalGames;

public class Fly : MonoBehaviour {

	public float speed = 5;
	private Transform myTransform;
	private Rigidbody myRigidbody;
	public float hitpoints = 2;
	public GameObject targetDamage;
	public GameObject explosion;
	public GameObject chunks;
	public GameObject trail;
	public GameObject fly;
	public int points = 5;
	private Quaternion targetRotation;
	public GameObject BulletSpawn;
	public GameObject Bullet;
	public string bulletName;
	private bool canShoot;
	private int shotCounter;
	public int shotsfireperburst = 6;
	private float shotWait;
	private float shotTotalTime;
	public float waitbeforeburst = 2;
	
	// Use this for initialization
	void Start ()
	{
		// Scaled once in Start; FixedUpdate's forward force uses this value on every step.
		speed *= DifficultyManagement.AiSpeedMultiplier;
		
		if (Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			
			gameStartup.CacheSpawnables(targetDamage, 5);
			gameStartup.CacheSpawnables(explosion, 10);
			gameStartup.CacheSpawnables(chunks, 8);
			gameStartup.CacheSpawnables(trail, 10);
			gameStartup.CacheSpawnables(Bullet, 10);
		}
		
		myTransform = transform;
		myRigidbody = rigidbody;
		InvokeRepeating("DestroyCheck", 5f, 5f);
		
		// The starting target equals the spawn rotation, so the fly does not turn until something
		// retargets it.
		targetRotation = myTransform.rotation;
		
		// The first burst waits waitbeforeburst seconds, and shots within a burst are 0.1 s apart.
		shotTotalTime = waitbeforeburst;
	}
	
	void FixedUpdate()
	{	
		myRigidbody.AddRelativeForce(Vector3.forward * speed);
		
		// Yaw error is wrapped into -180 to 180 for the short turn, e.g. target 270 and current 90
		// give exactly 180, which is kept as is; gain 0.6 per degree as world torque.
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
	}
	
	void DestroyCheck()
	{
		// Checked every 5 s after a 5 s delay, through Start's InvokeRepeating.
		if(myTransform.position.y > 8 | myTransform.position.y < - 8)
		{
			gameObject.SetActive(false);
		}	
	}
	// Update is called once per frame
	void Update () 
	{
		DeathCheck();
		
		if(myTransform.position.x < MainPosition.myTransform.position.x - 32) //behind player 32
		{
			gameObject.SetActive(false);
		}
		if(myTransform.rotation.eulerAngles.y > 265 & myTransform.rotation.eulerAngles.y < 275 & !canShoot)
		{	
			canShoot = true;	
		}
		else if(myTransform.rotation.eulerAngles.y > 85 & myTransform.rotation.eulerAngles.y < 95 & !canShoot)
		{
			canShoot = true;	
		}
		else
		{
			canShoot = false;
		}
		//handles when to shoot
		shotWait += Time.deltaTime;
		
		// When the count is reached, the following frame resets it and restarts the
		// waitbeforeburst pause.
		if(canShoot & shotCounter < shotsfireperburst & shotWait > shotTotalTime)
		{
			shotTotalTime = 0.1f;
			shotWait = 0;
			Shoot();
		}
		else if(shotCounter >= shotsfireperburst)
		{
			shotCounter = 0;
			shotTotalTime = waitbeforeburst;
			shotWait = 0;
		}
		// Far ahead of MainPosition, the fly is turned back toward smaller x.
		if(myTransform.position.x > MainPosition.myTransform.position.x + 50) //infront of player 50
		{
			targetRotation = Quaternion.Euler(new Vector3(0, 270, 0));
		}
		//checks for objects in front of fly
		if(Physics.SphereCast(new Ray(myTransform.position, myTransform.forward),
                              0.4f, Mathf.Abs(myRigidbody.velocity.x * 0.38f) + 2))
		{		
			// Only a fly already within 5 degrees of 90 or 270 reverses, so a hit during a turn
			// does not retarget it. The cast above reaches 0.38 of the x speed plus 2 units, e.g.
			// 5.8 at x speed 10.
			if(myTransform.rotation.eulerAngles.y <= 95 & myTransform.rotation.eulerAngles.y >= 85)
			{	
				fly.animation.Play("wingtilt");
				targetRotation = Quaternion.Euler(new Vector3(0, 270, 0));
			}
			else if(myTransform.rotation.eulerAngles.y <= 275 & myTransform.rotation.eulerAngles.y >= 265)
			{
				fly.animation.Play("wingtilt");
				targetRotation = Quaternion.Euler(new Vector3(0, 90, 0));
			}
		}
	}
	
	void OnCollisionStay(Collision collision)
	{	
		if(collision.gameObject.layer == LayerMask.NameToLayer("Player"))
		{
			// Squared relative speed plus 6, scaled by deltaTime times 40: at 5 units/s and
			// deltaTime 0.02 this is (1.5 + 6) times 0.8, so 6.
			float collisionDamage = (0.06f * collision.relativeVelocity.magnitude * collision.relativeVelocity.magnitude + 6) * 
				Time.deltaTime * 40;
			
			collision.gameObject.SendMessage("TakeDamage", collisionDamage);
		}
	}
	
	public void DeathCheck()
	{
		if(hitpoints <= 0.0f)
		{	
			Vector3 position = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
			PoolManager.Pools["Normal Explosion"].Spawn (explosion.transform, position, Quaternion.identity);
			PoolManager.Pools["Chunks2"].Spawn (chunks.transform, position, Quaternion.identity);
			Transform clone = PoolManager.Pools["Trail"].Spawn (trail.transform, position, Quaternion.identity);
			clone.rigidbody.velocity = myRigidbody.velocity;
			
			GameStartup.AddScore (points);
			
			// Only flies worth more than 11 points count toward StatKeeper.sth.
			if(points > 11)
			{	
				StatKeeper.sth += 1;	
			}
			
			gameObject.SetActive(false);
		}
	}
	public virtual void TakeDamage(float damage)
	{	
		// Hits of 1 or more show the damage effect; smaller ones only lower hitpoints.
		if(damage >= 1.0f)
		{
			PoolManager.Pools["Target Damage"].Spawn (targetDamage.transform, 
			                                   myTransform.position, Quaternion.identity);
		}
		
		hitpoints -= damage;	
	}
	
	void Shoot()
	{	
		Transform spawned = PoolManager.Pools[bulletName].Spawn(Bullet.transform, BulletSpawn.transform.position, myTransform.rotation); // Shot bullet
		// Unlike Duck's bullets, these start from rest, so only the 1400 force scaled by the
		// projectile multiplier sets their speed.
		spawned.rigidbody.velocity = new Vector3(0, 0, 0);
		spawned.rigidbody.AddForce(myTransform.forward * 1400 * 
		                           DifficultyManagement.ProjectileSpeedMultiplier);
		
		shotCounter += 1;
	}
}
