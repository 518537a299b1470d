/*
 * Flies an enemy around a loop of waypoints and fires bursts of pooled bullets at the player ship.
 * Each Update first checks for death. It then picks the current waypoint, advancing when the ship
 * arrives and stepping back when it stalls. Finally it stores the rotation toward that waypoint in
 * targetRotation. FixedUpdate reads that rotation to apply forward thrust and corrective torque on
 * all three axes. Shot timing lives in fields shared by Update and Shoot.
 */
using UnityEngine;
using PathologicalGames;

public class Pacer : MonoBehaviour
{
    public Transform[] targets;
    private Transform myTransform;
    private Rigidbody myRigidbody;
    private Transform player;
    public GameObject targetDamage;
    public GameObject explosion;
    private int counter = 0;
    private Transform target;
    private int targetcount = 0;
    public GameObject Bullet;
    public string bulletName;
    private int shotCounter = 0;
    private float shotWait = 0f;
    private float shotTotalTime = 0;
    private Quaternion targetRotation;
    public float speed = 2.4f;
    public float hitpoints = 1;
    public int points = 2;
    public float targetRadius = 0.2f;
    public int handling = 60;
    public int bulletTotal = 3;
    private float idleTimer = 0f;

	void Start ()
    {
        //spped based off difficulty
        speed *= DifficultyManagement.AiSpeedMultiplier;

        //need to cache some things if this is the first scene to get loadeds (ie for testing)
        if (Time.timeSinceLevelLoad < 0.1f)
        {
            GameStartup gameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
            gameStartup.CacheSpawnables(explosion, 15);
            gameStartup.CacheSpawnables(targetDamage, 15);
            gameStartup.CacheSpawnables(Bullet, 10);
        }

        // The player is looked up by name; if no such object exists, player stays null.
        if (GameObject.Find("!PlayerShip") != null)
        {
            player = GameObject.Find("!PlayerShip").transform;
        }

        myTransform = transform;
        myRigidbody = rigidbody;
        // targets must hold at least one waypoint, since the first is read here and Update indexes
        // into the array every frame.
        target = targets[0];
        // Starting at -3 while shotTotalTime is 0 holds off the first shot for about three
        // seconds.
        shotWait = -3f;
	}

    void FixedUpdate()
    {
        // Constant forward thrust; turning comes only from the torque below.
        myRigidbody.AddRelativeForce(Vector3.forward * speed);

        //turning towards the target
        if (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z > 180)
        {
            myRigidbody.AddRelativeTorque(
                0,
                0,
                ((targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z - 360f) * 0.02f * handling),
                ForceMode.VelocityChange);
        }
        else if (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z < -180)
        {
            myRigidbody.AddRelativeTorque(
                0,
                0,
                ((targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z + 360f) * 0.02f * handling),
                ForceMode.VelocityChange);
        }
        else
        {
            myRigidbody.AddRelativeTorque(
                0,
                0,
                ((targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z) * 0.02f * handling),
                ForceMode.VelocityChange);
        }



        if (targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x > 180)
        {
            myRigidbody.AddRelativeTorque(
                (targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x - 360f) * 0.02f * handling,
                0,
                0,
                ForceMode.VelocityChange);
        }
        else if (targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x < -180)
        {
            myRigidbody.AddRelativeTorque(
                (targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x + 360f) * 0.02f * handling,
                0,
                0,
                ForceMode.VelocityChange);
        }
        else
        {
            myRigidbody.AddRelativeTorque(
                (targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x) * 0.02f * handling,
                0,
                0,
                ForceMode.VelocityChange);
        }

        if (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y > 180)
        {
            myRigidbody.AddRelativeTorque(
                0,
                (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y - 360f) * 0.02f * handling,
                0, ForceMode.VelocityChange);
        }
        else if (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y < -180)
        {
            myRigidbody.AddRelativeTorque(
                0,
                (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y + 360f) * 0.02f * handling,
                0,
                ForceMode.VelocityChange);
        }
        else
        {
            myRigidbody.AddRelativeTorque(
                0,
                (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y) * 0.02f * handling,
                0, 
                ForceMode.VelocityChange);
            
        }
        
	}

	
	// Update is called once per frame
	void Update ()
    {
        DeathCheck();
        
        shotWait += Time.deltaTime;

        // Fires one bullet every 0.1 seconds until bulletTotal shots are out; at the default of 3,
        // the branch below then resets the count and waits 3 seconds before the next burst.
        if (shotCounter < bulletTotal && shotWait > shotTotalTime)
        {
            shotTotalTime = 0.1f;
            shotWait = 0f;
            Shoot();
        }
        else if (shotCounter >= bulletTotal)
        {
            shotCounter = 0;
            shotTotalTime = 3f;
            shotWait = 0f;
        }

        // The arrival test is an axis-aligned box of half-width targetRadius around the waypoint,
        // not a sphere.
        if (myTransform.position.x > target.position.x - targetRadius &&
            myTransform.position.x < target.position.x + targetRadius &&
            myTransform.position.y > target.position.y - targetRadius &&
            myTransform.position.y < target.position.y + targetRadius &&
            myTransform.position.z > target.position.z - targetRadius &&
            myTransform.position.z < target.position.z + targetRadius)
        {
            targetcount ++;
            // Wraps to the first waypoint after the last, so the route loops.
            if (targetcount > targets.Length - 1)
            {
                targetcount = 0;
            }
            target = targets[targetcount];
        }

        // Very low speed for over half a second means the ship is stuck, so it falls back to the
        // previous waypoint.
        if (Mathf.Abs(myRigidbody.velocity.x) + Mathf.Abs(myRigidbody.velocity.y) < 0.2f)
        {
            idleTimer += Time.deltaTime;

            if (idleTimer > 0.5f)
            {
                idleTimer = 0;
                targetcount--;
                // Stepping back from the first waypoint wraps to the last.
                if (targetcount < 0)
                {
                    targetcount = targets.Length - 1;
                }
                target = targets[targetcount];

            }
        }

        // FromToRotation maps the direction to the target onto Vector3.back; FixedUpdate turns
        // toward this stored rotation.
        targetRotation = Quaternion.FromToRotation((target.position - myTransform.position).normalized, Vector3.back);
	}

    void Shoot()
    {
        // The bullet spawns at the ship's own pose and its pooled velocity is cleared before it is
        // aimed at the player.
        Transform bullet = PoolManager.Pools[bulletName].Spawn(Bullet.transform, myTransform.position, myTransform.rotation);
        bullet.rigidbody.velocity = new Vector3(0, 0, 0);
        bullet.transform.LookAt(player);
        shotCounter += 1;
    }

    public void DeathCheck()
    {
        if (hitpoints <= 0)
        {
            Vector3 spawnPoint = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
            PoolManager.Pools["Normal Explosion"].Spawn(explosion.transform, spawnPoint, Quaternion.identity);
			GameStartup.AddScore(points);
			
			//stat tracker for medals
			if (points > 11)
			{
				StatKeeper.sth ++;
			}
			
            gameObject.SetActive(false);
        }
    }

    public virtual void TakeDamage(float damage)
    {
        // Hits under 1 lower hitpoints without spawning the effect; DeathCheck in the next Update
        // handles death.
        if (damage >= 1f)
        {
            PoolManager.Pools["Target Damage"].Spawn(targetDamage.transform, myTransform.position, Quaternion.identity);
        }
        hitpoints -= damage;
    }
}
