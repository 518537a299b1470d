/*
 * Drives an ambush enemy that pops out when the player enters a box around it, loops an attack
 * clip that spits one pooled projectile per loop, and hides again when the player leaves. At zero
 * hitpoints it plays "Die", and once that clip passes 0.33 s it adds the score and deactivates.
 * TakeDamage only lowers hitpoints; Update handles everything else.
 */
using UnityEngine;
using PathologicalGames;

public class Snake : MonoBehaviour
{
	public GameObject splat;
	public Animation SnakeAnim;
	private Transform myPlayer; 
	private Transform myTransform; 
	private bool snakeOut;
	private bool snakeAttacking;
	public Transform firePoint;
	private float radius = 4f;
	private bool readyToShoot = true;
	public float hitpoints = 3;
	public int points = 3;
	
	void Start()
	{
		if(Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			gameStartup.CacheSpawnables(splat, 8);
		}
		//Creates Game Object Control - used to control objects in scene
		if(GameObject.Find ("!PlayerShip")!= null)
		{
			myPlayer = GameObject.Find ("!PlayerShip").transform;
		}
		myTransform = transform;
	}
	void Update()
	//This controls Snake Monster Movement
	{
		if(hitpoints > 0)
		{
			// The box test allows a player within 2 × radius on x and 1.4 × radius on y. The
			// radius grows from 4 to 6 once the snake is out, so the limits widen from 8 × 5.6 to
			// 12 × 8.4 and it stays out longer than it took to trigger.
			if(myTransform.position.x-radius < myPlayer.position.x+radius && myTransform.position.y-radius*0.7f < myPlayer.position.y+radius*0.7f && myTransform.position.x+radius > myPlayer.position.x-radius && 
				myTransform.position.y+radius*0.7f > myPlayer.position.y-radius*0.7f)
			{
				if(snakeOut == false)
				{
					radius = 6f;
					SnakeAnim.CrossFade("Pop Out", 0.2f);
					snakeOut = true;
				}
				
			}
			else if(snakeOut == true)
			{
				radius = 4f;
				snakeAttacking = false;
				SnakeAnim.CrossFade("Die", 0.2f);
				snakeOut = false;
			}
			
			// The attack starts once "Pop Out" has played for 0.31 s.
			if(snakeOut && SnakeAnim["Pop Out"].time >= 0.31f && !snakeAttacking) //once he pops out he will automatically go into attack mode
			{
				snakeAttacking = true;
				SnakeAnim.CrossFade("Attack", 0.1f);
			}
			if(snakeAttacking)                                          
			{
				// Spits once per loop of the attack clip, during its first 0.1 seconds;
				// readyToShoot blocks repeats within that window.
				if(SnakeAnim["Attack"].time < 0.1f)
				{
					if(readyToShoot == true)
					{
						readyToShoot = false;
						Transform shell = PoolManager.Pools["FireSpit"].Spawn(splat.transform, firePoint.transform.position, firePoint.rotation);
						shell.rigidbody.velocity = new Vector3(0,0,0);
						shell.rigidbody.AddForce(firePoint.forward * 400);
					}
				}
				else
				{ 
					readyToShoot = true;
				}
				// Pulling the clip time back by 1 loops the first second of "Attack", which also
				// makes the spit window at the start come round again.
				if(SnakeAnim["Attack"].time > 1)
				{
					SnakeAnim["Attack"].time -= 1;
				}
				}
		}
		else
		{
			snakeAttacking = false;
			if(!SnakeAnim.IsPlaying("Die"))
			{
				SnakeAnim.CrossFade("Die", 0.2f);
			}
			else if(SnakeAnim["Die"].time >=0.33f)
			{
				GameStartup.AddScore(points);
				this.gameObject.SetActive(false);
			}
			snakeOut = false;
		}
	}
	
	
	public virtual void TakeDamage(float damage)
	{
		hitpoints -= damage;
	}
}
