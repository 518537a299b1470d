/*
 * Drives a homing enemy that is pushed forward by force and torqued to face the player ship, while
 * being held on the z = 0 plane. On its third Update it gets a single forward burst. On contact
 * with the player, or with enemies when damageEnemies is set, it sends damage that grows with the
 * square of the impact speed. Each Update checks hitpoints. At zero it spawns a pooled explosion,
 * adds score, and then either deactivates or returns itself to a named pool, depending on despawn.
 */
using UnityEngine;
using PathologicalGames;

public class Seeker : MonoBehaviour
{
	private Transform myTransform; 
	private Rigidbody myRigidbody; 
	private Transform player;
	public GameObject targetDamage;
	public GameObject explosion;
	public float speed = 2.4f;
	private int counter;
	public float hitpoints = 1;
	public int initialBurst = 35;
	public string explosionName = "TinyExplosion";
	private float damage;
	public float damageMultiplier;
	public bool despawn;
	public string spawnPoolName;
	public int points = 2;
	public bool damageEnemies;
	Quaternion targetRotation;
	public bool DontKeepOnZ;
	void Start()
	{
		// The difficulty multiplier scales speed once, in Start.
		speed = speed * DifficultyManagement.AiSpeedMultiplier;
		if(Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			gameStartup.CacheSpawnables(explosion, 15);
			gameStartup.CacheSpawnables(targetDamage, 15);
		}
		//Creates Game Object Control - used to control objects in scene
		if(GameObject.Find ("!PlayerShip")!= null)
		{
			player = GameObject.Find ("!PlayerShip").transform;
		}
		myTransform = transform;
		myRigidbody = rigidbody;
	}
	void FixedUpdate() 
	{
		
		myRigidbody.AddRelativeForce(Vector3.forward * speed); // push forward
		// A restoring force proportional to the z offset pulls the body back to the plane; at z =
		// 0.5 the force is -1.
		myRigidbody.AddForce(0, 0, myTransform.position.z * -2);
		if(player != null)
		{
			// Each axis error (z, x, y) is wrapped into -180..180 and turned into a relative
			// torque with a gain of 0.02 × 60 = 1.2.
			if(targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z > 180)
			{
				myRigidbody.AddRelativeTorque(0,0,((targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z) - 360 ) *0.02f*60, ForceMode.Acceleration);
			}
			else if(targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z < -180)
			{
				myRigidbody.AddRelativeTorque(0,0,((targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z) + 360 ) *0.02f*60, ForceMode.Acceleration);
			}
			else
			{
				myRigidbody.AddRelativeTorque(0,0,(targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z) *0.02f*60, ForceMode.Acceleration);
			}
			
			if(targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x > 180)
			{
				myRigidbody.AddRelativeTorque(((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x) - 360 ) *0.02f*60,0,0, ForceMode.Acceleration);
			}
			else if(targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x < -180)
			{
				myRigidbody.AddRelativeTorque(((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x) + 360 ) *0.02f*60,0,0, ForceMode.Acceleration);
			}
			else
			{
				myRigidbody.AddRelativeTorque((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x) *0.02f*60,0,0, ForceMode.Acceleration);
			}
			//rotate
			if(targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y > 180)
			{
				myRigidbody.AddRelativeTorque(0,((targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y) - 360 ) *0.02f*60,0, ForceMode.Acceleration);
			}
			else if(targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y < -180)
			{
				myRigidbody.AddRelativeTorque(0,((targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y) + 360 ) *0.02f*60,0, ForceMode.Acceleration);
			}
			else
			{
				myRigidbody.AddRelativeTorque(0,(targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y) *0.02f*60,0, ForceMode.Acceleration);
			}
		}
	}
	void Update()
	{
		// Unless DontKeepOnZ is set, any drift beyond ±0.2 on z is snapped straight back to 0.
		if((myTransform.position.z > 0.2f || myTransform.position.z < -0.2f) && !DontKeepOnZ)
		{
			myTransform.position = new Vector3(myTransform.position.x,myTransform.position.y,0);
		}
		// counter stops at 4, so the burst force is applied exactly once, on the third Update.
		if(counter <= 3)
		{
			counter++;
			if(counter == 3)
			{
				myRigidbody.AddRelativeForce(Vector3.forward * initialBurst); // initial push force
			}
		}
		DeathCheck();
		if(player != null)
		{
			// The target rotation is the one that maps the direction to the player onto
			// Vector3.back, and FixedUpdate steers toward its Euler angles.
			targetRotation = Quaternion.FromToRotation((player.position-myTransform.position).normalized, Vector3.back);
		}
	}
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.layer == LayerMask.NameToLayer ("Player"))
		{
			
			// Damage is damageMultiplier × relative speed² × 0.06; with a multiplier of 1 and an
			// impact at 10, the player takes 6. SendMessage without a required receiver skips
			// objects that have no TakeDamage.
			damage = damageMultiplier*collision.relativeVelocity.magnitude*collision.relativeVelocity.magnitude * 0.06f;
			collision.gameObject.SendMessage("TakeDamage", damage, SendMessageOptions.DontRequireReceiver);
		}
		else if(collision.gameObject.layer == LayerMask.NameToLayer ("Enemy") && damageEnemies == true)
		{
			// Enemies take the same speed-squared damage at a factor of 1.3, so the same impact
			// deals 130.
			damage = (damageMultiplier)*collision.relativeVelocity.magnitude * collision.relativeVelocity.magnitude * 1.3f;
			collision.gameObject.SendMessage("TakeDamage", damage, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void DeathCheck()
	{
		
		if(hitpoints <=0)                                
		{
			Vector3 spawnPoint = new Vector3(myTransform.position.x,myTransform.position.y, myTransform.position.z);
			// The explosion pool is chosen by explosionName, so each prefab variant can use its
			// own pool.
			PoolManager.Pools[explosionName].Spawn(explosion.transform, spawnPoint, Quaternion.identity);
			GameStartup.AddScore(points);
			// Only kills worth more than 4 points raise StatKeeper.sth.
			if(points > 4)
			{
				StatKeeper.sth++;
			}
			if(!despawn)
				this.gameObject.SetActive(false);
			else
				PoolManager.Pools[spawnPoolName].Despawn(this.gameObject.transform);
		}
	}
	
	public virtual void TakeDamage(float damage)
	{
		hitpoints -= damage;
		// Hitpoints drop first, so a killing blow spawns no hit effect; damage below 1 never does.
		if(damage >= 1 && hitpoints > 0)
		{
			PoolManager.Pools["Target Damage"].Spawn(targetDamage.transform, myTransform.position, Quaternion.identity);                                   // false damage doesn't trigger target damage spawn
		}
	}
	
}
