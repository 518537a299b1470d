/*
 * Drives a walking enemy that patrols back and forth, fires bursts of pooled bullets, and dies
 * into pooled explosion and chunk effects. Update sets targets each frame: a desired speed that
 * alternates between full and slowed, and a target heading of 90 or 270 degrees that flips when
 * the ground ahead ends or something blocks the way. FixedUpdate then pushes the rigidbody toward
 * those targets with forces and torque. TakeDamage only lowers hitpoints, and the death effects,
 * score and deactivation happen on the next Update through DeathCheck.
 */
using UnityEngine;
using PathologicalGames;

public class Scorpion : MonoBehaviour
{
	private Transform myTransform;
	private Rigidbody myRigidbody;
	private Animation myAnimation;
	public float gravity = 1.0f;
	public float speed = 5.0f;
	
	public float WalkForSeconds = 4.0f;
	public float StopForSeconds = 2.0f;
	public Transform bulletTransform;
	public Transform gun;
	public GameObject mesh;
	Quaternion targetRotation;
	private float targetY;
	private bool turning;
	private float currentSpeed;
	private float tryforspeed;
	private float walkTimer;
	
	public GameObject targetDamage;
	public GameObject explosion;
	public GameObject chunks;
	public GameObject Bullet;
	public string bulletName;
	private int shotCounter;
	private float shotWait;
	private float shotTotalTime;
	public int bulletTotal = 3;
	public float shotWaitTime;
	
	
	public float hitpoints;

	
	public int points;
	
	void Start()
	{
		// Only during the first tenth of a second after a level loads does it ask the "Startup"
		// object to pre-cache the pooled prefabs that this enemy spawns later.
		if(Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			gameStartup.CacheSpawnables(explosion, 15);
			gameStartup.CacheSpawnables(targetDamage, 15);
			gameStartup.CacheSpawnables(chunks, 5);
			gameStartup.CacheSpawnables(Bullet, 10);
		}
		//Creates Game Object Control - used to control objects in scene
		myTransform = transform;
		myRigidbody = rigidbody;
		myAnimation = mesh.animation;
		targetY = myTransform.rotation.eulerAngles.y;
		
		// A heading within 3 degrees of 90 keeps 90, and any other heading targets 270; for
		// example, spawning at y = 180 gives targetY 270, so it turns to face that way.
		if(myTransform.rotation.eulerAngles.y > 87 && myTransform.rotation.eulerAngles.y < 93 )
		{
			targetY = 90;
		}
		else
		{
			targetY = 270;
		}
		targetRotation = Quaternion.Euler(new Vector3(0,targetY,0));
		currentSpeed = speed;
		// With integer arguments Random.Range returns 0 to 4, which staggers when each scorpion
		// first switches between walking and slowing.
		walkTimer = Random.Range(0,5);
		myAnimation["Walk"].speed = currentSpeed * 0.3f;
		tryforspeed = speed;
		// With shotWait at -1 and shotTotalTime at 0, the first shot comes about one second after
		// Start.
		shotWait = -1;
	}
	
	void FixedUpdate() 
	{
		// Gravity is applied in local space, so it pulls along the body's own down axis.
		myRigidbody.AddRelativeForce(Vector3.down * gravity); 
		myRigidbody.AddRelativeForce(Vector3.forward * currentSpeed); // push forward
		// Speed moves 0.08 per physics step toward tryforspeed and never settles, so it hovers
		// within 0.08 of it; slowing from 5 to 1.5 takes about 44 steps.
		if(currentSpeed < tryforspeed)
		{
			currentSpeed += 0.08f;
		}
		else
		{
			currentSpeed -= 0.08f;
		}
		//rotate
		if(targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y > 180)
		{
			myRigidbody.AddTorque(0,((targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y) - 360 ) *0.02f*80,0, ForceMode.Acceleration);
		}
		else if(targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y < -180)
		{
			myRigidbody.AddTorque(0,((targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y) + 360 ) *0.02f*80,0, ForceMode.Acceleration);
		}
		else
		{
			myRigidbody.AddTorque(0,(targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y) *0.02f*80,0, ForceMode.Acceleration);
		}
	}
	
