/*
 * Runs a mine that spins harder as it is damaged and, once its hitpoints are spent, pushes nearby
 * rigidbodies, deals distance-scaled damage and swaps itself for pooled explosion and chunk
 * effects. Entering a trigger or taking damage removes one hitpoint and starts a countdown. After
 * 0.65 seconds, Update removes a hitpoint every frame until DeathCheck detonates the mine.
 */
using UnityEngine;
using PathologicalGames;

public class Mine : MonoBehaviour
{
    private Rigidbody myRigidbody;
    public Transform myTransform;
    public GameObject explosion;
    public string explosionName;
    public GameObject chunks;
    public string chunksName;
    public float power = 250.0f;
    public float radius = 6.0f;
    public float damage = 75.0f;
    public float waitTime = 1f;
    public int hitpoints = 1;
    private int maxhitpoints;
    public int spinMultiplier = 0;
    private bool startCountdown = false;
    private float countdownTimer = 0f;

    void Start()
    {
        maxhitpoints = hitpoints;
        myRigidbody = rigidbody;
        //need to cache some things if this is the first scene to get loadeds (ie for testing)
        if (Time.timeSinceLevelLoad < 0.1f)
        {
            GameStartup gameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
            gameStartup.CacheSpawnables(explosion, 5);
            gameStartup.CacheSpawnables(chunks, 5);
        }

        myTransform = transform;
        animation.Play("Mine");

    }

    void FixedUpdate()
    {
        // Spin is zero at full health; with max 3, hitpoints 2 and spinMultiplier 10 the torque is
        // (-10, -30, 0).
        myRigidbody.AddTorque(((hitpoints-maxhitpoints) * spinMultiplier), ((hitpoints - maxhitpoints) * spinMultiplier*3), 0);
    }

    void Update()
    {
        DeathCheck();
        if (startCountdown == true)
        {
            countdownTimer += Time.deltaTime;
            // Past 0.65 seconds this runs every frame, so any remaining hitpoints drain quickly.
            if (countdownTimer > 0.65f)
            {
                hitpoints -= 1;
            }
        }
    }

    public void ResetMine()
    {
        // Clears only the countdown; hitpoints stay as they are.
        startCountdown = false;
        countdownTimer = 0f;
    }
    
    void OnTriggerEnter(Collider collision)
    {
        hitpoints -= 1;
        startCountdown = true;
    }

    public void DeathCheck()
    {
        // A mine more than 16 units behind MainPosition on x is switched off.
        if (myTransform.position.x < MainPosition.myTransform.position.x - 16f)
        {
            gameObject.SetActive(false);
        }

        if (hitpoints <= 0)
        {
            Vector3 explosionPos = transform.position;
            Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
            foreach (Collider hit in colliders)
            {
                if (hit)
                {
                    if (!hit.collider.isTrigger && hit.rigidbody)
                    {
                        hit.rigidbody.AddExplosionForce(power, explosionPos, radius, 0);
                    }

                    float distance = (myTransform.position - hit.transform.position).magnitude;
                    // Damage falls linearly from full at the centre to zero at radius; at distance
                    // 3 with radius 6, 75 becomes 37.5. The clamp covers colliders whose transform
                    // lies outside the sphere.
                    float multiplier = 1 - (distance/radius);
                    if (multiplier < 0)
                    {
                        multiplier = 0;
                    }
                    // DontRequireReceiver lets objects without a TakeDamage method ignore the
                    // message.
                    hit.collider.gameObject.SendMessage("TakeDamage", (damage * multiplier), SendMessageOptions.DontRequireReceiver);
                }
           
            }

            // The position is copied before deactivation so both effects spawn where the mine was.
            Vector3 spawnPoint = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
            gameObject.SetActive(false);
            PoolManager.Pools[explosionName].Spawn(explosion.transform, spawnPoint, Quaternion.identity);
            PoolManager.Pools[chunksName].Spawn(chunks.transform, spawnPoint, Quaternion.identity);
        }
    }

    public virtual void TakeDamage(float damage)
    {
        hitpoints -= 1;
        startCountdown = true;
    }
}
