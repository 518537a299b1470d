/*
 * Drives a flying enemy that thrusts forward while rolling and bobbing to a wave made of two
 * sines. FixedUpdate steers it by physics. Damage arrives through OnCollisionEnter and TakeDamage
 * but is only acted on in the next Update, which spawns the pooled explosion, adds score and
 * deactivates the object once hitpoints fall below 1.
 */
using UnityEngine;
using PathologicalGames;

public class Gnat : MonoBehaviour
{
    public GameObject explosion;
    public GameObject targetDamage;
    public float hitpoints = 1.0f;
    public float xSpeed = 1.0f;
    public float phase;
    public float tiltInfluence = 0.5f;
    public float frequency1 = 5.0f;
    public float frequency2 = 7.0f;
    public float timeStep = 0.01f;
    private Transform myTransform;
    private Rigidbody myRigidbody;
    private float counter;
    private float delayCounter;
    public int points = 2;
    public float damageMultiplier = 0.1f;
	
	// Use this for initialization
	void Start ()
    {
        //need to cache some things if this is the first scene to get loadeds (ie for testing)
        if (Time.timeSinceLevelLoad < 0.1f)
        {
            GameStartup gameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
            gameStartup.CacheSpawnables(explosion, 15);
            gameStartup.CacheSpawnables(targetDamage, 6);
        }

        myTransform = transform;
        myRigidbody = rigidbody;
	}
	
	void FixedUpdate ()
    {
        if (delayCounter > phase)
        {
            counter += timeStep;
        }
        else
        {
            delayCounter += Time.fixedDeltaTime;
        }

        // The average of two sines keeps ySin within -1 to 1, so the target roll stays within ±30
        // degrees.
        float ySin = (Mathf.Sin(counter * frequency1) + Mathf.Sin(counter * frequency2)) * 0.5f;

        Quaternion targetRotation = Quaternion.Euler(0, 270f, ySin * 30f);

        //now the roll
        if (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z > 180)
        {
            myRigidbody.AddRelativeTorque(
                0,
                0,
                ((targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z - 360f) * 7f),
                ForceMode.VelocityChange);
        }
        else if (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z < -180)
        {
            myRigidbody.AddRelativeTorque(
                0,
                0,
                ((targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z + 360f) * 7f),
                ForceMode.VelocityChange);
        }
        else
        {
            myRigidbody.AddRelativeTorque(
                0,
                0,
                ((targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z)*7f),
                ForceMode.VelocityChange);
        }

        myRigidbody.AddRelativeForce(Vector3.forward * xSpeed);
        myRigidbody.AddRelativeForce(Vector3.up * ySin * -30f * tiltInfluence);

	}

    void Update()
    {
        if (hitpoints < 1)
        {
            Vector3 spawnPoint = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
            PoolManager.Pools["Normal Explosion"].Spawn(explosion.transform, spawnPoint, Quaternion.identity);
			GameStartup.AddScore(points);
			
			//stat tracker for medals
			if (points > 3)
			{
				StatKeeper.sth ++;
			}
			
            gameObject.SetActive(false);
        }
    }
    
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            // Damage grows with the square of impact speed; at speed 10 with multiplier 0.1 the
            // bracket is 20, and with a deltaTime of 0.02 the result is 16.
            float damage = (damageMultiplier * collision.relativeVelocity.magnitude * collision.relativeVelocity.magnitude + 10f) * Time.deltaTime * 40f;
            collision.gameObject.SendMessage("TakeDamage", damage);
        }
        // Any collision, with the player or not, costs one hitpoint, which at the default of 1
        // ends the gnat on the next Update.
        hitpoints -= 1;
    }

    public virtual void TakeDamage(float damage)
    {
        // Every hit lowers hitpoints by its full amount, but only hits of at least 1 spawn the
        // effect.
        if (damage >= 1f)
        {
            PoolManager.Pools["Target Damage"].Spawn(targetDamage.transform, myTransform.position, Quaternion.identity);
        }
        hitpoints -= damage;
    }
}
