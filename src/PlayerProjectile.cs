/*
 * Player bullet behaviour for pooled projectiles. FixedUpdate adds forward thrust with an optional
 * sine wobble, spin and world drift, and steers toward ClosestTarget (homing) or back toward a
 * fixed heading (bias), using a targetRotation that Update sets each frame. Hits arrive through
 * bulletCollide, either from this object's trigger or from ProjectileExtraCollider on a child.
 * Lightning bullets skip that path and instead damage on a timer in OnTriggerStay while drawing a
 * line. Every ending parks the bullet at (0,-100,0) and sets StartDespawn, and Update despawns it
 * through the pool when the shared counter permits.
 */
using UnityEngine;

public class PlayerProjectile : MonoBehaviour
{

	public float bulletSpeedForward = 3f;
	public string poolName;
	private Transform myTransform;
	public Rigidbody myRigidbody;
	public GameObject Explosion;
	public string ExplosionName;
	public bool AllowWorldMovement;
	public bool isHoming = false;
	public int HomingAccuracy = 60;
	public float bulletSpeedRight;
	public float bulletSpeedUp;
	public float rotateSpeedForward = 30f;
	public float rotateSpeedUp;
	public float rotateSpeedRight;
	public float forwardRotationalBias;
	public bool rearAlsoGetsBias= false;
	public float spreadFocusFront;
	public float spreadFocusBack;
	public float sineAmplitude = 1f;
	public float sineFrequency = 12f;
	public float damage = 10f;
	/// <summary>
	/// Age used for the sine wobble and the damage falloff. It advances in Update by
	/// timeDirectionForSine, so -1 runs it backwards, and OnSpawned does not reset it.
	/// </summary>
	public float LocalTime;
	public float LocalTimeStart;
	public bool LessDamageAsLocalTimeTicks;
	public float LostDamagePerSecond;
	public bool LightningZap;
	public bool DespawnWhenPsysStops;
	public float shootCooldown = 0.16f;
	public float startingRotationX;
	public bool rearShot;
	/// <summary>
	/// Number of frames after spawning during which hits on layer 14 are ignored; frameCount counts
	/// up from 1 to projectileLength + 1.
	/// </summary>
	public int projectileLength = 1;
	public int timeDirectionForSine = 1;
	/// <summary>
	/// Frames left before the lightning line is hidden. OnTriggerStay refills it to 3 and Update
	/// counts it down.
	/// </summary>
	private int TriggerStayTimer;
	private float LightningZapTimer;
	private LineRenderer lineRenderer;
	private ParticleSystem Particles;
	/// <summary>
	/// Homing target; this class only reads and clears it. A missing or inactive target makes
	/// homing fall back to the starting heading.
	/// </summary>
	public Transform ClosestTarget;
	private bool StartDespawn = false;
	private int frameCount;
	private Quaternion targetRotation;
	void OnSpawned()
	{
		if(lineRenderer == null & LightningZap)
		{
			lineRenderer = gameObject.GetComponentInChildren<LineRenderer>();
		}
		frameCount= 1;
		// rearShot is cleared on every spawn, so a shooter that wants rear behaviour must set it
		// after spawning.
		rearShot = false;
		GameStartup.TotalProjectiles++;
		StartDespawn = false;
		if(myTransform == null)
		{
			myTransform = transform;
		}
		if(myRigidbody == null)
		{
			myRigidbody = rigidbody;
		}
		if(Particles == null)
		{
			Particles = gameObject.GetComponentInChildren<ParticleSystem>();
		}
	}
	
