/*
 * Runs a heavy enemy that thrusts along its forward axis, periodically flips its target roll
 * between 90 and 270 degrees, and fires two sphere-cast lasers once each turn completes.
 * FixedUpdate applies thrust and a torque that steers toward zRot. Update drives the
 * wait/turn/shoot cycle, draws the beams from the previous cast results and handles death.
 * Hitpoints are lowered through TakeDamage here and by child collider scripts that write to the
 * public hitpoints field.
 */
using UnityEngine;
using PathologicalGames;

public class Brute : MonoBehaviour {
	
	private Rigidbody myRigidbody;
	private Transform myTransform;
	
	public GameObject sparks;
	public GameObject explosion;
	public GameObject body;
	public GameObject chunks;
	public GameObject darkpuff;
	public GameObject targetDamage;
	
	public float hitpoints;
	public bool isShooting;
	
	public int damage = 1000;
	
	private bool rotationSet;
	public int rotateSpeed = 150;
	public int speed = 140;
	private float zRot = 180.0f;
	public float waitForRotate = 2.2f;
	private float rotateWait;
	public float StartDelayPercent = 0.3f;
	
	public int points = 200;
	private LineRenderer topLaser;
	private LineRenderer bottomLaser;
	
	private Transform topLaserPosition;
	private Transform bottomLaserPosition;

	public LayerMask hitLayers;
	public float lazerDamage = 4.0f;
	
	private RaycastHit topLaserHit;
	private RaycastHit bottomLaserHit;
	
	private float LaserWidthMultiplier = 0;
	private float topLaserExplodeGo = 0.05f;
	private float bottomLaserExplodeGo = 0.05f;
	
	private int multipleDeathChecks = 0;
	
	private Quaternion targetRotation;
	
	void Start () {
		
		if(Time.timeSinceLevelLoad < 0.1f){
			GameStartup myGameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			myGameStartup.CacheSpawnables(sparks, 20);
			myGameStartup.CacheSpawnables(explosion, 5);
			myGameStartup.CacheSpawnables(body, 2);
			myGameStartup.CacheSpawnables(chunks, 5);
			myGameStartup.CacheSpawnables(darkpuff, 2);
			myGameStartup.CacheSpawnables(targetDamage, 15);
		}
		
		myTransform = transform;
		myRigidbody = rigidbody;
		
		// Children at indices 5 and 6 must be the top and bottom laser emitters, each carrying a
		// LineRenderer; the beams are positioned in world space.
		topLaserPosition = transform.GetChild(5);
		bottomLaserPosition = transform.GetChild(6);
		
		topLaser = transform.GetChild(5).GetComponent<LineRenderer>();
		topLaser.useWorldSpace = true;
		
		bottomLaser = transform.GetChild(6).GetComponent<LineRenderer>();		
		bottomLaser.useWorldSpace = true;

		
		// Overrides the 180 initializer; the first turn in Update flips this to 270.
		zRot = 90;
		
		// The first wait is shorter: with the defaults, 2.2 * 0.3 = 0.66 s passes before the first
		// turn.
		rotateWait = waitForRotate * StartDelayPercent; 
	}
	
	void FixedUpdate () {
		myRigidbody.AddRelativeForce(Vector3.forward * speed);
		// Steering uses only the z angle of a point 9% of the way toward the target orientation.
		targetRotation = Quaternion.Slerp(myRigidbody.rotation,Quaternion.Euler(new Vector3(0,270,zRot)),0.09f);
		
		// Wraps the angle difference into -180..180 so the torque takes the short way round.
		// Example: target z 350 and current 10 give 340; minus 360 is -20; times 0.02*150 gives
		// -60, which is added directly to angular velocity.
		if(targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z > 180){ // spins backwards the quick way
			myRigidbody.AddRelativeTorque(0, 0,
			                              ((targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z -360)*0.02f*rotateSpeed),
			                              ForceMode.VelocityChange);
		}
		else if(targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z < -180){ // spins forwards the quick way
			myRigidbody.AddRelativeTorque(0, 0,
			                              ((targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z +360)*0.02f*rotateSpeed),
			                              ForceMode.VelocityChange);
	    	}
		else{  // spins forwards and backwards the regular way
	    		myRigidbody.AddRelativeTorque(0, 0, 
				                              ((targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z)*0.02f*rotateSpeed),
				                              ForceMode.VelocityChange);
		}	
	}
	
