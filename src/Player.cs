/*
 * Drives the player's ship. FixedUpdate applies input forces, boost drain and refill, and health
 * and projectile-effectiveness regeneration. Update handles the rest: it keeps the ship within
 * screen edges that follow MainPosition, applies tilt torque, fires pooled missiles and bullets,
 * tracks gun heat and boost state, and runs the death and restart sequence. Update sets flags each
 * frame (boostFirePenalty, projectileEffectivenessBonus, boostHealthBonus, horiLimit, vertiLimit)
 * that FixedUpdate reads to scale forces and apply bonuses and drains. Three repeating invokes
 * started in Start spawn steam and damage smoke and open a short trickle-fire window on every
 * tenth timer call. Health reaching zero triggers the explosion and, when restartTheShip is set,
 * ShipRestart in the same frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

/// <summary>
/// Many public fields are tuned in the inspector. boost, prjEffct and WeaponASelected are static,
/// so every Player instance shares them and other classes can read them without a reference.
/// </summary>
public class Player : MonoBehaviour
{
    public Transform myTransform;
    Rigidbody myRigidbody;
    /// <summary>
    /// Scales boost drain per physics step. FixedUpdate uses it as is when boosting without firing
    /// and adds 0.666 to it when firing.
    /// </summary>
    public float boostDepleteRate = 1;
    /// <summary>
    /// Boost regained per physics step is boostRefreshRate * 0.026 + 0.04, so the default 0.1 adds
    /// 0.0426 per step while Boost is released or canBoost is false.
    /// </summary>
    public float boostRefreshRate = 0.1f;
    /// <summary>
    /// Multiplies Time.deltaTime when advancing every shoot timer, so 2 makes each projectile's
    /// shootCooldown elapse twice as fast; ShipRestart restores it from StartShootRate.
    /// </summary>
    public float ShootRate = 1f;
    /// <summary>
    /// Higher values cool faster and heat slower: cooling is deltaTime * value * 2 and heating
    /// deltaTime * (3 - value) * 0.75, so the default 2 cools at 4 per second and heats at 0.75 per
    /// second.
    /// </summary>
    public float coolingSystemEffectiveness = 2f;
    /// <summary>
    /// Seconds an overheated gun waits before each 0.5 drop in gunHeat.
    /// </summary>
    public float cooldownWaitTime = 3f;
    /// <summary>
    /// Accumulates time while overheated and goes back to zero after each 0.5 heat drop.
    /// </summary>
    float gunHeatCooldown = 0f;
    public bool restartTheShip;
    public Transform playerMesh;
    /// <summary>
    /// Multiplier used both in the collision damage formula and again in TakeDamage.
    /// </summary>
    public float playerShield = 1;
    Renderer myRenderer;
    /// <summary>
    /// Counts Smoke calls since the last damage-smoke spawn.
    /// </summary>
    float smokeSpawnCount;

    //Projectiles
    public int bulletMain = 1;
    /// <summary>
    /// Each of these type numbers picks both the pool named "Bullet" or "Missile" plus the number
    /// and the prefab at that index of bullets or missiles; zero turns that slot off, because
    /// firing checks for a nonzero value.
    /// </summary>
    public int bulletFront = 1;
    public int bulletBack = 1;
    public int secondBulletMain = 1;
    public int secondBulletFront = 1;
    public int secondBulletBack = 1;
    public int missileFront = 0;
    public int missileBack = 0;
    public int secondMissileFront = 0;
    public int secondMissileBack = 0;

    //This is the starting gun config
    public int GunBulletFront = 0;
    /// <summary>
    /// These launcher counts work per slot: 0 is off, 1 alternates between two sides by the parity
    /// of the slot's shot counter, and 2 fires both sides together.
    /// </summary>
    public int GunBulletBack = 0;
    public int GunMissileFront = 0;
    public int GunMissileBack = 0;
    /// <summary>
    /// Snapshots taken in Start so ShipRestart can restore the gun layout and ShootRate after they
    /// change during play.
    /// </summary>
    int StartGunBulletFront;
    int StartGunBulletBack;
    int StartGunMissileFront;
    int StartGunMissileBack;
    float StartShootRate;

    public float handling = 10f;
    public bool vunerable = true;
    public float acceleration = 0.01f;

    //Items
    static public float boost = 100f;
    public float projectileEffectiveness = 0.7f;
    /// <summary>
    /// Live projectile effectiveness. It starts at projectileEffectiveness, climbs 0.006 per
    /// physics step while boosting until capped at 1.1, and falls back when boost ends.
    /// </summary>
    static public float prjEffct;
    public float hitpoints = 100;
    /// <summary>
    /// At 3 or more, bullets stop except during trickle windows; above 2.5, Steam spawns bursts.
    /// </summary>
    public float gunHeat = 0f;
    /// <summary>
    /// Both timers count seconds since the last spark spawn in TakeDamage: sparkSpawn limits sparks
    /// to one per 0.1 s, and damageSound mutes a spark that comes within 0.5 s of the previous one.
    /// </summary>
    float damageSound;
    float sparkSpawn;

    //Projectile prefabs
    private System.Collections.Generic.List<GameObject> bullets =
        new System.Collections.Generic.List<GameObject>();
    /// <summary>
    /// Copied into bullets in Start and indexed by bulletMain, bulletFront and bulletBack.
    /// </summary>
    public GameObject[] bullet;
    private System.Collections.Generic.List<GameObject> missiles =
        new System.Collections.Generic.List<GameObject>();
    public GameObject[] missile;
    public GameObject explode;
    public GameObject steam;
    public GameObject damageSmoke;
    public GameObject sparks;
    public GameObject trail;
    public bool levelFinished = false;
    
    /// <summary>
    /// Last projectile spawned from each launcher position: A is the main gun, B and C the front
    /// pair, D and E the rear pair.
    /// </summary>
    Transform bulletGoA;
    Transform bulletGoB;
    Transform bulletGoC;
    Transform bulletGoD;
    Transform bulletGoE;
    
    Transform missileGoA;
    Transform missileGoB;
    Transform missileGoC;
    Transform missileGoD;
    static public bool WeaponASelected = true;
    /// <summary>
    /// Targets handed to homing projectiles; NextClosestTarget takes over when ClosestTarget is
    /// destroyed.
    /// </summary>
    Transform ClosestTarget;
    Transform NextClosestTarget;
    /// <summary>
    /// Firing origin, set in the missile block and reused by the bullet block in the same frame;
    /// the death block also overwrites it for the explosion position.
    /// </summary>
    Vector3 position;

    /// <summary>
    /// The parity of these counters picks which side fires when a slot has one launcher.
    /// </summary>
    int bulletsFiredMain = 0;
    int bulletsFiredFront = 0;
    int bulletsFiredBack = 0;
    /// <summary>
    /// Counts frames in which any shot was fired; its parity decides when FindTarget rescans.
    /// </summary>
    int shotsFired = 0;
    int missilesFiredFront = 0;
    int missilesFiredBack = 0;

    /// <summary>
    /// Each wait is copied from the shootCooldown of the last projectile spawned from that slot, so
    /// the next delay depends on the type just fired; starting at zero lets the first shot go as
    /// soon as the timer is positive.
    /// </summary>
    float bulletShootWaitTimeMain = 0f;
    float bulletShootWaitTimeFront = 0f;
    float bulletShootWaitTimeBack = 0f;
    float missileShootWaitTimeFront = 0f;
    float missileShootWaitTimeBack = 0f;
    
    /// <summary>
    /// Accumulate deltaTime * ShootRate and are zeroed on each shot from their slot.
    /// </summary>
    float bulletShootTimerMain = 0f;
    float bulletShootTimerFront = 0f;
    float bulletShootTimerBack = 0f;
    float missileShootTimerFront = 0f;
    float missileShootTimerBack = 0f;

    /// <summary>
    /// Vertical band: a soft push starts at these values and a hard clamp sits 0.2 beyond them.
    /// </summary>
    private float min_y_pos = -6.7f;
    private float max_y_pos = 6.7f;
    /// <summary>
    /// Distance from MainPosition back to the left edge, recomputed each Update from MainPosition's
    /// x velocity.
    /// </summary>
    float xPositionLimits;

    /// <summary>
    /// Each is 1 or 0. Their product becomes horiLimit, which multiplies the horizontal input
    /// force, so touching either edge cancels horizontal steering.
    /// </summary>
    int leftHorizontalLimit = 1;
    int rightHorizontalLimit = 1;
    /// <summary>
    /// True from the frame an edge is first touched until the ship leaves it, so vertiLimit is
    /// switched only on entry and exit.
    /// </summary>
    bool topBorderHit = false;
    bool bottomBorderHit = false;
    /// <summary>
    /// While true, FindTarget returns without rescanning and keeps the previous targets.
    /// </summary>
    bool TargetFound = false;
    /// <summary>
    /// Set by any spawn and folded into shotsFired by the missile block.
    /// </summary>
    bool shotFired = false;
    public float additionalShielding = 1f;
    public float horiLimit = 1;
    public float vertiLimit = 1;
    public bool canBoost = true;
    public GameObject shipMesh;
    public GameObject shipParts;
    public GameObject shipsCore;
    /// <summary>
    /// Let the edge-contact velocity reset happen once per contact instead of every frame.
    /// </summary>
    bool killedLeftVelocity = false;
    bool killedRightVelocity = false;
    private MainPosition myMainPosition;
    private GameCamera shakeit;
	public Material[] NormalShip;
	public Material[] BlueShip;
	public Material[] YellowShip;
    AudioSource myAudio;
    public AudioSource boostStopAudio;
    bool BoostAudioPlayed = false;
    /// <summary>
    /// Set by Update: 0 means not boosting, 1 boosting while firing, 2 boosting without firing.
    /// FixedUpdate drains boost according to it.
    /// </summary>
    int boostFirePenalty = 0;
    /// <summary>
    /// Both flags are cleared every Update and set again only while boosting; FixedUpdate applies
    /// them.
    /// </summary>
    bool projectileEffectivenessBonus = false;
    bool boostHealthBonus = false;

    float xAxis;
    float yAxis;

    /// <summary>
    /// Unity calls this before the first Update, which relies on the references and statics it sets
    /// here.
    /// </summary>
    void Start()
    {
        // audio, renderer and rigidbody are the component shortcut properties of the older Unity
        // API; caching them avoids repeated lookups each frame.
        myAudio = audio;
        StartGunBulletFront = GunBulletFront;
        StartGunBulletBack = GunBulletBack;
        StartGunMissileFront = GunMissileFront;
        StartGunMissileBack = GunMissileBack;
        StartShootRate = ShootRate;
        myRenderer = playerMesh.renderer;
        prjEffct = projectileEffectiveness;
        // Copies this ship's acceleration into MainPosition's static field.
        MainPosition.acceleration = acceleration;
        myMainPosition = GameObject.FindGameObjectWithTag("Screen Follow").
                                    GetComponent<MainPosition>();
        shakeit = GameObject.FindGameObjectWithTag("Game Camera").GetComponent<GameCamera>();
        // The effect prefabs and their counts go to GameStartup.CacheSpawnables only within the
        // first 0.1 s after level load, so a Player started later skips this.
        if (Time.timeSinceLevelLoad < 0.1f) {
            GameObject startup = GameObject.FindGameObjectWithTag("Startup");
            startup.GetComponent<GameStartup>().CacheSpawnables(explode, 1);
            startup.GetComponent<GameStartup>().CacheSpawnables(steam, 30);
            startup.GetComponent<GameStartup>().CacheSpawnables(damageSmoke, 30);
            startup.GetComponent<GameStartup>().CacheSpawnables(sparks, 10);
            startup.GetComponent<GameStartup>().CacheSpawnables(trail, 1);
        }
        // The lists keep inspector order, so a type number n refers to element n.
        for (int i = 0; i < bullet.Length; i++) {
            bullets.Add(bullet[i]);
        }
        for (int i = 0; i < missile.Length; i++) {
            missiles.Add(missile[i]);
        }
        // boost is static, so resetting it here refills the shared value for every level start.
        hitpoints = 100;
        boost = 100;
        myTransform = transform;
        myRigidbody = rigidbody;
        /*The lower the LOD bias, the less often steam and damage smoke
        are spawned, to save frame time on lower quality settings. */
        float steamRate = 0.17f;
        // Worked example: lodBias 0.4 falls in the second band and gives one Steam call every 0.47
        // s; lodBias of 1 or more keeps 0.17 s.
        if (QualitySettings.lodBias < 0.25f) {
            steamRate = 0.6f;
        } else if (QualitySettings.lodBias < 0.5f) {
            steamRate = 0.47f;
        } else if (QualitySettings.lodBias < 0.75f) {
            steamRate = 0.35f;
        } else if (QualitySettings.lodBias < 1f) {
            steamRate = 0.2f;
        }
        // Steam and Smoke check their own conditions on each call, so these invokes run for the
        // object's whole life; TrickleFire ticks every 0.1 s.
        InvokeRepeating("Steam", 0f, steamRate);
        InvokeRepeating("TrickleFire", 0f, 0.1f);
        // Uses the same lodBias bands as steam but with shorter intervals; lodBias 0.6 gives 0.1 s
        // between Smoke calls.
        float smokeRate = 0.04f;
        if (QualitySettings.lodBias < 0.25f) {
            smokeRate = 0.26f;
        } else if (QualitySettings.lodBias < 0.5f) {
            smokeRate = 0.18f;
        } else if (QualitySettings.lodBias < 0.75f) {
            smokeRate = 0.1f;
        } else if (QualitySettings.lodBias < 1f) {
            smokeRate = 0.06f;
        }
        InvokeRepeating("Smoke", 0f, smokeRate);
    }
    /// <summary>
    /// True for one interval between calls out of every ten.
    /// </summary>
    bool trickleShoot;
    int trickleCounter;
    /// <summary>
    /// On every tenth call (about once per second at the 0.1 s repeat), trickleShoot turns true
    /// until the next call, which lets an overheated gun fire during that window.
    /// </summary>
    void TrickleFire()
    {
        trickleCounter++;
        if (trickleCounter == 10) {
            trickleShoot = true;
            trickleCounter = 0;
        } else {
            trickleShoot = false;
        }
    }
    /// <summary>
    /// Reads flags set by the last Update. Update clears and re-sets them each frame, so boost
    /// effects here stop on the first frame Boost is not active.
    /// </summary>
    void FixedUpdate()
    {
        // Holding left or Fire1 reduces MainPosition.speed multiplicatively each physics step; 100
        // steps of holding left leave about 0.995^100 ≈ 0.61 of the speed.
        if (Input.GetAxis("Horizontal") < -0.2) {
            MainPosition.speed *= 0.995f;
        }
        if (Input.GetButton("Fire1")) {
            MainPosition.speed *= 0.998f;
        }
        //Movement
        myRigidbody.AddRelativeForce(Vector3.forward *
            (Input.GetAxis("Horizontal") * handling * horiLimit) +
            Vector3.forward * MainPosition.speed);
        // Horizontal input is pushed along the ship's local forward axis together with
        // MainPosition.speed, while vertical input uses world up. horiLimit and vertiLimit zero
        // the steering part when Update finds the ship at an edge.
        myRigidbody.AddForce(Vector3.up * (Input.GetAxis("Vertical")) * handling * vertiLimit);

        // & and | are the non-short-circuit boolean operators, used throughout this class; both
        // sides are evaluated, but the results match && and ||.
        if (boost < 100f & (!Input.GetButton("Boost") | !canBoost)) {
            boost += boostRefreshRate * 0.026f + 0.04f;
        }
        // With the default rate, penalty 1 (firing) drains 0.02 * (1 + 0.666) ≈ 0.0333 per step,
        // penalty 2 drains 0.02, and 0 drains nothing. Draining also needs MainPosition's
        // transform at x >= 1.5.
        if (boostFirePenalty == 1) {
            if (Input.GetButton("Boost") & MainPosition.myTransform.position.x >= 1.5f) {
                boost -= 0.02f * ((boostDepleteRate + 0.666f));
            }
        } else if (boostFirePenalty == 2) {
            if (Input.GetButton("Boost") & MainPosition.myTransform.position.x >= 1.5f) {
                boost -= 0.02f * boostDepleteRate;
            }
        }
        // Starting from the default 0.7, reaching the 1.1 cap takes about 67 boosted steps; Update
        // enforces the cap.
        if (projectileEffectivenessBonus) {
            prjEffct += 0.006f;
        }
        // While alive on any difficulty other than 2, health regenerates 0.08 per step, and 0.16
        // on difficulty 0. While boosting with damage, boostHealthBonus adds it on difficulty 2
        // too. Update clamps the result at 100.
        if (boostHealthBonus | (PlayerSetup.difficulty != 2 & hitpoints > 0f)) {
            hitpoints += 0.08f;
            if (PlayerSetup.difficulty == 0) {
                hitpoints += 0.08f;
            }
        }
    }
    /// <summary>
    /// Sets the damage multiplier TakeDamage uses and recolours the ship: above 0.5 gets BlueShip
    /// materials, 0.5 or less YellowShip. ShipRestart returns it to 1 and NormalShip.
    /// </summary>
    public void ShieldActivate(float shieldMultiplier)
    {
        additionalShielding = shieldMultiplier;
		if(shieldMultiplier > 0.5f){
			myRenderer.materials = BlueShip;
		}
		else {
			myRenderer.materials = YellowShip;
		}
    }
    /// <summary>
    /// Puts the ship back at the origin with full health and boost and no gun heat. It restores the
    /// starting gun layout and ShootRate, clears the shake and PlayerDead, and resets the
    /// UIController and GhostShip recording counters and the level's starting money. Colliders stay
    /// off until DelayedEnable runs.
    /// </summary>
    void ShipRestart()
    {
        UIController.createStringFromRecording = true;
        // Keeps the frame count reached so far for the write; then both frame counters restart
        // from zero.
        UIController.ghostFrameCounterForWrite = UIController.ghostFrameCounter;
        UIController.ghostFrameCounter = 0;
        GhostShip.frameCounter = 0;
        GameStartup.PlayerOneMoneyAtStartOfLevel = GameStartup.PlayerOneMoney;
        canBoost = true;
        // Position and velocity are set on the rigidbody so the physics body itself is moved.
        myRigidbody.position = new Vector3(0, 0, 0);
        myRigidbody.velocity = new Vector3(0, 0, 0);
        shipMesh.SetActive(true);
        shipParts.SetActive(true);
        additionalShielding = 1f;
        myRenderer.materials = NormalShip;
        hitpoints = 100;
        boost = 100;
        gunHeat = 0;
        myMainPosition.PlayerDead = false;
        GunBulletFront = StartGunBulletFront;
        GunBulletBack = StartGunBulletBack;
        GunMissileFront = StartGunMissileFront;
        GunMissileBack = StartGunMissileBack;
        ShootRate = StartShootRate;
        shakeit.DoShake(0f);
        StartCoroutine(DelayedEnable());
    }
    /// <summary>
    /// Turns the ship's and core's colliders back on after 0.01 s. The death block uses
    /// collider.enabled as its once-only guard, so the explosion sequence can run again only after
    /// this.
    /// </summary>
    IEnumerator DelayedEnable()
    {
        yield return new WaitForSeconds(0.01f);
        collider.enabled = true;
        shipsCore.collider.enabled = true;
    }
    /// <summary>
    /// Runs in order: the self-destruct input, horizontal confinement to MainPosition, vertical
    /// bounds, death handling, tilt torque, missile then bullet firing, gun heat, and boost state.
    /// The bullet block depends on the missile block having set position earlier in the same frame.
    /// </summary>
    void Update()
    {
        // Pressing Start while unpaused and vulnerable zeroes hitpoints once the ship is past x =
        // 2; the death block below handles that in the same frame.
        if (Input.GetButton("Start") & Time.timeScale == 1f & vunerable) {
            if (myTransform.position.x > 2f) {
                hitpoints = 0f;
            }
        }
        damageSound += Time.deltaTime;
        sparkSpawn += Time.deltaTime;
        //Keeps the ship in line when it goes off screen during full speed
        if (MainPosition.myRigidbody.velocity.x <= 11.30284f) { //This correlates with MainPosition.speed added
            // The left-edge distance grows linearly with MainPosition's x velocity: at 1.474286 it
            // is exactly 10.7, and at the 11.30284 threshold about 11.2784, the value the else
            // branch pins, so the limit is continuous and capped.
            xPositionLimits = 10.7f * ((MainPosition.myRigidbody.velocity.x - 1.474286f) * 0.0055f + 1f);
        } else {
            xPositionLimits = 11.27841f;
        }

        // The right edge sits at MainPosition + (xPositionLimits * 4 - 32.1). That is 10.7 ahead
        // with 10.7 and about 13.01 ahead with the 11.27841 cap, so it widens faster than the left
        // edge.
        if (!levelFinished) {
            // Past the left edge the ship loses steering. Beyond a further 0.2 it is snapped back,
            // and once per contact its x velocity is matched to MainPosition's with z zeroed.
            if (myRigidbody.position.x <= MainPosition.myRigidbody.position.x - xPositionLimits) {
                if (myRigidbody.position.x <= MainPosition.myRigidbody.position.x - xPositionLimits - 0.2f) {
                    myRigidbody.position = new Vector3((MainPosition.myRigidbody.position.x -
                                                            xPositionLimits - 0.2f), myRigidbody.position.y, myRigidbody.position.z);
                }
                if (!killedLeftVelocity) {
                    myRigidbody.velocity = new Vector3(MainPosition.myRigidbody.velocity.x, myRigidbody.velocity.y, 0f);
                    killedLeftVelocity = true;
                }
                leftHorizontalLimit = 0;
            } else if (myRigidbody.position.x >= (MainPosition.myRigidbody.position.x) +
                                                (xPositionLimits * 4 - 32.1f)) {
                if (myRigidbody.position.x >= MainPosition.myRigidbody.position.x + 
                        (xPositionLimits * 4 - 32.1f) + 0.2f) {
                    myRigidbody.position = new Vector3((MainPosition.myRigidbody.position.x +
                                                (xPositionLimits * 4 - 32.1f) + 0.2f), myRigidbody.position.y, myRigidbody.position.z);
                }
                if (!killedRightVelocity) {
                    myRigidbody.velocity = new Vector3(MainPosition.myRigidbody.velocity.x, myRigidbody.velocity.y, 0f);
                    killedRightVelocity = true;
                }
                rightHorizontalLimit = 0;
            }
            // Steering returns when the player pushes right or the ship is 0.2 inside the edge.
            // The one-shot velocity reset is rearmed only once the ship is strictly inside.
            if (Input.GetAxis("Horizontal") > 0f | myRigidbody.position.x >=
                    MainPosition.myRigidbody.position.x - xPositionLimits + 0.2f) {
                if (myRigidbody.position.x > MainPosition.myRigidbody.position.x - xPositionLimits) {
                    killedLeftVelocity = false;
                }
                leftHorizontalLimit = 1;
            }
            // The right side waits for a 0.6 margin, not 0.2, before restoring steering.
            if (Input.GetAxis("Horizontal") < 0f | myRigidbody.position.x <=
                    MainPosition.myRigidbody.position.x + (xPositionLimits * 4 - 32.1f) - 0.6f) {
                if (myRigidbody.position.x < MainPosition.myRigidbody.position.x +
                                                (xPositionLimits * 4 - 32.1f)) {
                    killedRightVelocity = false;
                }
                rightHorizontalLimit = 1;
            }
            horiLimit = leftHorizontalLimit * rightHorizontalLimit;
            // A spring force pulls back toward whichever edge is crossed, proportional to the
            // overshoot. The right edge pulls twice as hard (240 against 120), and the left wins
            // if both flags are zero.
            if (leftHorizontalLimit == 0) {
                myRigidbody.AddForce(Vector3.right * ((MainPosition.myRigidbody.position.x -
                        xPositionLimits - myRigidbody.position.x)) * Time.deltaTime * 120f);
            } else if (rightHorizontalLimit == 0) {
                myRigidbody.AddForce(Vector3.right * ((MainPosition.myRigidbody.position.x +
                    (xPositionLimits * 4 - 32.1f) - myRigidbody.position.x)) * Time.deltaTime * 240f);
            }
        } else {
            // After the level is finished, confinement is skipped and the ship is pushed forward
            // along its local axis.
            myRigidbody.AddRelativeForce(Vector3.forward * Time.deltaTime * 500f);
        }
        // A hard clamp 0.2 above max_y_pos also zeroes vertical and z velocity.
        if (myRigidbody.position.y > max_y_pos + 0.2f) {
            myRigidbody.position = new Vector3(myRigidbody.position.x,
                            max_y_pos + 0.2f, myRigidbody.position.z);
            myRigidbody.velocity = new Vector3(myRigidbody.velocity.x, 0f, 0f);
        }
        // The soft push grows with the square of the overshoot and with MainPosition.speed: at y =
        // 6.8 the excess is 0.1, giving 0.01 * speed * deltaTime * 60. On first contact vertiLimit
        // 0 cancels vertical steering in FixedUpdate.
        if (myRigidbody.position.y >= max_y_pos & Input.GetAxis("Vertical") >= 0f) {
            float excessY = myRigidbody.position.y - max_y_pos;
            myRigidbody.AddForce(Vector3.down * excessY * excessY * MainPosition.speed * 
                Time.deltaTime * 60f);
            if (!topBorderHit) {
                vertiLimit = 0f;
                topBorderHit = true;
            }
        } else {
            // Leaving the top edge restores vertical steering; the bottom edge below mirrors this
            // with its own flag.
            if (vertiLimit != 1 & topBorderHit) {
                vertiLimit = 1;
                topBorderHit = false;
            }
            if (myRigidbody.position.y < min_y_pos - 0.2f) {
                myRigidbody.position = new Vector3(myRigidbody.position.x,
                                                    min_y_pos - 0.2f, myRigidbody.position.z);
                myRigidbody.velocity = new Vector3(myRigidbody.velocity.x, 0, 0);
            }
            if (myRigidbody.position.y <= min_y_pos & Input.GetAxis("Vertical") <= 0f) {
                float excessY = min_y_pos - myRigidbody.position.y;
                myRigidbody.AddForce(Vector3.up * excessY * excessY * MainPosition.speed * 
                    Time.deltaTime * 60f);
                if (!bottomBorderHit) {
                    vertiLimit = 0f;
                    bottomBorderHit = true;
                }
            } else if (vertiLimit != 1 & bottomBorderHit) {
                vertiLimit = 1;
                bottomBorderHit = false;
            }
        }
        // Records an out-of-bounds flag in StatKeeper.
        if (myRigidbody.position.y > 7f | myRigidbody.position.y < -7f) {
            StatKeeper.oob = 1;
        }
        //Destruction animation, player is spawned back
        if (hitpoints <= 0) {
            // The first frame at zero health with the collider on records death stats, spawns the
            // explosion and a trail that carries the ship's velocity, hides the meshes and
            // disables both colliders. Later frames at zero health skip this block.
            if (collider.enabled) {
                StatKeeper.died = "1";
                StatKeeper.total_time = (Time.timeSinceLevelLoad - FinishLine.LevelTime).ToString();
                StatKeeper.score = GameStartup.score.ToString();
                position = new Vector3(myTransform.position.x, myTransform.position.y,
                    myTransform.position.z);
                PoolManager.Pools["Big Explosion"].
                            Spawn(explode.transform, position, Quaternion.identity);
                Transform newTrail = PoolManager.Pools["Trail"].
                    Spawn(trail.transform, position, Quaternion.identity);
                newTrail.rigidbody.velocity = myRigidbody.velocity;
                myMainPosition.PlayerDead = true;
                if (!levelFinished) {
                    shakeit.DoShake(0.03f);
                }
                shipMesh.SetActive(false);
                shipParts.SetActive(false);
                collider.enabled = false;
                shipsCore.collider.enabled = false;
            }
            // With restartTheShip set, the restart happens in the same frame as the explosion.
            if (restartTheShip) {
				ShipRestart();
			}
        }if (hitpoints > 100) {
            // Regeneration in FixedUpdate can overshoot, so health is clamped at 100 here.
            hitpoints = 100;
        }
        //Rotation
        if (myTransform.rotation.eulerAngles.z > 180f) {
            // An Euler z above 180 becomes a negative angle by subtracting 360. Input torque
            // scales by (40 - |tilt|) / 40: at 20 degrees full vertical input gives half strength,
            // at 40 none, and beyond 40 it reverses. The second term adds torque proportional to
            // tilt times (eulerAngles.x - 90) / 90.
            myRigidbody.AddTorque((Input.GetAxis("Vertical") *
                ((Mathf.Abs(myTransform.rotation.eulerAngles.z - 360) * -1f + 40) / 40 * Time.deltaTime * 10)) +
                ((myTransform.rotation.eulerAngles.z - 360) * Time.deltaTime * 0.1f *
                (myTransform.rotation.eulerAngles.x - 90) / 90), 0, 0);
        } else {
            myRigidbody.AddTorque((Input.GetAxis("Vertical") *
               ((Mathf.Abs(myTransform.rotation.eulerAngles.z) * -1 + 40) / 40 * Time.deltaTime * 10)) +
               (myTransform.rotation.eulerAngles.z * Time.deltaTime * 0.1f *
               (myTransform.rotation.eulerAngles.x - 90) / 90), 0, 0);
        }
        // When the current target has been destroyed (Unity's overloaded null check), the
        // runner-up from the last scan takes over.
        if (ClosestTarget == null) {
            ClosestTarget = NextClosestTarget;
        }
        //Missile Firing start
        missileShootTimerFront += Time.deltaTime * ShootRate;
        missileShootTimerBack += Time.deltaTime * ShootRate;
        if (Input.GetButton("Fire1") & hitpoints > 0f) {
            // Launch point is 0.6 ahead of and 0.1 below the transform; position is set only here,
            // under the same Fire1 and health condition the bullet block uses.
            position = new Vector3(myTransform.position.x + 0.6f,
                            myTransform.position.y - 0.1f, myTransform.position.z);
            // Front missiles need a launcher, an elapsed wait and a nonzero type. With one
            // launcher, parity alternates the sides: the first shot makes missilesFiredFront 1
            // (odd), so B fires from above at 315 degrees; the second fires A from below at 45.
            if (GunMissileFront >= 1 & missileShootTimerFront > missileShootWaitTimeFront &
                     missileFront != 0) {
                shotFired = true;
                missilesFiredFront++;
                missileShootTimerFront = 0;
                if ((GunMissileFront == 1 & missilesFiredFront % 2 == 0) | GunMissileFront == 2) {
                    missileGoA = PoolManager.Pools["Missile" + missileFront].Spawn(
                                        missiles[missileFront].transform, position -
                                        myTransform.forward * 0.5f + myTransform.up * -0.1f,
                                        Quaternion.Euler(45, 90, 0));
                    // Pooled instances are reused, so velocity is matched to the ship's x
                    // velocity, spin is cleared and rotation is set explicitly. The base angle is
                    // adjusted by the projectile's spreadFocusFront: 45 minus it for A, 315 plus
                    // it for B.
                    PlayerProjectile missileATemp = missileGoA.GetComponent<PlayerProjectile>();
                    // The wait before this slot's next shot comes from the missile just spawned.
                    missileShootWaitTimeFront = missileATemp.shootCooldown;
                    missileATemp.myRigidbody.velocity = new Vector3(myRigidbody.velocity.x, 0, 0);
                    missileATemp.myRigidbody.angularVelocity = new Vector3(0f, 0f, 0f);
                    missileATemp.startingRotationX = 45f - missileATemp.spreadFocusFront;
                    missileATemp.myRigidbody.rotation = Quaternion.Euler(missileATemp.startingRotationX, 90, 0);
                    // Homing projectiles get their target from FindTarget, which rescans only
                    // while TargetFound is false.
                    if (missileATemp.isHoming) {
                        FindTarget();
                        missileATemp.ClosestTarget = ClosestTarget;
                    }
                }
                if ((GunMissileFront == 1 & missilesFiredFront % 2 == 1) | GunMissileFront == 2) {
                    missileGoB = PoolManager.Pools["Missile" + missileFront].Spawn(
                                                        missiles[missileFront].transform,
                                                        position - myTransform.forward * 0.5f +
                                                        myTransform.up * 0.1f,
                                                        Quaternion.Euler(315, 90, 0));
                    PlayerProjectile missileBTemp = missileGoB.GetComponent<PlayerProjectile>();
                    missileShootWaitTimeFront = missileBTemp.shootCooldown;
                    missileBTemp.myRigidbody.velocity = new Vector3(myRigidbody.velocity.x, 0, 0);
                    missileBTemp.myRigidbody.angularVelocity = new Vector3(0f, 0f, 0f);
                    missileBTemp.startingRotationX = 315f + missileBTemp.spreadFocusFront;
                    missileBTemp.myRigidbody.rotation =
                                        Quaternion.Euler(missileBTemp.startingRotationX, 90, 0);
                    if (missileBTemp.isHoming) {
                        FindTarget();
                        missileBTemp.ClosestTarget = ClosestTarget;
                    }
                }
            }
            // Rear missiles mirror the front pair at 225 and 135 degrees, offset by
            // spreadFocusBack and flagged rearShot.
            if (GunMissileBack >= 1 & missileShootTimerBack > missileShootWaitTimeBack &
                                        missileBack != 0) {
                shotFired = true;
                missilesFiredBack++;
                missileShootTimerBack = 0;
                if ((GunMissileBack == 1 & missilesFiredBack % 2 == 0) | GunMissileBack == 2) {
                    missileGoC = PoolManager.Pools["Missile" + missileBack].Spawn(
                                                        missiles[missileBack].transform,
                                                        position - myTransform.forward * 0.5f +
                                                        myTransform.up * 0.1f,
                                                        Quaternion.Euler(225, 90, 0));
                    PlayerProjectile missileCTemp = missileGoC.GetComponent<PlayerProjectile>();
                    missileShootWaitTimeBack = missileCTemp.shootCooldown;
                    missileCTemp.myRigidbody.velocity = new Vector3(myRigidbody.velocity.x, 0, 0);
                    missileCTemp.myRigidbody.angularVelocity = new Vector3(0f, 0f, 0f);
                    missileCTemp.startingRotationX = 225f - missileCTemp.spreadFocusBack;
                    missileCTemp.myRigidbody.rotation =
                                Quaternion.Euler(missileCTemp.startingRotationX, 90, 0);
                    missileCTemp.rearShot = true;
                    if (missileCTemp.isHoming) {
                        FindTarget();
                        missileCTemp.ClosestTarget = ClosestTarget;
                    }
                }
                if ((GunMissileBack == 1 & missilesFiredBack % 2 == 1) | GunMissileBack == 2) {
                    missileGoD = PoolManager.Pools["Missile" + missileBack].Spawn(
                                                         missiles[missileBack].transform,
                                                         position - myTransform.forward * 0.5f +
                                                         myTransform.up * -0.1f,
                                                         Quaternion.Euler(135, 90, 0));
                    PlayerProjectile missileDTemp = missileGoD.GetComponent<PlayerProjectile>();
                    missileShootWaitTimeBack = missileDTemp.shootCooldown;
                    missileDTemp.myRigidbody.velocity = new Vector3(myRigidbody.velocity.x, 0, 0);
                    missileDTemp.myRigidbody.angularVelocity = new Vector3(0f, 0f, 0f);
                    missileDTemp.startingRotationX = 135f + missileDTemp.spreadFocusBack;
                    missileDTemp.myRigidbody.rotation =
                                Quaternion.Euler(missileDTemp.startingRotationX, 90, 0);
                    missileDTemp.rearShot = true;
                    if (missileDTemp.isHoming) {
                        FindTarget();
                        missileDTemp.ClosestTarget = ClosestTarget;
                    }
                }
            }
            // Counts this frame once if anything fired. A flag that bullets set after this point
            // is counted on the next frame Fire1 is held.
            if (shotFired) {
                shotsFired++;
            }
            shotFired = false;

        }//Missile Firing end
        // Bullet timers also advance every frame.
        bulletShootTimerMain += Time.deltaTime * ShootRate;
        bulletShootTimerFront += Time.deltaTime * ShootRate;
        bulletShootTimerBack += Time.deltaTime * ShootRate;
        //Bullet Firing start
        if (gunHeat < 3f | trickleShoot) {
            if (Input.GetButton("Fire1") & hitpoints > 0f) {
                // The main gun has no launcher count: it fires straight ahead at 1.8 times the
                // ship's x velocity whenever its wait has elapsed and bulletMain is nonzero.
                if (bulletShootTimerMain > bulletShootWaitTimeMain & bulletMain != 0) {
                    shotFired = true;
                    bulletsFiredMain++;
                    bulletShootTimerMain = 0;
                        bulletGoA = PoolManager.Pools["Bullet" + bulletMain].
                                                Spawn(bullets[bulletMain].transform,
                                                position + myTransform.forward * 0.3f,
                                                Quaternion.Euler(0, 90, 0));
                    PlayerProjectile tempBulletMainA = bulletGoA.GetComponent<PlayerProjectile>();
                    bulletShootWaitTimeMain = tempBulletMainA.shootCooldown;
                    tempBulletMainA.myRigidbody.velocity = new Vector3(
                                                myRigidbody.velocity.x * 1.8f, 0, 0);
                    tempBulletMainA.myRigidbody.angularVelocity = new Vector3(0f, 0f, 0f);
                    tempBulletMainA.myRigidbody.rotation = Quaternion.Euler(0, 90, 0);
                    // Alternate shots get opposite sine directions, and LocalTime starts at
                    // LocalTimeStart with that sign; direction -1 turns a LocalTimeStart of 0.2
                    // into -0.2.
                    if ((bulletsFiredMain % 2) == 0) {
                        tempBulletMainA.timeDirectionForSine = 1;
                    } else {
                        tempBulletMainA.timeDirectionForSine = -1;
                    }
                    tempBulletMainA.LocalTime = tempBulletMainA.LocalTimeStart *
                                                    tempBulletMainA.timeDirectionForSine;
                    if (tempBulletMainA.isHoming) {
                        FindTarget();
                        tempBulletMainA.ClosestTarget = ClosestTarget;
                    }
                }
                //Bullet Firing start
                if (GunBulletFront >= 1 & bulletShootTimerFront > bulletShootWaitTimeFront &
                        bulletFront != 0) {
                    // Front bullets follow the missile pattern with offsets of 0.4 back and 0.3 up
                    // or down. Side A gets sine direction 1 and side B -1, and both start
                    // LocalTime at 0 rather than LocalTimeStart.
                    shotFired = true;
                    bulletsFiredFront++;
                    bulletShootTimerFront = 0;
                    //Front A
                    if ((GunBulletFront == 1 & bulletsFiredFront % 2 == 0) | GunBulletFront == 2) {
                            bulletGoB = PoolManager.Pools["Bullet" + bulletFront].
                                                Spawn(bullets[bulletFront].transform,
                                                position - myTransform.forward * 0.4f +
                                                myTransform.up * -0.3f,
                                                Quaternion.Euler(45, 90, 0));
                        PlayerProjectile tempBulletFrontB = bulletGoB.
                                                    GetComponent<PlayerProjectile>();
                        bulletShootWaitTimeFront = tempBulletFrontB.shootCooldown;
                        tempBulletFrontB.myRigidbody.velocity = new Vector3(myRigidbody.velocity.x,
                                                                            0, 0);
                        tempBulletFrontB.myRigidbody.angularVelocity = new Vector3(0f, 0f, 0f);
                        tempBulletFrontB.startingRotationX = 45f -
                                                            tempBulletFrontB.spreadFocusFront;
                        tempBulletFrontB.myRigidbody.rotation =
                                                        Quaternion.Euler(tempBulletFrontB.
                                                        startingRotationX, 90, 0);
                        tempBulletFrontB.timeDirectionForSine = 1;
                        tempBulletFrontB.LocalTime = 0f;
                        if (tempBulletFrontB.isHoming) {
                            FindTarget();
                            tempBulletFrontB.ClosestTarget = ClosestTarget;
                        }
                    }
                    //Front B
                    if ((GunBulletFront == 1 & bulletsFiredFront % 2 == 1) | GunBulletFront == 2) {
                            bulletGoC = PoolManager.Pools["Bullet" + bulletFront].
                                                Spawn(bullets[bulletFront].transform, position -
                                                myTransform.forward * 0.4f + myTransform.up * 0.3f,
                                                Quaternion.Euler(315, 90, 0));
                        PlayerProjectile tempBulletFrontC = bulletGoC.
                                            GetComponent<PlayerProjectile>();
                        bulletShootWaitTimeFront = tempBulletFrontC.shootCooldown;
                        tempBulletFrontC.myRigidbody.velocity =
                                                    new Vector3(myRigidbody.velocity.x, 0, 0);
                        tempBulletFrontC.myRigidbody.angularVelocity = new Vector3(0f, 0f, 0f);
                        tempBulletFrontC.startingRotationX = 315f +
                                                    tempBulletFrontC.spreadFocusFront;
                        tempBulletFrontC.myRigidbody.rotation =
                                                Quaternion.Euler(315 + tempBulletFrontC.
                                                spreadFocusFront, 90, 0);
                        tempBulletFrontC.timeDirectionForSine = -1;
                        tempBulletFrontC.LocalTime = 0f;
                        if (tempBulletFrontC.isHoming) {
                            FindTarget();
                            tempBulletFrontC.ClosestTarget = ClosestTarget;
                        }
                    }
                }
                //Bullet Firing start
                if (GunBulletBack >= 1 & bulletShootTimerBack > bulletShootWaitTimeBack &
                        bulletBack != 0) {
                    // Rear bullets spawn 0.95 behind the launch point at 225 and 135 degrees,
                    // offset by spreadFocusBack, with opposite sine directions and rearShot set.
                    shotFired = true;
                    bulletsFiredBack++;
                    bulletShootTimerBack = 0;
                    //Back A
                    if ((GunBulletBack == 1 & bulletsFiredBack % 2 == 0) | GunBulletBack == 2) {
                            bulletGoD = PoolManager.Pools["Bullet" + bulletBack].
                                                Spawn(bullets[bulletBack].transform,
                                                position - myTransform.forward * 0.95f +
                                                myTransform.up * 0.3f, Quaternion.Euler(225, 90, 0));
                        PlayerProjectile tempBulletBackD = bulletGoD.
                                                    GetComponent<PlayerProjectile>();
                        bulletShootWaitTimeBack = tempBulletBackD.shootCooldown;
                        tempBulletBackD.myRigidbody.velocity = new Vector3(myRigidbody.velocity.x,
                                                                            0, 0);
                        tempBulletBackD.myRigidbody.angularVelocity = new Vector3(0f, 0f, 0f);
                        tempBulletBackD.startingRotationX = 225f -
                                                            tempBulletBackD.spreadFocusBack;
                        tempBulletBackD.myRigidbody.rotation =
                                                    Quaternion.Euler(225f -
                                                    tempBulletBackD.spreadFocusBack, 90, 0);
                        tempBulletBackD.timeDirectionForSine = 1;
                        tempBulletBackD.LocalTime = 0f;
                        tempBulletBackD.rearShot = true;
                        if (tempBulletBackD.isHoming) {
                            FindTarget();
                            tempBulletBackD.ClosestTarget = ClosestTarget;
                        }
                    }
                    //Back B
                    if ((GunBulletBack == 1 & bulletsFiredBack % 2 == 1) | GunBulletBack == 2) {
                            bulletGoE = PoolManager.Pools["Bullet" + bulletBack].
                                                Spawn(bullets[bulletBack].transform,
                                                position - myTransform.forward * 0.95f +
                                                myTransform.up * -0.3f,
                                                Quaternion.Euler(135, 90, 0));
                        PlayerProjectile tempBulletBackE = bulletGoE.
                                                            GetComponent<PlayerProjectile>();
                        bulletShootWaitTimeBack = tempBulletBackE.shootCooldown;
                        tempBulletBackE.myRigidbody.velocity =
                                                        new Vector3(myRigidbody.velocity.x, 0, 0);
                        tempBulletBackE.myRigidbody.angularVelocity = new Vector3(0f, 0f, 0f);
                        tempBulletBackE.startingRotationX = 135f +
                                                        tempBulletBackE.spreadFocusBack;
                        tempBulletBackE.myRigidbody.rotation =
                                                Quaternion.Euler(135f +
                                                tempBulletBackE.spreadFocusBack, 90, 0);
                        tempBulletBackE.timeDirectionForSine = -1;
                        tempBulletBackE.LocalTime = 0f;
                        tempBulletBackE.rearShot = true;
                        if (tempBulletBackE.isHoming) {
                            FindTarget();
                            tempBulletBackE.ClosestTarget = ClosestTarget;
                        }
                    }
                }
                //Bullet Firing end
            }
            //Cooling
            if (!Input.GetButton("Fire1") && gunHeat > 0f) {
                // Releasing Fire1 cools the gun and clamps at 0. Holding it heats the gun, so with
                // the default effectiveness of 2, continuous fire from 0 reaches the 3 cutoff
                // after 4 seconds.
                gunHeat -= (Time.deltaTime * coolingSystemEffectiveness * 2f);
                if (gunHeat < 0f) {
                    gunHeat = 0f;
                }
            } else if (Input.GetButton("Fire1")) {
                gunHeat += (Time.deltaTime * (3f - coolingSystemEffectiveness) * 0.75f);
            }
        } else {
            // In overheated recovery, heat drops by 0.5 after each cooldownWaitTime, for example
            // from 3.2 to 2.7, which reopens normal firing next frame.
            gunHeatCooldown += Time.deltaTime;
            if (gunHeatCooldown > cooldownWaitTime) {
                gunHeat -= 0.5f;
                gunHeatCooldown = 0f;
            }
        }
        // On an even count the next FindTarget call rescans; FindTarget sets TargetFound again
        // after any call.
        if (shotsFired % 2 == 0) {
            TargetFound = false;
        }
        // Cleared every frame and set again only while the boost branch below is active, so
        // FixedUpdate stops draining and applying bonuses as soon as boosting stops.
        boostFirePenalty = 0;
        projectileEffectivenessBonus = false;
        boostHealthBonus = false;
        // Both sources fade back up at 0.4 per second after being cut to 0.6 of their volume when
        // boost starts or stops.
        if (myAudio.volume < 0.856f) {
            myAudio.volume += Time.deltaTime * 0.4f;
        }
        if (boostStopAudio.volume < 1f) {
            boostStopAudio.volume += Time.deltaTime * 0.4f;
        }
        //Boost Code Start
        if (boost > 100) {
            // The branches below are checked in order: clamp at 100; running dry while boosting
            // ends boost with the stop sound; holding Boost with charge keeps boosting and sets
            // the FixedUpdate flags; releasing Boost or losing canBoost while boosting ends boost.
            // Each exit restores prjEffct to projectileEffectiveness.
            boost = 100;
        }else if (boost <= 0 && MainPosition.boosting) {
            boostStopAudio.Play();
            StatKeeper.addBoost(false);
            MainPosition.boosting = false;
            prjEffct = projectileEffectiveness;
            BoostAudioPlayed = false;
        } else if (Input.GetButton("Boost") & canBoost & Time.timeScale == 1f) {
            if (boost > 0) {
                // The boost sound starts once per boost, restarting only when its playback
                // position is below 0.3 s or above 1.3 s, and its volume is cut so it fades back
                // in.
                if (!BoostAudioPlayed & Time.timeScale == 1f) {
                    BoostAudioPlayed = true;
                    if (myAudio.time < 0.3f | myAudio.time > 1.3f) {
                        myAudio.Play();
                    }
                    myAudio.volume *= 0.6f;
                }
                // A damaged but living ship regenerates through boostHealthBonus, even on
                // difficulty 2.
                if (hitpoints < 100f & hitpoints > 0f) {
                    boostHealthBonus = true;
                }
                if (Input.GetButton("Fire1")) {
                    boostFirePenalty = 1;
                } else {
                    boostFirePenalty = 2;
                }
                // Below 1.1, FixedUpdate keeps raising prjEffct; at or above 1.1 it is pinned
                // there.
                if (prjEffct < 1.1f) {
                    projectileEffectivenessBonus = true;
                } else {
                    prjEffct = 1.1f;
                }
                // MainPosition.boosting and StatKeeper change only on the transition, not every
                // frame.
                if (!MainPosition.boosting) {
                    StatKeeper.addBoost(true);
                    MainPosition.boosting = true;
                }

            //when boost is empty
            } else if (MainPosition.boosting) {
                StatKeeper.addBoost(false);
                MainPosition.boosting = false;
                prjEffct = projectileEffectiveness;
            }
        //boost stop effect(sound)
        } else if ((!Input.GetButton("Boost") | !canBoost) && MainPosition.boosting == true &
                                    Time.timeScale == 1f) {
            if (!boostStopAudio.isPlaying) {
                boostStopAudio.Play();
            }
            boostStopAudio.volume *= 0.6f;
            StatKeeper.addBoost(false);
            MainPosition.boosting = false;
            BoostAudioPlayed = false;
            prjEffct = projectileEffectiveness;
        }
        //Boost Code End
    }
    /// <summary>
    /// Spawns a steam burst near the ship, with a random z offset of up to 0.5 either way, while
    /// gunHeat exceeds 2.5 and the ship is alive.
    /// </summary>
    void Steam()
    {
        if (gunHeat > 2.5f && hitpoints > 0f) {
            PoolManager.Pools["Steam Burst"].Spawn(steam.transform, new Vector3(myTransform.position.x + 0.2f,
                      myTransform.position.y - 0.1f, myTransform.position.z + Random.Range(-0.5f, 0.5f)),
                      Quaternion.Euler(-90, 0, 0));
        }
    }
    /// <summary>
    /// Below 30 health, a puff spawns once the call count exceeds hitpoints * 0.1 + 2: every fifth
    /// call at 20 health and every third at 5, so smoke thickens as health falls.
    /// </summary>
    void Smoke()
    {
        if (hitpoints < 30f && hitpoints > 0f) {
            smokeSpawnCount++;
            if (smokeSpawnCount > (hitpoints * 0.1f + 2)) {
                smokeSpawnCount = 0;
                PoolManager.Pools ["Damage Smoke"].
                            Spawn (damageSmoke.transform, new Vector3 (myTransform.position.x,
                          myTransform.position.y, myTransform.position.z - 0.15f),
                          Quaternion.Euler (0, 0, 0));
            }
        }
    }
    /// <summary>
    /// Each hit cuts MainPosition.speed by 10 percent and, unless the level is finished, shakes the
    /// camera by damage squared times 0.00003 (damage 10 gives 0.003). When vunerable, health loses
    /// damage * (playerShield + 0.2 while firing) * additionalShielding * the difficulty
    /// multiplier; damage 10 with shield 1, firing, shielding 1 and multiplier 1 removes 12.
    /// </summary>
    void TakeDamage(float damage)
    {
        MainPosition.speed *= 0.9f;
        if (!levelFinished) {
            shakeit.DoShake(damage * damage * 0.00003f);
        }
        // Sparks inherit the ship's velocity; their audio is off when the previous spark was under
        // 0.5 s ago.
        if (sparkSpawn > 0.1f) {
            sparkSpawn = 0;
            Transform initialSpark = PoolManager.Pools["ShipDamage"].Spawn(sparks.transform, new Vector3(myTransform.position.x,
                          myTransform.position.y, myTransform.position.z), Quaternion.identity);
            initialSpark.rigidbody.velocity = myRigidbody.velocity;
            if (damageSound < 0.5f) {
                initialSpark.audio.enabled = false;
            } else {
                initialSpark.audio.enabled = true;
            }
            damageSound = 0;
        }
        if (vunerable) {
			float defBoost;
            if (Input.GetButton("Fire1")) {
                defBoost = 0.2f;
            } else {
                defBoost = 0f;
            }
            hitpoints -= damage * (playerShield + defBoost) * additionalShielding * DifficultyManagement.PlayerDamageMultiplier;
        }
    }
    /// <summary>
    /// An impact with relative speed above 3, unless the object is tagged "No Impact Damage",
    /// scales MainPosition.speed by 0.75 on difficulty 2 and by 0.65 otherwise. It then passes 0.06
    /// * speed squared * playerShield to TakeDamage: speed 5 and shield 1 give 1.5 before
    /// TakeDamage's own multipliers.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.relativeVelocity.magnitude > 3f & collision.gameObject.tag != "No Impact Damage") {
            if (PlayerSetup.difficulty == 2) {
                MainPosition.speed *= 0.75f;
            } else {
                MainPosition.speed *= 0.65f;
            }
            float playerDamage = 0.06f * collision.relativeVelocity.magnitude * collision.
                                        relativeVelocity.magnitude * playerShield;
            TakeDamage(playerDamage);
        }
    }
    /// <summary>
    /// Scans every object tagged "Target" by squared distance, skipped while TargetFound is true.
    /// Each new minimum pushes the previous ClosestTarget into NextClosestTarget, so the runner-up
    /// is the previous best in scan order, possibly left over from an earlier scan. No targets
    /// clears both; a null runner-up is set equal to ClosestTarget.
    /// </summary>
    void FindTarget()
    {
        if (!TargetFound) {
            GameObject[] targets;
            targets = GameObject.FindGameObjectsWithTag("Target");
            float minDist = Mathf.Infinity;

            for (int i = 0; i < targets.Length; i++) {
                Vector3 diff = myTransform.position - targets[i].transform.position;
                float curDist = diff.sqrMagnitude;
                if (curDist < minDist) {
                    minDist = curDist;
                    NextClosestTarget = ClosestTarget;
                    ClosestTarget = targets[i].transform;
                }
            }
            if (minDist == Mathf.Infinity) {
                NextClosestTarget = null;
                ClosestTarget = null;
            } else if (NextClosestTarget == null) {
                NextClosestTarget = ClosestTarget;
            }
        }
        // Set even when the scan was skipped, so targets stay fixed until Update clears the flag
        // on an even shotsFired.
        TargetFound = true;
    }
}
