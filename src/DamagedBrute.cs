/*
 * Runs a pooled wreck that is spun with random torque when spawned and counts up time in Update.
 * After more than two seconds it spawns a large explosion and debris. It also spawns two heads,
 * one on each side, each with random spin and push and a smaller explosion. Then it returns itself
 * to its pool.
 */
using UnityEngine;
using PathologicalGames;

public class DamagedBrute : MonoBehaviour {
	
	Rigidbody myRigidbody;
	Transform myTransform;
	
	public GameObject explosion;
	public GameObject normalexplosion;
	
	public GameObject chunks;
	
	public GameObject head;
	
	float explodeTime = 0;
	
	void OnSpawned(){
		
		// Only in the first 0.1 s after a level loads is the startup object asked to pre-cache
		// pooled copies of each effect, such as five big explosions and four heads.
		if(Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup startup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			startup.CacheSpawnables(explosion,5);
			startup.CacheSpawnables(normalexplosion,10);
			startup.CacheSpawnables(chunks,5);
			startup.CacheSpawnables(head,4);
		}
		myTransform = transform;
		myRigidbody = rigidbody;
		
		// Pooled instances are reused, so the countdown must restart on every spawn or a reused
		// wreck would explode at once.
		explodeTime = 0;
		
		myRigidbody.AddTorque(Vector3.left*Random.Range(-500,500));
		myRigidbody.AddTorque(Vector3.up*Random.Range(-150,150));
		myRigidbody.AddTorque(Vector3.forward*Random.Range(-300,300));
	}
	
	void OnDespawned(){
		// Motion is cleared on despawn so the next spawn starts from rest before OnSpawned adds
		// fresh torque.
		myRigidbody.velocity = new Vector3(0,0,0);
		myRigidbody.angularVelocity = new Vector3(0,0,0);
	}
	
	void Update(){
		if(explodeTime > 2)
		{
			PoolManager.Pools["Big Explosion"].Spawn(explosion.transform,myTransform.position,Quaternion.identity);
			PoolManager.Pools["Chunks10"].Spawn(chunks.transform,myTransform.position,Quaternion.identity);
			Transform newHead1 = PoolManager.Pools["Brute Head"].Spawn(head.transform,myTransform.position+myTransform.right*1.6f,myTransform.rotation);
			// The second head sits 1.6 units to the left instead of the right, and its x and y
			// rotation are turned by 180 degrees so it mirrors the first.
			Transform newHead2 = PoolManager.Pools["Brute Head"].Spawn(head.transform,myTransform.position+myTransform.right*-1.6f,Quaternion.Euler(myTransform.rotation.eulerAngles.x-180,myTransform.rotation.eulerAngles.y-180,myTransform.rotation.eulerAngles.z));
			newHead1.rigidbody.AddTorque(Random.Range(-40,40),Random.Range(-40,40),Random.Range(-40,40));
			newHead2.rigidbody.AddTorque(Random.Range(-40,40),Random.Range(-40,40),Random.Range(-40,40));
			
			newHead1.rigidbody.AddForce(Random.Range(-90,90),Random.Range(0,-90),Random.Range(-90,90));
			newHead2.rigidbody.AddForce(Random.Range(-90,90),Random.Range(0,90),Random.Range(-90,90));
			PoolManager.Pools["No Distort Normal Explosion"].Spawn(normalexplosion.transform,myTransform.position+myTransform.right*1.6f,Quaternion.identity);
			PoolManager.Pools["No Distort Normal Explosion"].Spawn(normalexplosion.transform,myTransform.position+myTransform.right*-1.6f,Quaternion.identity);
			// Handing the object back to its pool ends this cycle; OnSpawned resets the timer when
			// it is reused.
			PoolManager.Pools["Brute Damaged"].Despawn(gameObject.transform);
		}
		else
		{
			explodeTime += Time.deltaTime;
		}
	}
}
