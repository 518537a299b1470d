/*
 * Drives a boss worm almost entirely from the playback times of its named animation clips, polled
 * every frame in Update. Threshold times fire splashes, egg shots, raised contact damage and the
 * end of each emerge-attack-hide sequence. At that end the worm is moved and revealed near the
 * player, then picks an attack from the player's position. The WaitForAttack and WaitForShake
 * coroutines play the hide clips after a delay, and those clips finishing start the next sequence.
 * Hits lower the shared GameStartup.bossHitpoints, and once it reaches zero the death branch plays
 * out, awards a time-decayed score and moves the finish line.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class Worm : MonoBehaviour
{
	/// <summary>
	/// Sent to the player on collision; Update switches it between 20 and 70 depending on whether
	/// an attack window is open.
	/// </summary>
	private float damage = 20f; // How much damage it does to player when physically hits it.	
	
	public ParticleSystem[] water;
	public Animation myAnimation;
	private Transform playerShipTransform;
	private Transform myTransform;
	/// <summary>
	/// Set while an attack is in progress so the attack-choice block below starts at most one
	/// WaitForAttack per sequence; cleared when a sequence ends.
	/// </summary>
	private bool attacking = false;
	private float shakeTime;
	/// <summary>
	/// While true, FixedUpdate pulls the worm along x toward the player.
	/// </summary>
	private bool moveright;
	private bool facingLeft = true;	//setting this to false makes the whip break sometimes
	private Rigidbody myRigidbody;
	private bool startWhip; // for syncing sound effects that spawn
	public GameObject egg;
	public GameObject eggPop;
	public GameObject miniSplat;
	public GameObject babyWorm;
	public GameObject shootPoint;
	/// <summary>
	/// Latches after one egg is fired so the threshold checks do not shoot every frame; it is reset
	/// when a sequence ends.
	/// </summary>
	public bool isShooting;
	private float shootVelocity;
	public int attackCounter = 0;
	public float hitpoints = 1500f;
	/// <summary>
	/// Counts hits, not damage: TakeDamage subtracts 1 per hit. It is reset to 100 each sequence;
	/// at 9 or less the whip wait shortens, and at 0 WaitForAttack plays the shake instead of
	/// hiding.
	/// </summary>
	private float sequenceHP = 100f; // keeping track of the enemy's health pool between attack sequences
	private float waitUntilHide = 2f;
	private AudioSource hugeSplash;
	public AudioSource hideSplash;
	public AudioSource delaySplash;
	public AudioSource spit;
	public AudioSource swoosh;
	public AudioSource roar1;
	public AudioSource roar2;
	public AudioSource roar4;
	public ParticleSystem splash;
	private bool lastSplash;
	private Transform finishLine;
	/// <summary>
	/// Score awarded on death. It drops 0.05 per fixed step, so at 50 steps a second it reaches
	/// zero after 10000 steps, about 200 seconds.
	/// </summary>
	private float wormPoints = 500f;
	private bool givenScore;

	// Use this for initialization
	void Start()
	{
		if (GameObject.Find ("_FinishLine") != null)
		{
			finishLine = GameObject.Find ("_FinishLine").transform;
		}
		// Fixes to an error that happened where the finish line was being loaded long after the player death
		if (finishLine != null && finishLine.position.z == 0)
		{
			// Parks the finish line away from the play area until the death branch places it
			// beside the player.
			finishLine.position = new Vector3 (0, 100, -100);
		}
		hugeSplash = audio;
		if (GameObject.Find ("!PlayerShip") != null)
		{
			playerShipTransform = GameObject.Find ("!PlayerShip").transform;
		}
		// cache the first time
		if (Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			// Pre-spawns pooled copies only in a level's first tenth of a second, so later-spawned
			// worms do not repeat the caching.
			gameStartup.CacheSpawnables(egg, 2);
			gameStartup.CacheSpawnables(eggPop, 2);
			gameStartup.CacheSpawnables(miniSplat, 30);
			gameStartup.CacheSpawnables(babyWorm, 40);
		}
		
		myTransform = transform; // cache
		myRigidbody = rigidbody;	//cache. since all objects do not have rigidbodies, we can't cache all on start
		// Seeds the shared pool that TakeDamage, the health bar and every alive check read.
		GameStartup.bossHitpoints = hitpoints;
	}
	
	void FixedUpdate()
	{
		if (wormPoints > 0)
		{
			wormPoints -= 0.05f;
		}
		else
		{
			wormPoints = 0;
		}
		if (moveright)
		{
			// The force grows with the x gap and takes its sign from it: a player 10 units ahead
			// gives 1500, and a player behind pulls the worm back.
			myRigidbody.AddForce ((playerShipTransform.position.x - myTransform.position.x) * 150, 0, 0);
		}
	}

	
	// Update is called once per frame
	void Update ()
	{
		if (GameStartup.bossHitpoints > 0)
		{
			// A worm more than 20 units left of MainPosition starts chasing.
			if (myTransform.position.x < MainPosition.myTransform.position.x - 20)
			{
				moveright = true;
			}
			if ((myAnimation["Worm Reveal"].time > 9.4f || myAnimation["Worm Hide Short"].time > 0.833f || myAnimation["Worm Hide Long"].time > 1.233f) && !splash.isPlaying)
			{
				// Higher lodBias emits more particles, in tiers of 10, 25, 50, 80 and 100; the
				// isPlaying check keeps it to one burst at a time.
				if (QualitySettings.lodBias < 0.25f)
				{
					splash.Emit(Mathf.RoundToInt(10f));
				}
				else if (QualitySettings.lodBias < 0.5f)
				{
					splash.Emit(Mathf.RoundToInt(25f));
				}
				else if (QualitySettings.lodBias < 0.75f)
				{
					splash.Emit(Mathf.RoundToInt(50f));
				}
				else if (QualitySettings.lodBias < 1f)
				{
					splash.Emit(Mathf.RoundToInt(80f));
				}
				else
				{
					splash.Emit(Mathf.RoundToInt(100f));
				}
			}
			if ((myAnimation["Worm Projectile High"].time > 1.04f || myAnimation["Worm Projectile Low"].time > 1.133f) && !isShooting)
			{
			    isShooting = true;
				if (myAnimation.IsPlaying("Worm Projectile High"))
				{
					// A larger negative velocity gives the high projectile a stronger push against
					// the shoot point's forward direction than the low one.
					shootVelocity = -150;
				}
				else
				{
					shootVelocity = -30;
				}
				Shoot ();
			}
			// Once a chasing worm passes 5 units short of the player, it whips once per chase. It
			// then hides after 2 s if nearly 100 hits have landed this sequence, otherwise after 4
			// s.
			if (myTransform.position.x > playerShipTransform.position.x - 5 && moveright && !startWhip)
			{
				startWhip = true;
				myAnimation.CrossFade ("Worm Whip", .5f);
				if (sequenceHP <= 9)
				{
					waitUntilHide = 2f;
				}
				else
				{
					waitUntilHide = 4f;
				}
				StartCoroutine(WaitForAttack ());

			}
			
			// special attack for worm
			if (myAnimation["Worm Reveal"].time > 8.1f && !isShooting)
			{
				isShooting = true;
				shootVelocity = -40;
				Shoot ();
			}
			
			if (myAnimation["Worm Reveal"].time > 8.7f && !hideSplash.isPlaying)
			{
				hideSplash.Play();
			}
	
			// While any of these attack windows is open, contact damage rises from 20 to 70, and the
			// swoosh plays unless it is already playing.
			if (
				(!swoosh.isPlaying &&
			    (myAnimation["Worm Reveal"].time > 7.8f && myAnimation["Worm Reveal"].time < 7.98f)) || 
			    (myAnimation["Worm Attack High"].time > 1.2f && myAnimation["Worm Attack High"].time < 1.6f) || 
			    (myAnimation["Worm Attack Medium"].time > 1.2f && myAnimation["Worm Attack Medium"].time < 1.36f) ||
			    (myAnimation["Worm Projectile High"].time > 1.067f && myAnimation["Worm Projectile High"].time < 1.267f) ||
			    (myAnimation["Worm Projectile Low"].time > 1.2f && myAnimation["Worm Projectile Low"].time < 1.333f)||
				(myAnimation["Worm Attack High"].time > 1.2f && myAnimation["Worm Attack High"].time < 1.6f)||
				(myAnimation["Worm Shake"].time > 0) || (myAnimation["Worm Whip"].time > 0)) 
			{
				damage = 70f;
				if (!swoosh.isPlaying)
				{
					swoosh.Play();
				}
			}
			
			else
			{
				damage = 20f;
			}

			// Check to see if all animations are done
			if ((myAnimation.IsPlaying ("Worm Reveal") && myAnimation["Worm Reveal"].time > 11) || 
			(myAnimation.IsPlaying("Worm Hide Long")  && myAnimation["Worm Hide Long"].time > 3.33f) || 
			(myAnimation.IsPlaying("Worm Hide Short") && myAnimation["Worm Hide Short"].time > 3f))
			{
				sequenceHP = 100;
				attacking = false;
				isShooting = false;
				// These times are zeroed because the threshold checks above read them without
				// testing IsPlaying, and stale values would fire them again next sequence.
				myAnimation["Worm Reveal"].time = 0;
				myAnimation["Worm Hide Long"].time = 0;
				myAnimation["Worm Hide Short"].time = 0;
				myAnimation["Worm Projectile High"].time = 0;
				myAnimation["Worm Projectile Low"].time = 0;
			
				// While Boost is held, the worm comes in from 20 units left of MainPosition,
				// facing right, and chases instead of revealing.
				if (Input.GetButton("Boost"))
				{
					startWhip = false;
					attacking = true;
					myTransform.position = new Vector3(MainPosition.myTransform.position.x - 20, 0, 0);
					facingLeft = false;
					moveright = true;
					myTransform.rotation = Quaternion.Euler(0f,270f,0f);
					myAnimation.CrossFade ("Worm Move", .7f);
				}
				else
				{
				
					// Otherwise it surfaces beside the player: 7 units behind facing right when
					// the player is right of MainPosition, else 15 units ahead facing left.
					if (playerShipTransform.position.x > MainPosition.myTransform.position.x)
					{
						myTransform.rotation = Quaternion.Euler(0f,270f,0f);
						facingLeft = false;
						myTransform.position = new Vector3(playerShipTransform.position.x - 7, 0, 0);
					}
					else
					{
						myTransform.rotation = Quaternion.Euler(0f,90f,0f);
						facingLeft = true;
						myTransform.position = new Vector3(playerShipTransform.position.x + 15, 0, 0);
					}
					hugeSplash.Play ();
					// A coin flip picks which roar to try first; the other plays only if the first
					// is busy, and neither plays if both are.
					if (Random.Range (0f, 1f) < .5f)
					{
						if (!roar2.isPlaying)
						{
							roar2.Play ();
						}
						else if (!roar1.isPlaying)
						{
							roar1.Play ();
						}
					}
					else
					{
						if (!roar1.isPlaying)
						{
							roar1.Play ();
						}
						else if (!roar2.isPlaying)
						{
							roar2.Play ();
						}
					}
					myAnimation.Play ("Worm Reveal Fast");
					foreach (ParticleSystem p in water)
					{
						p.Play ();
					}
				}
			}
			//----------------------- Attack Part ---------------------

			float idleTime = 0;	// this is so it waits till while the player is deep in the water before he fires
			if (playerShipTransform.position.y < 0)
			{
				idleTime = 3.5f;
			}
			else
			{
				idleTime = 2.5f;
			}
			// Attacks begin after idleTime seconds of Reveal Fast or Hide Long, or idleTime minus
			// 1 of Hide Short, so an underwater player gets an extra second.
			if ((myAnimation.IsPlaying ("Worm Reveal Fast") && myAnimation["Worm Reveal Fast"].time > idleTime ||
			     myAnimation.IsPlaying("Worm Hide Short") && myAnimation["Worm Hide Short"].time > idleTime - 1 ||
			     myAnimation.IsPlaying ("Worm Hide Long")  && myAnimation["Worm Hide Long"].time > idleTime) && !attacking)
			{
				attackCounter++;
				attacking = true;
				waitUntilHide = 2f;
				StartCoroutine (WaitForAttack ());
				foreach (ParticleSystem p in water)
				{
					p.Stop ();
				}
				// These attack counts force a high projectile, whatever the player's position.
				if (attackCounter == 2 || attackCounter == 6 || attackCounter == 11 || attackCounter == 16)
				{
					roar1.Play ();
					myAnimation.CrossFade ("Worm Projectile High", 1);
				}
				// If player is behind worm and on top of water, or infront and below water
				else if ((playerShipTransform.position.x - 10 > myTransform.position.x && !facingLeft && playerShipTransform.position.y > 0)
				|| (playerShipTransform.position.x + 10 < myTransform.position.x && facingLeft && playerShipTransform.position.y > 0)
				|| (playerShipTransform.position.x > myTransform.position.x && !facingLeft && playerShipTransform.position.y < 0)
				|| (playerShipTransform.position.x < myTransform.position.x && facingLeft && playerShipTransform.position.y < 0))
				{
					// Above a height of 4 the melee strike is the high one, otherwise the medium
					// one.
					if (playerShipTransform.position.y > 4)
					{
						if (!roar2.isPlaying)
						{
							roar2.Play ();
						}
						myAnimation.CrossFade ("Worm Attack High", 1);
					}
					else
					{
						if (!roar1.isPlaying)
						{
							roar1.Play ();
						}
						myAnimation.CrossFade ("Worm Attack Medium", 1);
					}
				}
				else if (playerShipTransform.position.y > 3)
				{
					if (!roar2.isPlaying)
					{
						roar2.Play ();
					}
					myAnimation.CrossFade ("Worm Projectile High", 1);
				}
				else
				{
					if (!roar1.isPlaying)
					{
						roar1.Play ();
					}
					myAnimation.CrossFade ("Worm Projectile Low", .5f);
				}
			}
		}
		else
		{
			// Inside this window of the death clip, the finish line moves 6 units ahead of the
			// player, and givenScore makes sure the decayed wormPoints is added only once.
			if (myAnimation["Worm Death"].time < 2.7333f && !delaySplash.isPlaying && myAnimation["Worm Death"].time > 2.4f)
			{
				delaySplash.Play ();
				if (finishLine != null)
				{
					finishLine.position = new Vector3(playerShipTransform.position.x + 6, 0, 0);
				}
				if (!givenScore)
				{
					givenScore = true;
					GameStartup.score += Mathf.RoundToInt(wormPoints);
				}
			}
			if (myAnimation["Worm Death"].time > 2.7333f && !lastSplash)
			{
				lastSplash = true;
				if (QualitySettings.lodBias < 0.25f)
				{
					splash.Emit(Mathf.RoundToInt(10f));
				}
				else if (QualitySettings.lodBias < 0.5f)
				{
					splash.Emit(Mathf.RoundToInt(25f));
				}
				else if (QualitySettings.lodBias < 0.75f)
				{
					splash.Emit(Mathf.RoundToInt(50f));
				}
				else if (QualitySettings.lodBias < 1f)
				{
					splash.Emit(Mathf.RoundToInt(80f));
				}
				else
				{
					splash.Emit(Mathf.RoundToInt(100f));
				}
			}
			// Restarts the death clip at half speed whenever it is not playing; chasing stays on
			// so the body keeps being pulled toward the player.
			if (!myAnimation.IsPlaying("Worm Death"))
			{
				roar4.Play ();
				moveright = true;
				myAnimation["Worm Death"].speed = .5f;
				myAnimation.CrossFade ("Worm Death", 1);
			}
		}
	}
	
	//_____________________________________________________ Functions _____________________________________________________
	IEnumerator WaitForAttack ()
	{
		// After the delay set by the caller (2 or 4 seconds), chasing stops and the worm hides or
		// shakes.
		yield return new WaitForSeconds (waitUntilHide);
		moveright = false;
		// if worm didn't die yet, continue with attacking sequence (fail safe so that Worm can't hide
		// before it's animation is over
		if (GameStartup.bossHitpoints > 0)
		{
			if (sequenceHP <= 0)
			{
				myAnimation.CrossFade ("Worm Shake", .7f);
				// checks to see if player is offset against worm
				if (playerShipTransform.position.x + 2 > myTransform.position.x - 2 && playerShipTransform.position.x - 2 < myTransform.position.x + 2)
				{
					shakeTime = 2;
				}
				else if (playerShipTransform.position.x > myTransform.position.x)
				{
					shakeTime = 3;
				}
				else
				{
					shakeTime = 1;
				}
				StartCoroutine (WaitForShake());
			}
			else if (playerShipTransform.position.y < 0)
			{
				// An underwater player gets the short hide, whose end starts the next sequence
				// sooner in Update.
				myAnimation.CrossFade ("Worm Hide Short", .7f);
				hideSplash.Play ();
			}
			else
			{
				delaySplash.Play ();
				myAnimation.CrossFade ("Worm Hide Long", .7f);
			}
		}
	}

	IEnumerator WaitForShake()
	{
		yield return new WaitForSeconds (shakeTime);
		if (GameStartup.bossHitpoints > 0)
		{
			if (playerShipTransform.position.y < 0)
			{
				hideSplash.Play ();
				myAnimation.CrossFade ("Worm Hide Short", .7f);
			}
			else
			{
				delaySplash.Play ();
				myAnimation.CrossFade ("Worm Hide Long", .7f);
			}
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.layer == LayerMask.NameToLayer("Player"))
		{
			collision.gameObject.SendMessage("TakeDamage", damage, SendMessageOptions.DontRequireReceiver);
		}
		else if (collision.gameObject.layer == LayerMask.NameToLayer ("Obstacle"))
		{
			// If it hit a wall or barrier, create a small splash
			ContactPoint contact = collision.contacts[0];
			// The splash appears at the first contact point, with its pitch randomized between 0.8
			// and 2.
			Transform splat = PoolManager.Pools["MiniSplat"].Spawn(miniSplat.transform, contact.point, Quaternion.identity);
			splat.audio.pitch = Random.Range(0.8f, 2);
		}
	}
	
	public virtual void TakeDamage (float damage)	// comes from projectile
	{
		// Every hit lowers the shared pool by its full damage but lowers sequenceHP by only 1.
		GameStartup.bossHitpoints -= damage;
		sequenceHP -= 1;	
	}
	
	void Shoot ()
	{
		// Eggs are launched only while the boss is alive.
		if (GameStartup.bossHitpoints > 0)
		{
			spit.Play ();
			Transform spawnedEgg = PoolManager.Pools["Egg"].Spawn(egg.transform, shootPoint.transform.position, shootPoint.transform.rotation);
			// A negative shootVelocity pushes the egg backward along the shoot point's forward
			// axis.
			spawnedEgg.rigidbody.AddForce (shootPoint.transform.forward * shootVelocity);
		}
	}
}
