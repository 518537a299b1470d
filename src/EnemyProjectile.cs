/*
 * Enemy bullet lifecycle under PoolManager. OnSpawned caches components, counts the bullet in
 * GameStartup.TotalProjectiles and starts a lifetime timer; OnDespawned uncounts it. FixedUpdate
 * pushes the bullet forward and, for homing bullets, turns it toward a target rotation that Update
 * recomputes each frame from the player's position. Every ending (lifetime out, a trigger hit,
 * leaving to the left or out of y -8..8) parks the bullet at (0,-100,0) and sets despawnStart.
 * Update then returns it to the pool once the shared GameStartup.DespawnOccuring counter allows.
 */
using UnityEngine;
using System.Collections;

public class EnemyProjectile : MonoBehaviour
{
	private Rigidbody myRigidbody;
	private Transform myTransform;
	public static float shootCooldown = 0.1f;
	public GameObject Explosion;
	public string explosionName;
	public int damage = 1;
	/// <summary>
	/// Counts passes through the despawn gate since spawning, so only the first pass calls Despawn.
	/// </summary>
	private int despawnPasses;
	public float lifeSpan;
	private bool despawnStart=false;
	private ParticleSystem[] Particles;
	public string poolName;
	public bool despawnOnLeftExit = false;
	public bool despawnIfOutOfScreenVertically = false;

	public float speed;
	public bool isHoming = false;
	private Transform player;
	public float HomingAccuracy = 1f;
	private Quaternion targetRotation;
	
	void OnSpawned ()
	{
		// The player reference is kept across pool reuse, so the lookup by name runs at most once
		// per instance while it succeeds.
		if(isHoming & player==null)
		{
			if(GameObject.Find("!PlayerShip")!=null)
			{
				player = GameObject.Find("!PlayerShip").transform;
			}
		}
		GameStartup.TotalProjectiles++;
		despawnStart=false;
		if(myTransform == null)
		{
			myTransform = transform;
		}
		despawnPasses = 0;
		// Started on every spawn; after lifeSpan seconds it spawns the explosion and parks the
		// bullet.
		StartCoroutine(DeathCheck());
		if(Particles == null)
		{
			Particles = gameObject.GetComponentsInChildren<ParticleSystem>();
		}
		myRigidbody = rigidbody;
	}


    void FixedUpdate()
    {

		if (speed > 0)
		{
			myRigidbody.AddForce(myTransform.forward * speed);
		}

        if (isHoming)
        {
            // Each axis compares Euler angles in 0..360 and wraps the gap into -180..180. For
            // example, target 5 and current 355 give -350 + 360 = 10, an angular velocity change
            // of 10 * 0.02 * HomingAccuracy per step, so a larger HomingAccuracy turns faster.
            if (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z > 180)
            {
                myRigidbody.AddRelativeTorque(0, 0, (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z - 360) * 0.02f * HomingAccuracy, ForceMode.VelocityChange);
            }

            else if (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z < -180)
            {
                myRigidbody.AddRelativeTorque(0, 0, (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z + 360) * 0.02f * HomingAccuracy, ForceMode.VelocityChange);
            }

            else
            {
                myRigidbody.AddRelativeTorque(0, 0, (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z) * 0.02f * HomingAccuracy, ForceMode.VelocityChange);
            }


            if (targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x > 180)
            {
                myRigidbody.AddRelativeTorque((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x - 360) * 0.02f * HomingAccuracy, 0, 0, ForceMode.VelocityChange);
            }

            else if (targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x < -180)
            {
                myRigidbody.AddRelativeTorque((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x + 360) * 0.02f * HomingAccuracy, 0, 0, ForceMode.VelocityChange);
            }

            else
            {
                myRigidbody.AddRelativeTorque((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x) * 0.02f * HomingAccuracy, 0, 0, ForceMode.VelocityChange);
            }

            if (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y > 180)
            {
                myRigidbody.AddRelativeTorque(0, (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y - 360) * 0.02f * HomingAccuracy, 0, ForceMode.VelocityChange);
            }

            else if (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y < -180)
            {
                myRigidbody.AddRelativeTorque(0, (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y + 360) * 0.02f * HomingAccuracy, 0, ForceMode.VelocityChange);
            }

            else
            {
                myRigidbody.AddRelativeTorque(0, (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y) * 0.02f * HomingAccuracy, 0, ForceMode.VelocityChange);
            }
        }
    }
	private IEnumerator DeathCheck()
	{
		yield return new WaitForSeconds(lifeSpan);
		Vector3 position= new Vector3(myTransform.position.x,myTransform.position.y,myTransform.position.z);
		PathologicalGames.PoolManager.Pools[explosionName].Spawn(Explosion.transform, position, Quaternion.identity);
		myTransform.position = new Vector3(0,-100,0);
		despawnStart= true;
	}
	void Update()
	{
		// Outside y -8..8 the bullet is parked and despawned like one leaving to the left.
		if(despawnIfOutOfScreenVertically& (myTransform.position.y>8 | myTransform.position.y<-8))
		{
			myTransform.position = new Vector3(0,-100,0);
			despawnStart= true;
		}
		// Despawn proceeds only while the shared counter is at most 1. If it is blocked,
		// despawnStart stays set and the attempt repeats next frame.
		if (despawnStart && GameStartup.DespawnOccuring <= 1)
		{
			GameStartup.DespawnOccuring++;
			despawnPasses++;
			if(despawnPasses<=1)
			PathologicalGames.PoolManager.Pools[poolName].Despawn(gameObject.transform);
		}
		// Left exit is measured against the main position: more than 14 units behind it counts as
		// gone.
		if(despawnOnLeftExit & myTransform.position.x<MainPosition.myTransform.position.x -14)
		{
			myTransform.position = new Vector3(0,-100,0);
			despawnStart= true;
		}
        if(isHoming && player != null)
        {
            // Stores the rotation that carries the direction to the player onto Vector3.back as
            // the goal FixedUpdate steers toward.
            targetRotation = Quaternion.FromToRotation((player.position - myTransform.position).normalized, Vector3.back);
        }
        
	}
	void OnTriggerEnter(Collider collider)
	{
		// Only objects on the Player layer take damage, but any trigger contact still explodes and
		// parks the bullet.
		if(collider.gameObject.layer == LayerMask.NameToLayer("Player"))
		collider.gameObject.SendMessage("TakeDamage", damage, SendMessageOptions.DontRequireReceiver);
		Vector3 position= new Vector3(myTransform.position.x,myTransform.position.y,myTransform.position.z);
		PathologicalGames.PoolManager.Pools[explosionName].Spawn(Explosion.transform, position, Quaternion.identity);
		myTransform.position = new Vector3(0,-100,0);
		despawnStart= true;
		// Stops and empties the child particle systems at once rather than letting existing
		// particles play out.
		for(int i = 0; i < Particles.Length;i++)
		{
			if(Particles[i]!=null)
			{
			Particles[i].Stop();
			Particles[i].Clear();
			}
		}
	}
	void OnDespawned()
	{
		GameStartup.TotalProjectiles--;
	}
}