	void Update()
	{
		DeathCheck();
		
		// Deactivates once it is more than 18 units behind MainPosition on x.
		if(myTransform.position.x <  MainPosition.myTransform.position.x - 18 ) // deactivates object once it falls a certain distance behind the player
		{
			this.gameObject.SetActive(false);
		}
		shotWait += Time.deltaTime;
		// A burst fires every 0.1 s until bulletTotal shots are out, and then the frame after that
		// resets the counter and waits shotWaitTime; with 3 bullets and a wait of 2, that is three
		// quick shots and then a 2-second pause.
		if(shotCounter < bulletTotal && shotWait > shotTotalTime)
		{
			shotTotalTime = 0.1f;
			shotWait = 0;
			Shoot();	
		}
		else if(shotCounter >= bulletTotal)
		{
			shotCounter = 0;
			shotTotalTime = shotWaitTime;
			shotWait = 0;
		}
		
		walkTimer -= Time.deltaTime;
		// When the timer expires it toggles between full speed for WalkForSeconds and 30% speed
		// for StopForSeconds.
		if(walkTimer <= 0)
		{
			if(tryforspeed != speed)
			{
				tryforspeed = speed;
				walkTimer = WalkForSeconds;
			}
			else
			{
				tryforspeed = speed * 0.3f;
				walkTimer = StopForSeconds;
			}
		}
		myAnimation["Walk"].speed = currentSpeed * 0.3f;
		
		//turns him when Cone Raycast colides with something
		if(turning)
		{
			// A turn counts as done once the heading is within 10 degrees of the target, and only
			// then can the probes below start a new turn.
			if(myTransform.rotation.eulerAngles.y > 80 && myTransform.rotation.eulerAngles.y < 100 && targetY == 90)
			{
				turning = false;
			}
			else if(myTransform.rotation.eulerAngles.y > 260 && myTransform.rotation.eulerAngles.y < 280 && targetY == 270)
			{
				turning = false;
			}
		}
		if(!turning)
		{
			RaycastHit hit;
			

			// Ground probe: a 3-unit ray cast downward from 2 units ahead. Hitting nothing, or
			// hitting something off the Structure layer, reverses the target heading.
			if( Physics.Raycast (myTransform.position + myTransform.forward*2.0f,myTransform.up * -1,out hit,3.0f)) // if he doesn't hit structure , turn around
			{
				if(hit.collider.gameObject.layer != LayerMask.NameToLayer("Structure"))
				{
					if(targetY == 270)
					{
						targetY = 90;
						targetRotation = Quaternion.Euler(new Vector3(0,90,0));
						turning = true;
					}
					else
					{
						targetY = 270;
						targetRotation = Quaternion.Euler(new Vector3(0,270,0));
						turning = true;
					}
				}
			}
			else
			{
				if(targetY == 270)
				{
					targetY = 90;
					targetRotation = Quaternion.Euler(new Vector3(0,90,0));
					turning = true;
				}
				else
				{
					targetY = 270;
					targetRotation = Quaternion.Euler(new Vector3(0,270,0));
					turning = true;
				}
			}
		}
				// Any collider within 1.5 units ahead, tested with a sphere of radius 0.35, also
				// reverses it.
				if(!turning && Physics.SphereCast (new Ray(myTransform.position,myTransform.forward),0.35f,1.5f))// if something is in front of him, turns him around
				{
					if(targetY == 270)
					{
						targetY = 90;
						targetRotation = Quaternion.Euler(new Vector3(0,90,0));
						turning = true;
					}
					else
					{
						targetY = 270;
						targetRotation = Quaternion.Euler(new Vector3(0,270,0));
						turning = true;
					}
				}
	}
	
	void Shoot()
	{
		// The bullet is spawned at the gun point with z forced to 0, and its velocity is zeroed so
		// that every shot starts from rest before the fixed 1000 forward force.
		Transform shell = PoolManager.Pools[bulletName].Spawn(Bullet.transform, new Vector3(bulletTransform.position.x,bulletTransform.position.y,0), bulletTransform.rotation);
		shell.rigidbody.velocity = new Vector3(0,0,0);                      // reset bullet velocity
		shell.rigidbody.AddForce(shell.forward * 1000); // forces object to be fired
		shotCounter++;
	}

	public void DeathCheck()
	{
		if(hitpoints <= 0)                                
		{
			Vector3 position = new Vector3(myTransform.position.x,myTransform.position.y, myTransform.position.z);//location of ship
			PoolManager.Pools["Normal Explosion"].Spawn(explosion.transform, position, Quaternion.identity);
			PoolManager.Pools["Chunks4"].Spawn(chunks.transform, position, Quaternion.identity);
			//Add Score
			GameStartup.AddScore(points);
			// Only kills worth more than 14 points raise StatKeeper.sth.
			if(points > 14)
			{
				StatKeeper.sth++;
			}
			this.gameObject.SetActive(false);
		}
	}
	
	public virtual void TakeDamage(float damage)
	{
		// Damage below 1 still lowers hitpoints but spawns no hit effect.
		if(damage >= 1)
		{
			PoolManager.Pools["Target Damage"].Spawn(targetDamage.transform, myTransform.position, Quaternion.identity);                                   // false damage doesn't trigger target damage spawn
		}
		hitpoints -= damage;
	}
	
}