	void FixedUpdate()
	{
		if(sineAmplitude>0){
		// Push along local y. For example, LocalTime 0.13 with frequency 12 gives sin(1.56) ≈ 1, a
		// full-amplitude push. With amplitude 0 or less the bullet only thrusts forward.
		float sine = Mathf.Sin(LocalTime*sineFrequency)*sineAmplitude;
		myRigidbody.AddRelativeForce (0, sine, bulletSpeedForward);
		}
		else{
		   myRigidbody.AddRelativeForce (0, 0, bulletSpeedForward);
			}
		// Spin is applied only when at least one rate is positive; a set of rates that are all
		// zero or negative adds no torque.
		if(rotateSpeedRight>0|rotateSpeedUp>0|rotateSpeedForward>0)
		{
			myRigidbody.AddRelativeTorque(new Vector3(rotateSpeedRight,rotateSpeedUp,rotateSpeedForward));
		}
		if(AllowWorldMovement)
		{
			myRigidbody.AddForce (bulletSpeedRight,bulletSpeedUp,0);
		}
        if (isHoming)
        {
            // Wrapped-angle steering on z, x and y. Each gap is brought into -180..180 and scaled
            // by 0.02 * HomingAccuracy as a velocity change; for example, a gap of 30 with
            // accuracy 60 gives 36 per step.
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
        else if (forwardRotationalBias > 0 & (rearShot & rearAlsoGetsBias | !rearShot))
		{
			if(targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x>180)
			{
				myRigidbody.AddRelativeTorque((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x-360)*0.02f * forwardRotationalBias,0,0);
			}
			
			else if(targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x<-180)
			{
				myRigidbody.AddRelativeTorque((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x+360)*0.02f * forwardRotationalBias,0,0);
			}
			
			else
			{
				myRigidbody.AddRelativeTorque((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x)*0.02f * forwardRotationalBias,0,0);
			}

		}
	}
	void OnTriggerEnter(Collider collider)
	{
		bulletCollide(collider);
	}

	public void bulletCollide(Collider collider)
	{
		// Lightning bullets never take this path. Other hits count unless the collider is on layer
		// 14 and the bullet is younger than projectileLength frames. For example, with
		// projectileLength 3, layer-14 contacts are ignored until two Update calls have passed.
		if((frameCount >= projectileLength|collider.gameObject.layer != 14)&!LightningZap)
		{
			if(LessDamageAsLocalTimeTicks == true)
			{
				// Damage is damage * Player.prjEffct minus LostDamagePerSecond * ((|LocalTime| +
				// 1)^3 - 1), so there is no loss at age 0. For example, damage 10, prjEffct 1,
				// loss 1 and age 1 give 10 - 8 + 1 = 3. A result of 0 or less becomes 0.5.
				float reduce = Mathf.Abs (LocalTime)+1;
				float reducedDamage = damage*Player.prjEffct - reduce * reduce * reduce * LostDamagePerSecond + LostDamagePerSecond;
				if(reducedDamage>0)
				collider.gameObject.SendMessage("TakeDamage", reducedDamage, SendMessageOptions.DontRequireReceiver);
				else
				collider.gameObject.SendMessage("TakeDamage", 0.5f, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				collider.gameObject.SendMessage("TakeDamage", damage*Player.prjEffct, SendMessageOptions.DontRequireReceiver);
			}
			// The explosion point is pulled back along the bullet's heading by its forward speed *
			// 0.01, for example 0.5 units at speed 50.
			Vector3 currPos = myTransform.position - myTransform.forward*myTransform.InverseTransformDirection(myRigidbody.velocity).z*0.01f;
			PathologicalGames.PoolManager.Pools[ExplosionName].Spawn(Explosion.transform, currPos, myTransform.rotation);
			if(Particles != null)
			{
				Particles.Stop();
			}
			myTransform.position = new Vector3(0,-100,0);       
			StartDespawn=true;
		}
	}

	void OnTriggerStay(Collider collider)
	{
		if(LightningZap)
		{
			TriggerStayTimer= 3;
			lineRenderer.SetPosition(1,myTransform.position);
			lineRenderer.SetPosition(0 ,collider.transform.position);
			// The timer drains once per overlapping collider per physics step, so several targets
			// shorten the interval. The collider whose call crosses zero takes the hit.
			LightningZapTimer -= Time.deltaTime;
			if(LightningZapTimer<0)
			{
				collider.gameObject.SendMessage("TakeDamage", damage*Player.prjEffct, SendMessageOptions.DontRequireReceiver);
				PathologicalGames.PoolManager.Pools[ExplosionName].Spawn(Explosion.transform, collider.transform.position, myTransform.rotation);
				LightningZapTimer = 0.2f;
			}
		}

	}

	void OnTriggerExit()
	{
		if(LightningZap)
		{
			// Hides the line by moving both of its ends far below the scene.
			lineRenderer.SetPosition(1,new Vector3(0,-1000,0));
			lineRenderer.SetPosition(0 ,new Vector3(0,-1000,0));
		}

		
	}

	void Update()
	{
		// Bullets marked DespawnWhenPsysStops end when their particle system stops by itself.
		if(Particles!=null & DespawnWhenPsysStops)
		{
			if(Particles.isStopped)
			{
				myTransform.position = new Vector3(0,-100,0);
				StartDespawn=true;
			}
		}
		if(LightningZap)
		{
			TriggerStayTimer--;
			if(TriggerStayTimer<=0)
			{
				lineRenderer.SetPosition(1,new Vector3(0,-1000,0));
				lineRenderer.SetPosition(0 ,new Vector3(0,-1000,0));
			}
		}
		LocalTime += Time.deltaTime*timeDirectionForSine;
		if(frameCount < projectileLength+1){
			frameCount++;
		}
		// The bullet ends at more than 17 units either side of the main position in x, or beyond 9
		// in y.
		if(myTransform.position.x>MainPosition.myTransform.position.x+17)
		{
			if(Particles!=null){
				Particles.Stop();}
			myTransform.position = new Vector3(0,-100,0);       
			StartDespawn=true;
			
		}
		else if(myTransform.position.x<MainPosition.myTransform.position.x-17)
		{
			if(Particles!=null){
				Particles.Stop();}
			myTransform.position = new Vector3(0,-100,0);       
			StartDespawn=true;
		}
		else if(myTransform.position.y>9)
		{
			if(Particles!=null){
				Particles.Stop();}
			myTransform.position = new Vector3(0,-100,0);       
			StartDespawn=true;
		}
		else if(myTransform.position.y< -9)
		{

			if(Particles!=null){
				Particles.Stop();}
			myTransform.position = new Vector3(0,-100,0);       
			StartDespawn=true;
		}
        if (isHoming)
        {
            // Aim at an active target; with none, or an inactive one, steer back to a heading of
            // (startingRotationX, 90, 0).
            if (ClosestTarget != null)
            {
                if (ClosestTarget.gameObject.activeSelf)
                {
                    targetRotation = Quaternion.FromToRotation((ClosestTarget.position - myTransform.position).normalized, Vector3.back);
                }
                else
                {
                    targetRotation = Quaternion.Euler(startingRotationX, 90, 0);
                }
            }
            else
            {
                targetRotation = Quaternion.Euler(startingRotationX, 90, 0);
            }
        }
        else if (forwardRotationalBias > 0 & (rearShot & rearAlsoGetsBias | !rearShot))
		{
			targetRotation = Quaternion.Euler(new Vector3(0,90,0));
		}
		// Despawns only while the shared counter is 0 or less. Otherwise StartDespawn stays set
		// and the attempt repeats next frame.
		if(StartDespawn&GameStartup.DespawnOccuring<=0)
		{
			GameStartup.DespawnOccuring++;
			PathologicalGames.PoolManager.Pools[poolName].Despawn(gameObject.transform);
		}
		
	}
	
	void OnDespawned()
	{
		GameStartup.TotalProjectiles--;
		// Collapses the lightning line onto the bullet and drops the target, so the next use of
		// this instance inherits neither.
		if(lineRenderer!=null)
		{
			lineRenderer.SetPosition(1,myTransform.position);
			lineRenderer.SetPosition(0,myTransform.position);
		}
		ClosestTarget = null;
	}
}
