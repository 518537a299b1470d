/*
 * Drives a melee robot that runs along the ground toward the player's x position, swings a saber
 * when one of three trigger zones reports the player, and raises a shield after being hit. Update
 * picks its state each frame: dead, attacking, shielding, running or idle. It sets currentSpeed,
 * gravity and targetRotation, which FixedUpdate turns into forces and yaw torque. The saber deals
 * swordDamage only while an attack animation runs. The shielding factor scales incoming damage.
 */
using UnityEngine;
using PathologicalGames;

public class ShieldBot : MonoBehaviour
{
	private Transform myTransform; 
	private Rigidbody myRigidbody; 
	private Transform player;
	public float speed = 5.0f;
	public float hitpoints = 42;
	public int points = 14;
	Quaternion targetRotation;
	public GameObject shieldbot;
	private Animation sbanim;
	private float currentSpeed;
	
	public GameObject topCollider;
	public GameObject middleCollider;
	public GameObject bottomCollider;
	
	private bool attacking;
	
	private Triggered topTrigger;
	private Triggered bottomTrigger;
	private Triggered middleTrigger;
	
	
	private Player playerScript;
	
	public GameObject saber;
	public float swordDamage;
	
	private DamageOnCollision saberDamage;
	public GameObject targetDamage;
	public GameObject explosion;
	public GameObject chunks;
	
	private float shielding = 1;
	private bool activateShield;
	private float dangerHP;
	/// <summary>
	/// Gravity is stored here so Update can switch it between grounded, airborne and mid-jab values
	/// before FixedUpdate applies it.
	/// </summary>
	private int gravity = -60;
	
	private AudioSource myAudio;
	
	void Start()
	{
		//Creates Game Object Control - used to control objects in scene
		myAudio = audio;
		// dangerHP is 30% of the starting hitpoints; with 42 that is 12.6, and below it a pending
		// shield blocks new attacks.
		dangerHP = hitpoints * 0.3f;
		if(Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			gameStartup.CacheSpawnables(explosion, 15);
			gameStartup.CacheSpawnables(targetDamage, 15);
			gameStartup.CacheSpawnables(chunks, 5);
		}
		if(GameObject.Find ("!PlayerShip")!= null)
		{
			player = GameObject.Find ("!PlayerShip").transform;
		}
		
		myRigidbody = rigidbody;
		myTransform = transform;
		sbanim = shieldbot.animation;
		currentSpeed = speed;
		topTrigger = topCollider.GetComponent<Triggered>();
		bottomTrigger = bottomCollider.GetComponent<Triggered>();
		middleTrigger = middleCollider.GetComponent<Triggered>();
		
		playerScript = player.GetComponent<Player>();
		
		
		saberDamage = saber.GetComponent<DamageOnCollision>();
		saberDamage.damage = swordDamage;
	}
	
	void FixedUpdate() 
	{
		myRigidbody.AddRelativeForce(Vector3.forward * currentSpeed); // push forward
		// The strong z term keeps the robot on the play plane; at z = 0.1 it pushes with -70.
		myRigidbody.AddForce(0,gravity,myTransform.position.z * -700);
		//rotate
		if(targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y > 180)
		{
			myRigidbody.AddTorque(0,((targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y) - 360 ) *0.6f,0, ForceMode.Acceleration);
		}
		else if(targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y < -180)
		{
			myRigidbody.AddTorque(0,((targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y) + 360 ) *0.6f,0, ForceMode.Acceleration);
		}
		else
		{
			myRigidbody.AddTorque(0,(targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y) *0.6f,0, ForceMode.Acceleration);
		}
	}
	
