/*
 * Controls a crawling enemy that presses itself against surfaces with a force along its local down
 * axis, pushes forward and rolls around its local x axis to follow walls. Update switches between
 * crawling, curling when it spins fast, and a jump mode that starts when a raycast along its local
 * up axis finds the player. OnCollisionEnter ends a jump, and a short countdown then restores
 * crawling. Damage, death and out-of-range checks deactivate it rather than destroy it.
 */
using UnityEngine;
using PathologicalGames;

public class Crawler : MonoBehaviour
{
	
	//SHIP INFO
	public float speed = 1f;                                             //X
	public float gravity = 2f;                                      //Y
	public float rotateSpeed = 0.5f;
	private float torqueDirection;
	public float hitpoints = 23f;
	private float lift = 1f; // this will be multiplied against gravity to add lift (and lets away overcome it)
	private bool jumpMode = false;
	private Transform crawler;
	private int jump = 1; // switches between 1 and 0 to turn the forward force on or off
	private float countDown = 0;
	private float jumpTime = 0;
	private bool curling = false;
	private int curlCount = 0;
	private float castLength;
	
	public int points = 8;
	
	public LayerMask hitLayers;
    public float damageMultiplier = 0.1f;
	
	//Speciality Objects
	public GameObject explosion;
	public GameObject chunks;
	public GameObject targetDamage;
	

	//END
	//Common Vars Storage
	private Transform myTransform;
	private Rigidbody myRigidbody;
	private bool canDamage = false;
	//END

	//START
	void Start ()
	{
		
		// The detection ray length is the starting hitpoints capped at 5: 23 gives 5, and 3 gives
		// 3.
		castLength = hitpoints;
		if(castLength > 5){
			castLength = 5;
		}
		
		if(Time.timeSinceLevelLoad < 0.1f){
			GameStartup myGameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			myGameStartup.CacheSpawnables(explosion, 10);
			myGameStartup.CacheSpawnables(chunks, 5);
			myGameStartup.CacheSpawnables(targetDamage, 5);
		}
		
		crawler = transform.GetChild(0);
		myTransform = transform;
		myRigidbody = rigidbody;
		// First runs after 5 s, then repeats every 5 s.
		InvokeRepeating("DestroyCheck", 5, 5);
	}
	//END
	
	void FixedUpdate () {
		// Re-armed every physics step, so OnCollisionStay sends at most one damage message per
		// step.
		canDamage = true;
		myRigidbody.AddRelativeForce(Vector3.down * gravity * lift);
		myRigidbody.AddRelativeForce(Vector3.forward *speed * jump); // if jump isn't zero, move
		myRigidbody.AddRelativeTorque(Vector3.right * torqueDirection);
		
	}
	
	//START
	void Update(){
		DeathCheck();
		
		// curlCount counts consecutive frames spinning faster than 4 rad/s in negative z; two such
		// frames start a curl unless a countdown or a jump is in progress.
		if(myRigidbody.angularVelocity.z < -4){
			curlCount+=1;
		}else{
			curlCount = 0;
		}
		
		if(curlCount >= 2 && countDown == 0 && !curling && !jumpMode){
			curling = true;
			crawler.animation.Play("curl");
		}else if(curling & !jumpMode & myRigidbody.angularVelocity.z > -1){
			// Uncurls once the spin slows above -1, and starts the 0.1667 s countdown that
			// restores forward force, normal lift and the crawl animation.
			crawler.animation.Play("uncurl");
			countDown = 0.1667f;
			curling = false;
		}
		
		// Deactivates once the crawler is more than 18 units behind MainPosition along x.
		if(myTransform.position.x - MainPosition.myTransform.position.x < -18){
			gameObject.SetActive(false);
		}
		
		if(countDown > 0){
			countDown -=Time.deltaTime;
			if(countDown < 0){
				countDown = 0;
				lift = 1;
				jumpTime  = 0;
				jump=1;
				crawler.animation.Play("crawl");
			}
		}
		
		if(jumpMode){
			
			jump=0;
			torqueDirection = 0;
			jumpTime+=Time.deltaTime;
			// During a jump, forward force and roll are off. Lift is -1.5 for the first second,
			// reversing the down force to push away from the surface, and then 1.5 to pull back.
			if(jumpTime > 1){
				lift = 1.5f;
			}else{
				lift = -1.5f;
			}
		}else{
			
			//Wall Detection
			if(Physics.SphereCast(new Ray(myTransform.position ,myTransform.forward) , 0.25f, 1f)){
				// A hit from the 0.25-radius, 1-unit sphere cast ahead (against all layers) means
				// a wall: the down force is nearly cancelled and the roll reverses so the crawler
				// turns onto it.
				lift = -0.02f;
				torqueDirection = -rotateSpeed; 
		    }else{
				lift = 1f;
				torqueDirection = rotateSpeed;
			}
			
			//Floor Detection
			RaycastHit hit;
			if(Physics.Raycast(myTransform.position ,myTransform.TransformDirection(Vector3.up), out hit, castLength))
			{
				// Only a player hit within castLength starts a jump; other hits are ignored.
				if(hit.collider.gameObject.layer == LayerMask.NameToLayer("Player")){
					crawler.animation.Play("curl");
					jumpMode = true;
				}
			}
		}
	}
	
	void DeathCheck(){
		if(hitpoints <= 0 ){
			Vector3 spawnPos = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
			PoolManager.Pools["Normal Explosion"].Spawn(explosion.transform, spawnPos, Quaternion.identity);
			PoolManager.Pools["Chunks2"].Spawn(chunks.transform, spawnPos, Quaternion.identity);
			
			GameStartup.AddScore(points);
			// The default 8 points does not touch this counter.
			if(points > 8){
				StatKeeper.sth++;
			}
			gameObject.SetActive(false);
		}
	}

	public virtual void TakeDamage(float damage){
		if(damage >= 1){
			PoolManager.Pools["Target Damage"].Spawn(targetDamage.transform, myTransform.position, Quaternion.identity);
		}
		hitpoints = hitpoints - damage;
	}

	//SELF DESTRUCT CHECK
	void DestroyCheck()
	{
		if(myTransform.position.y > 10.5 | myTransform.position.y < -10.5) {
			gameObject.SetActive(false); //PURE DESTRUCTION
		}
	}
	//SELF DESTRUCT CHECK

	void OnCollisionStay (Collision collision)
	{
	    if (collision.gameObject.layer == LayerMask.NameToLayer("Player") & canDamage){
			// Damage is (multiplier * speed squared + 12) * 0.15. With multiplier 0.1 and relative
			// speed 10: (10 + 12) * 0.15 = 3.3.
			canDamage = false;
			//Damage
			collision.gameObject.SendMessage("TakeDamage", (damageMultiplier * collision.relativeVelocity.magnitude * collision.relativeVelocity.magnitude + 12f)*0.15f);
		}
	}
	void OnCollisionEnter () {
		// Any collision ends a jump, whatever was hit.
		if (jumpMode)
		{
			jumpMode = false;
			countDown = 0.1667f;
			crawler.animation.Play("uncurl");
		}
	}
}
