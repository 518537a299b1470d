/*
 * Controls a projectile ball that gets a single forward push, bounces back when it leaves the
 * vertical band from -8 to 8, and bursts into pooled splats when destroyed. On its first Update it
 * creates the "Splatter" pool if needed and pre-spawns totalBalls splats. At low lodBias it swaps
 * materials by MainPosition.speed. At zero hitpoints it disables its collider, spawns a pop
 * effect, spawns four splats per frame for totalBalls/4 frames, and then destroys itself.
 */
using UnityEngine;
using PathologicalGames;

public class SplatBall : MonoBehaviour
{
	private Transform myTransform; 
	private Rigidbody myRigidbody; 
	public GameObject explosion;
	public GameObject splat;
	public float speed = 50f;
	private int DeathSequenceFrame;
	public float hitpoints = 10;
	public Material[] HighSpeedMaterials;
	public Material[] LowSpeedMaterials;
	private int frameCount;
	public int totalBalls = 16;
	private bool onTheMove;
	//controls splatball projectile object in game
	void Start()
	{
		if(Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			gameStartup.CacheSpawnables(explosion, 10);
		}
		//Creates Game Object Control - used to control objects in scene

		myTransform = transform;
		myRigidbody = rigidbody;
	}
	
	void Update()                                       // this controls splatball's speed, its death sequence and speed level of detail
	{
		// frameCount reaches 1 and then 2 on the first two Updates, so the push lands on the third
		// Update and only once.
		if(frameCount == 2 && !onTheMove)
		{
			onTheMove = true;
			myRigidbody.AddRelativeForce(Vector3.forward * speed);
		}
		if(frameCount <= 1)
		{
			frameCount++;
			if(frameCount == 1)
			{
				if(!PoolManager.Pools.ContainsKey("Splatter"))
				{
					PoolManager.Pools.Create("Splatter");
				}
				for( int i = 0; i < totalBalls; i++)
				{
					// Splats spawned within the first 0.01 s of the level go to (0, 0, -10), and
					// later ones go to y = -1000.
					if(Time.timeSinceLevelLoad < 0.01)
					{
						PoolManager.Pools["Splatter"].Spawn(splat.transform,new Vector3(0,0,-10),Quaternion.identity);
					}
					else
					{
						PoolManager.Pools["Splatter"].Spawn(splat.transform,new Vector3(0,-1000,-10),Quaternion.identity);
					}
				}
			}			
			}
		if(QualitySettings.lodBias < 1)                 // checks the quality settings to see if it should display slower textures
		{
			if(MainPosition.speed > 7.5f)
			{
				renderer.materials = HighSpeedMaterials;
			}
			else
			{
				if(renderer.materials != LowSpeedMaterials)
				{
					renderer.materials = LowSpeedMaterials;
				}
				if(MainPosition.speed > 4f)
				{
					// strength falls linearly from 1 at speed 4 to about 0 at 7.5, since 3.5 ×
					// 0.2857 ≈ 1; above 7.5 the high-speed materials are used instead.
					renderer.materials[0].SetFloat("strength",1 - (MainPosition.speed-4) * 0.2857f);
				}
				else
				{
					renderer.materials[0].SetFloat("strength",1);
				}
				
			}
		}
		// Outside y from -8 to 8 vertical velocity is inverted while it still points away from the
		// band, so the ball turns once and comes back in range.
		if((myTransform.position.y < -8 && myRigidbody.velocity.y < 0) || (myTransform.position.y > 8 && myRigidbody.velocity.y > 0))
		{
			myRigidbody.velocity = new Vector3(myRigidbody.velocity.x, myRigidbody.velocity.y * -1, myRigidbody.velocity.z);
		}
		
		if(hitpoints <=0)                                // spawns pop effect and splatter at ball location
		{
			// Disabling the collider stops further hits during the multi-frame death sequence.
			collider.enabled = false;
			DeathSequenceFrame++;
			if(DeathSequenceFrame == 1)
			{
				PoolManager.Pools["SplatBallPop"].Spawn(explosion.transform, new Vector3(myTransform.position.x,myTransform.position.y, myTransform.position.z), Quaternion.identity);
			}
			// Integer division sets the number of splat frames: 16 balls give 4 frames of 4
			// splats, matching the 16 pre-spawned. Fewer than 4 balls give none, and the ball is
			// destroyed on the first death frame.
			if(DeathSequenceFrame <= totalBalls/4)
			{
				Vector3 splatPosition = new Vector3(myTransform.position.x+Random.Range(-0.5f,0.5f),myTransform.position.y+Random.Range(-0.5f,0.5f), myTransform.position.z);
				PoolManager.Pools["Splatter"].Spawn(splat.transform, splatPosition, Quaternion.identity);
				splatPosition = new Vector3(myTransform.position.x+Random.Range(-0.5f,0.5f),myTransform.position.y+Random.Range(-0.5f,0.5f), myTransform.position.z);
				PoolManager.Pools["Splatter"].Spawn(splat.transform, splatPosition, Quaternion.identity);
				splatPosition = new Vector3(myTransform.position.x+Random.Range(-0.5f,0.5f),myTransform.position.y+Random.Range(-0.5f,0.5f), myTransform.position.z);
				PoolManager.Pools["Splatter"].Spawn(splat.transform, splatPosition, Quaternion.identity);
				splatPosition = new Vector3(myTransform.position.x+Random.Range(-0.5f,0.5f),myTransform.position.y+Random.Range(-0.5f,0.5f), myTransform.position.z);
				PoolManager.Pools["Splatter"].Spawn(splat.transform, splatPosition, Quaternion.identity);
			}
			else
			{
				Object.Destroy(transform.gameObject);
			}
		}
	}
		public virtual void TakeDamage(float damage)
	{
		// Hitpoints may go below zero; Update reacts to any value of 0 or less.
		hitpoints -= damage;
	}
}