	void Update () {
		
		
		// The counter makes sure the death effects, score and stat increment happen only once,
		// even if this branch runs again.
		if(hitpoints<1){
			multipleDeathChecks++;
			if(multipleDeathChecks<=1){
				PoolManager.Pools["Big Explosion"].Spawn(explosion.transform, myTransform.position, Quaternion.identity);
				PoolManager.Pools["Brute Damaged"].Spawn(body.transform, myTransform.position, myTransform.rotation);
				PoolManager.Pools["Chunks10"].Spawn(chunks.transform, myTransform.position+myTransform.right*1.6f, Quaternion.identity);
				PoolManager.Pools["Chunks10"].Spawn(chunks.transform, myTransform.position+myTransform.right*-1.6f, Quaternion.identity);
				
				PoolManager.Pools["DarkPuff"].Spawn(darkpuff.transform, myTransform.position+myTransform.right*1.2f, myTransform.rotation);
				PoolManager.Pools["DarkPuff"].Spawn(darkpuff.transform, myTransform.position+myTransform.right*-1.2f, myTransform.rotation);
				GameStartup.AddScore(points);
				if(points > 25){
					StatKeeper.sth++;
				}
				gameObject.SetActive(false);
			}else{
				Debug.Log("DIED MULTIPLE TIMES");
			}
		}
		// Beams are drawn from the hit points stored by the last sphere casts, so they lag one
		// frame behind.
		topLaser.SetWidth(2*LaserWidthMultiplier,2*LaserWidthMultiplier);
		topLaser.SetPosition(0, topLaserPosition.position);
		// The end point takes only the hit's x and keeps the emitter's y and z, then extends 0.5
		// along the emitter's forward.
		topLaser.SetPosition(1, new Vector3(topLaserHit.point.x,topLaserPosition.position.y, topLaserPosition.position.z)+(topLaserPosition.forward*0.5f));
		
		bottomLaser.SetWidth(2*LaserWidthMultiplier,2*LaserWidthMultiplier);
		bottomLaser.SetPosition(0, bottomLaserPosition.position);
		bottomLaser.SetPosition(1, new Vector3(bottomLaserHit.point.x,bottomLaserPosition.position.y, bottomLaserPosition.position.z)+(bottomLaserPosition.forward*0.5f));
		
		// The cycle works like this: when the wait expires, flip zRot once; when the roll is
		// within 5 degrees of it, restart the wait and start shooting. Shooting stops once fewer
		// than 0.4 s remain, so with a 2.2 s wait the beams fire for about 1.8 s per turn.
		if(rotateWait <= 0){
			if(!rotationSet){
				if(zRot ==90){
					zRot=270;
				}else{
					zRot=90;
				}
				rotationSet = true;
			}
			
			if(myTransform.rotation.eulerAngles.z < zRot + 5 & myTransform.rotation.eulerAngles.z > zRot - 5)
			{
				rotationSet = false;
				rotateWait = waitForRotate;
				isShooting = true;
			}
			
		}else{
			rotateWait -= Time.deltaTime;
			if(rotateWait < 0.4f){
				isShooting = false;
			}
		}
		if(isShooting) {
			if(!audio.isPlaying && this.enabled) {
				audio.Play();
			}	
			
			bottomLaser.enabled = true;
			topLaser.enabled = true;
			
			// Beam width ramps up at 4 per second, reaching full width in 0.25 s, and is clamped
			// at 1.
			if(LaserWidthMultiplier<1){
				LaserWidthMultiplier +=Time.deltaTime*4;
				if(LaserWidthMultiplier > 1){
					LaserWidthMultiplier = 1;
				}
			}
			
			// The cast starts 1.2 units ahead of the emitter, has radius 0.25 and runs along the
			// Brute's forward for up to 30 units, testing only hitLayers.
			if(Physics.SphereCast(topLaserPosition.position+(topLaserPosition.forward*1.2f) , 0.25f , (myTransform.TransformDirection(Vector3.forward)), out topLaserHit , 30f, hitLayers)) {
				// The timer limits spark spawns to about one per 0.05 s; because it starts at
				// 0.05, the first hit frame spawns a spark immediately.
				topLaserExplodeGo +=Time.deltaTime;
				if(topLaserExplodeGo> 0.05f)
				{
					topLaserExplodeGo = 0;
					PoolManager.Pools["LaserHit"].Spawn(sparks.transform, new Vector3(topLaserHit.point.x,topLaserPosition.position.y, topLaserPosition.position.z)+(topLaserPosition.forward*0.5f), Quaternion.identity);
				}
				// Damage is applied on every frame the beam hits and is not scaled by deltaTime.
				topLaserHit.transform.gameObject.SendMessage("TakeDamage", lazerDamage , SendMessageOptions.DontRequireReceiver);
			}else{
				// On a miss, the stored point moves to the full 30-unit range so the drawn beam
				// reaches its maximum length.
				topLaserHit.point = topLaserPosition.position + topLaserPosition.forward*30;
			}
			
			if(Physics.SphereCast(bottomLaserPosition.position+(bottomLaserPosition.forward*1.2f) ,0.25f, (myTransform.TransformDirection(Vector3.forward)), out bottomLaserHit , 30f, hitLayers)) {
				bottomLaserExplodeGo +=Time.deltaTime;
				if(bottomLaserExplodeGo> 0.05f)
				{
					bottomLaserExplodeGo = 0;
					PoolManager.Pools["LaserHit"].Spawn(sparks.transform, new Vector3(bottomLaserHit.point.x,bottomLaserPosition.position.y, bottomLaserPosition.position.z)+(bottomLaserPosition.forward*0.5f), Quaternion.identity);
				}
				bottomLaserHit.transform.gameObject.SendMessage("TakeDamage", lazerDamage , SendMessageOptions.DontRequireReceiver);
			}else{
				bottomLaserHit.point = bottomLaserPosition.position + bottomLaserPosition.forward*30;
			}
			
		}else{
			// Beams shrink at 3 per second and are disabled only once the width reaches zero or
			// below.
			if (LaserWidthMultiplier > 0) {
				LaserWidthMultiplier -= Time.deltaTime*3;
			} else {
				topLaser.enabled = false;
				bottomLaser.enabled = false;
			}
		}
	}

	void OnCollisionStay (Collision collision)
	{
		// Scaled by deltaTime*60, so at 60 frames per second each frame of contact deals the full
		// damage value; DontRequireReceiver allows touching objects that have no TakeDamage.
		collision.gameObject.SendMessage("TakeDamage", damage * Time.deltaTime * 60, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void TakeDamage(float damage){
		// The hit marker appears only for damage of at least 1; death is checked in Update.
		if(damage >= 1){
			PoolManager.Pools["Target Damage"].Spawn(targetDamage.transform, myTransform.position, Quaternion.identity);
		}
		hitpoints = hitpoints - damage;
	}
}
