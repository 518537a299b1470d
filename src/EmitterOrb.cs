/*
 * Drives a turret orb that, while alive, scrolls its lightning texture and fires volleys of pooled
 * bullets, alternating between shotsFiredEven and shotsFiredOdd shots per volley. Once timer
 * passes shootFrequency, each Update fires one shot and spawns a spark burst until the volley
 * count is exceeded, then resets the timer. Damage arrives through TakeDamage; DeathCheck runs at
 * the start of each Update, explodes and scores once, and hides the orb child while the root
 * object stays active.
 */
using UnityEngine;
using PathologicalGames;

public class EmitterOrb : MonoBehaviour {

	public GameObject Bullet;
	public string bulletName = "Emitter Ball Red";
	public GameObject SparkBurst;
	public GameObject explosion;
	public string explosionName = "Blue Explosion";
	public GameObject targetDamage;
	private Transform myTransform;
	private Renderer OrbLightning;
	private Transform Orb;
	private float offsetX;
	private float timer;
	public float shootFrequency = 1;
	private int shotsFired;
	public int shotsFiredOdd = 5;
	public int shotsFiredEven = 6;
	private int shot;
	public int speed = 15;
	public bool randomDirection = true;
	private bool dead;
	private int shotNumber;
	public float hitpoints = 3;
	public int points = 6;
	public string sparkBurstName = "Blue Spark Burst";

	// Use this for initialization
	void Start () 
	{	
		// Rounded after scaling, e.g. 15 at multiplier 1.2 gives 18.
		speed = Mathf.RoundToInt(speed * DifficultyManagement.ProjectileSpeedMultiplier);
		
		if (Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			
			gameStartup.CacheSpawnables(Bullet, 20);
			gameStartup.CacheSpawnables(explosion, 7);
			gameStartup.CacheSpawnables(targetDamage, 5);
		}	
		
		myTransform = transform;
		
		// OrbLightning texture is scrolled in Update.
		OrbLightning = transform.GetChild(1).renderer;
		// Child 1 is both the renderer whose second material is scrolled and the object hidden on
		// death.
		Orb = transform.GetChild(1);
		
		//Shoot even number, then odd the next.

		shotsFired = shotsFiredEven;
	}
	
	// Update is called once per frame
	void Update () 
	{	
		DeathCheck();
		if(hitpoints > 0)
		{
			//lightning animation
			offsetX += Time.deltaTime * 2;			
			OrbLightning.materials[1].SetTextureOffset("_MainTex", new Vector2(offsetX, 0.1f)); 
			
			timer += Time.deltaTime;
			
			// One shot per frame during a volley, so with the defaults six shots leave on six
			// consecutive frames, and the frame after the last one only switches the volley size.
			// Volleys go 6, 5, 6, 5 because shotNumber becomes odd after the first.
			if(timer > shootFrequency)
			{	
				PoolManager.Pools[sparkBurstName].Spawn(SparkBurst.transform, myTransform.position,Quaternion.identity);

				shot += 1;
				
				if(shot <= shotsFired)
				{	//not last shot yet
					Shoot();	
				}
				else
				{
					shotNumber += 1;
					
					if(shotNumber%2 == 0)
					{
						shotsFired = shotsFiredEven;	
					}
					else
					{
						shotsFired = shotsFiredOdd;	
					}
					
					timer = 0;	
					shot = 0;
				}
			}
		}
		else
		{
			dead = true;	
		}
	}
	
	void Shoot()
	{	
		Transform spawned = PoolManager.Pools[bulletName].Spawn(Bullet.transform, myTransform.position, myTransform.rotation);
		
		if(randomDirection)
		{
			spawned.rotation = Quaternion.Euler (myTransform.right * Random.Range(-60, 60));
		}
		else
		{
			// 120 / shotsFired is integer division: 6 shots give 20 degree steps, aiming at -50,
			// -30 up to 50; 5 shots give 24 degree steps, aiming at -48 up to 48.
			spawned.rotation = Quaternion.Euler (myTransform.right * (  120 / shotsFired * (shot-0.5f) -60)); 
			// 120/shotsFired*(shot-0.5) gives total of 120 degrees, split amongst the amount of shots
		   // 0.5 to get shot in middle of range for each shot division
		   // -60 to start the range at -60
		}
		// Clears any velocity the pooled bullet carries before the launch force.
		spawned.rigidbody.velocity = new Vector3(0,0,0);
		spawned.rigidbody.AddRelativeForce(myTransform.forward * speed);
	}
	
	private void DeathCheck()
	{
		// dead is set in Update on the same frame this first fires, so the explosion and score
		// happen only once.
		if(hitpoints <= 0.0f & !dead)
		{
			Vector3 position = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
			
			PoolManager.Pools[explosionName].Spawn(explosion.transform, position, Quaternion.identity);
			
			GameStartup.AddScore (points);
			
			if(points > 15)
			{	
				StatKeeper.sth += 1;	
			}
			
			Orb.gameObject.SetActive(false);
		}
	}
	public virtual void TakeDamage(float damage)
	{	
		if(damage >= 1.0f & hitpoints > 0)
		{
			PoolManager.Pools["Target Damage"].Spawn (targetDamage.transform, 
			                                   myTransform.position, Quaternion.identity);
		}
		
		hitpoints -= damage;	
	}
}