	void Update()
	{
		if(hitpoints <= 0)                                
		{
			Vector3 position = new Vector3(myTransform.position.x,myTransform.position.y, myTransform.position.z);//location of ship
			PoolManager.Pools["Big Explosion"].Spawn(explosion.transform, position, Quaternion.identity);
			PoolManager.Pools["Chunks7"].Spawn(chunks.transform, position, Quaternion.identity);
			
			GameStartup.AddScore(points);
			if(points > 30)
			{
				StatKeeper.sth++;
			}
			this.gameObject.SetActive(false);
		}
		// Clearing all three triggers once the player's hitpoints reach zero stops any new attack
		// from starting.
		if(playerScript.hitpoints <=0)
		{
			topTrigger.triggered = false;
			bottomTrigger.triggered = false;
			middleTrigger.triggered = false;
		}
		
		RaycastHit hit;
		// When there is ground within 1 unit below, gravity is -60. In the air it is -260 so the
		// robot falls faster, and during "u-jab" it is 0.
		if(Physics.Raycast(myTransform.position,myTransform.up * -0.1f,out hit,1.0f))
		{
			gravity = -60;
		}
		else
		{
			gravity = -260;
		}
		if(sbanim.IsPlaying("u-jab"))
		{
			gravity = 0;
		}
		// An attack can start when no shield is pending, or when one is pending but hitpoints are
		// still above dangerHP.
		if(!attacking && (hitpoints > dangerHP && activateShield || !activateShield))
		{
			// Zones are checked top, then middle, then bottom. Each restores full damage taken,
			// arms the saber and stops the robot. When MainPosition.speed is above 5 it plays
			// "swoop", and otherwise it plays the jab that matches the zone.
			if(topTrigger.triggered)
			{
				shielding = 1;
				saberDamage.damage = swordDamage;
				if(MainPosition.speed > 5)
				{
					myAudio.Play();
					sbanim.CrossFade("swoop", 0.1f);
				}
				else
				{
					myAudio.Play();
					sbanim.CrossFade("u-jab", 0.1f);
				}
				currentSpeed =0;
				attacking = true;
			}
			else if(middleTrigger.triggered)
			{
				shielding = 1;
				saberDamage.damage = swordDamage;
				if(MainPosition.speed > 5)
				{
					myAudio.Play();
					sbanim.CrossFade("swoop", 0.1f);
				}
				else
				{
					myAudio.Play();
					sbanim.CrossFade("a-jab", 0.1f);
				}
				currentSpeed =0;
				attacking = true;
			}
			else if(bottomTrigger.triggered)
			{
				shielding = 1;
				saberDamage.damage = swordDamage;
				if(MainPosition.speed > 5)
				{
					myAudio.Play();
					sbanim.CrossFade("swoop", 0.1f);
				}
				else
				{
					myAudio.Play();
					sbanim.CrossFade("f-jab", 0.1f);
				}
				currentSpeed = 0f;
				attacking = true;
			}
		}
		// An attack ends when no clip is playing, and the saber is then disarmed so that contact
		// between swings deals no damage.
		if(attacking && !sbanim.isPlaying)
		{
			attacking = false;
			saberDamage.damage = 0;
		}
		// While the shield clip is under 1.25 s, incoming damage is scaled to 4%, so a hit of 10
		// costs only 0.4. After that time the shield flag clears and full damage resumes.
		if(activateShield && !attacking && sbanim["shield"].time < 1.25f)
		{
			sbanim["shield"].speed = 0.6f;
			sbanim.CrossFade("shield", 0.1f);
			shielding = 0.04f;
			
			currentSpeed = 0;
		}
		if(activateShield && sbanim["shield"].time >= 1.25f)
		{
			activateShield = false;
			shielding = 1;
		}
		if(!attacking && !activateShield)
		{
				RaycastHit groundHit;
			// Only colliders on layer 14 count for the ground probe.
			int layermask = 1 << 14;
				// It looks for ground 2 units ahead and down to 3 units. With ground there, a
				// 0.45-radius sphere cast reaching 1.1 units further decides between stopping idle
				// and running, with the run clip speed set to speed × 0.05.
				if(Physics.Raycast(myTransform.position + myTransform.forward * 2,myTransform.up * -2,out groundHit, 3, layermask))
				{
					if(Physics.SphereCast(new Ray(myTransform.position + myTransform.forward *1.1f,myTransform.forward),0.45f,1.1f)) 
					{
						currentSpeed = 0;
						
						if(!sbanim.IsPlaying("idle"))
						{
						sbanim.CrossFade("idle", 0.2f);
						}
					}
					else
					{
						currentSpeed = speed;
						sbanim["run"].speed = currentSpeed * 0.05f;
						if(!sbanim.IsPlaying("run"))
						{
							sbanim.CrossFade("run", 0.2f);
						}
					}
				}
				else
				{
					currentSpeed = 0;
						
					if(!sbanim.IsPlaying("idle"))
					{
						sbanim.CrossFade("idle", 0.2f);
					}
				}
				// A stopped robot that is still more than 20 degrees from 90 or 270 plays "run" at
				// normal speed while it turns in place.
				if(currentSpeed == 0)
				{
					if(myTransform.rotation.eulerAngles.y > 70 && myTransform.rotation.eulerAngles.y < 110)
					{
						if(!sbanim.IsPlaying("idle"))
						{
						sbanim.CrossFade("idle", 0.2f);
						}
					}
					else if(myTransform.rotation.eulerAngles.y > 250 && myTransform.rotation.eulerAngles.y < 290)
					{
						if(!sbanim.IsPlaying("idle"))
						{
						sbanim.CrossFade("idle", 0.2f);
						}
					}	
					else if(!sbanim.IsPlaying("run"))
						{
							sbanim["run"].speed = 1f;
							sbanim.CrossFade("run", 0.2f);
						}
				}
		}
		// It faces 90 degrees when the player is further along x, and otherwise 270.
		if(myTransform.position.x < player.position.x)
		{
			targetRotation = Quaternion.Euler(new Vector3(0,90,0));
		}
		else
		{
			targetRotation = Quaternion.Euler(new Vector3(0,270,0));
		}
	}
	public virtual void TakeDamage(float damage)
	{
		if(damage >= 1)
		{
			PoolManager.Pools["Target Damage"].Spawn(targetDamage.transform, myTransform.position, Quaternion.identity);                                   // false damage doesn't trigger target damage spawn
		}
		// Incoming damage is multiplied by shielding, and every hit requests a shield.
		hitpoints -= damage * shielding;
		activateShield = true;
	}
	
}
