/*
 * Drives a boss through phases keyed to its animation clocks and to the player's x position. It
 * falls in, lunges and jumps away, then reappears 28 units behind the player. It drops a mine
 * ahead of the player and runs until 33 units ahead. There it turns, makes a low and then a high
 * flame attack, lunges and jumps to repeat. Hitpoints live in the shared
 * GameStartup.bossHitpoints, which TakeDamage lowers. At zero, Update plays a death sequence that
 * staggers part explosions, pays a decaying score bonus once and moves the finish line with the
 * wreck. FixedUpdate applies the forces chosen by the flags Update sets.
 */
using UnityEngine;
using PathologicalGames;

public class DragonShip : MonoBehaviour {

	public Animation myAnimation;

	private Transform myTransform;
	private Rigidbody myRigidbody;
	private bool startSequence = true;
	private bool jumping;
	private bool running;

	public AudioSource headAudio;
	public AudioSource motorLoop;
	public AudioSource hipMotor;
	public AudioSource chestMotor;
	public AudioSource Jump;
	public AudioSource handL;
	public AudioSource handR;
	public AudioSource footL;
	public AudioSource footR;
	public AudioSource gearUp;
	public AudioSource metalScrape;

	public ParticleSystem handLpsys;
	public ParticleSystem handRpsys;
	public ParticleSystem footLpsys;
	public ParticleSystem footRpsys;

	public Collider jaw;
	public Collider chest;
	public Collider neck;

	public GameObject explosionTail1;
	public GameObject explosionTail2;
	public GameObject explosionTail3;
	public GameObject explosionTail4;
	public GameObject explosionRearRightShin;
	public GameObject explosionFrontLeftShin;

	public ParticleSystem damageSmoke;

	public GameObject explosion;
	public GameObject largeExplosion;
	public GameObject chunks;

	public Transform FlameEmitter;
	public GameObject EnemyFlame;
	private float shootTimer;
	private int flameGravity;

	public ParticleSystem smokeLight;
	public ParticleSystem smokeDark;

	public AudioClip[] sounds;

	public GameObject shootMine;
	private bool attackReady;
	private float attackTimer;
	private bool lungeStart;

	private Transform playerShipTransform;
	private bool highFlame;

	public float hitpoints = 800;

	/// <summary>
	/// A score bonus that falls by 0.14 each physics step down to 0; after 1000 steps it is 360,
	/// and the rounded remainder is added to the score once at death.
	/// </summary>
	private float dragonPoints = 500;
	/// <summary>
	/// The resting height taken at Start; FixedUpdate pulls the body back towards it, and the death
	/// sequence raises it.
	/// </summary>
	private float setY;

	private Transform finishLine;
	private bool givenScore;

	void Start () {
		if(GameObject.Find("_FinishLine") != null){
			finishLine = GameObject.Find("_FinishLine").transform;
		}
		// A finish line still at z 0 is moved to z 13.
		if(finishLine != null && finishLine.position.z == 0){
			finishLine.position = new Vector3(0,0,13);
		}
		
		// The inspector value is copied into the shared static, which is what Update reads and
		// TakeDamage lowers; this field is not changed afterwards.
		GameStartup.bossHitpoints = hitpoints;	
		if(Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup startup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			startup.CacheSpawnables(shootMine,2);
			startup.CacheSpawnables(EnemyFlame,100);
			startup.CacheSpawnables(explosion,5);
			startup.CacheSpawnables(largeExplosion,5);
			startup.CacheSpawnables(chunks,5);
		}
		
		if(GameObject.Find("!PlayerShip") != null){
			playerShipTransform = GameObject.Find("!PlayerShip").transform;
		}

		myRigidbody = rigidbody;
		myTransform = transform;
		
		// The fall animation is frozen here and only released once the player comes within range
		// in Update.
		myAnimation["DragonShipFall"].speed = 0;
		
		setY = myTransform.position.y;
		
	}

	void FixedUpdate () {
		if(dragonPoints > 0){
			dragonPoints -= 0.14f;
		} else {
			dragonPoints = 0;
		}
		if(jumping == true){
			// The jump push is to the left and up, carrying the boss behind the player until the
			// reset at the run check fires.
			myRigidbody.AddForce(-4000,1600,0);
		}
		else
		{
			if(running)
			{
				myRigidbody.AddForce(myTransform.forward*1000);
			}
			// A spring along the body's up axis, scaled by the offset from setY; 0.2 units too
			// high gives a force of -100 along up.
			myRigidbody.AddForce(myTransform.up*(myTransform.position.y-setY)*-500);
		}
	}

	void Update () {
		
		if(GameStartup.bossHitpoints > 0)
		{
			if(startSequence == true)
			{
				// The fall starts when the player's x passes 13 units short of the boss; the speed
				// check makes this fire only once.
				if(MainPosition.myTransform.position.x > myTransform.position.x-13 && myAnimation["DragonShipFall"].speed != 1)
				{
					audio.Play();
					motorLoop.Play();
					myAnimation["DragonShipFall"].speed = 1;
				}
				
				if(myAnimation["DragonShipFall"].time> 1.0f)
				{
					if(headAudio.isPlaying == false)
					{
						smokeLight.Play();
						smokeDark.Play();
						headAudio.clip = sounds[0];
						headAudio.Play();
					}
					
					if(myAnimation["DragonShipFall"].time> 1.33f && hipMotor.isPlaying == false)
					{
						hipMotor.Play();
					}
					
					if(myAnimation["DragonShipFall"].time> 3.4f)
					{
						smokeLight.Stop();
						smokeDark.Stop();
					}
					
					if(myAnimation["DragonShipFall"].time> 2.9f &&  myAnimation["DragonShipFall"].time< 3.1f && chestMotor.isPlaying == false)
					{
						chestMotor.Play();
					}
					
					if(myAnimation["DragonShipFall"].time> 3.0f)
					{
						hipMotor.Play();
						myAnimation.CrossFade("DragonShip Lunge",2);
					}
					
				}
				
				// These narrow time windows, together with the isPlaying checks, let each motor
				// sound start once per pass through the clip.
				if(myAnimation["DragonShip Lunge"].time > 0.9f && myAnimation["DragonShip Lunge"].time < 1.1f && chestMotor.isPlaying == false)
				{
					chestMotor.Play();
				}
				
				if(myAnimation["DragonShip Lunge"].time > 2.5f && myAnimation["DragonShip Lunge"].time < 2.6f && chestMotor.isPlaying == false)
				{
					chestMotor.Play();
					hipMotor.Play();
					gearUp.Play();
				}
				
				// Once the lunge clip passes 3 s, the jumping flag hands over to FixedUpdate's
				// jump force.
				if(myAnimation["DragonShip Lunge"].time > 3.0f && jumping == false)
				{
					Jump.Play();
					audio.Play();
					jumping = true;
				}
			}
			
			// The boss is reset once it drops more than 23 units behind the player, provided it is
			// neither running nor attacking.
			if(myTransform.position.x < MainPosition.myTransform.position.x-23 && running == false && attackReady == false)
			{
				lungeStart = false;
				float ahead = 0.0f;
				if(Input.GetButton("Boost"))
				{
					// With Boost held, the mine is placed 17 units ahead instead of 14.5.
					ahead = 17.0f;
				}
				else
				{
					ahead = 14.5f;
				}
				Transform myMine = PathologicalGames.PoolManager.Pools["ShootMine"].Spawn(shootMine.transform,new Vector3(MainPosition.myTransform.position.x+ahead,-5,0),Quaternion.identity);
				// The mine's stats are set after ResetMine so that they are not overwritten by the
				// reset.
				myMine.GetComponent<Mine>().ResetMine();
				myMine.GetComponent<Mine>().hitpoints = 10;
				myMine.GetComponent<Mine>().radius = 5.5f;
				myMine.GetComponent<Mine>().damage = 300;
				// Leftover jump momentum is cleared before the boss is snapped 28 units behind the
				// player at setY. It faces +x and plays the run at double speed.
				myRigidbody.velocity = new Vector3(0,0,0);
				startSequence = false;
				jumping = false;
				running = true;
				myTransform.rotation = Quaternion.Euler(0,90,0);
				myTransform.position = new Vector3(MainPosition.myTransform.position.x-28,setY,0);
				myAnimation["Run"].speed = 2;
				myAnimation.Play("Run");
			} 
			
			
			// The attack phase runs a low attack that leads into a high flame, or the high flame
			// alone if the player was above y 0 when the boss turned.
			if(attackReady == true){
				if(highFlame == true)
				{
					// After 1.5 s the run stops and the high flame animation fades in.
					attackTimer += Time.deltaTime;
					if(attackTimer > 1.5f && running == true)
					{
						running = false;
						headAudio.clip = sounds[1];
						headAudio.Play();
						myAnimation.CrossFade("DragonShipHighFlame",1);
					} 
					
					// Hand and foot sparks and the scrape sound only play while the boss slides
					// backwards faster than 1.7 units per second early in the clip and before the
					// lunge; the scrape restarts only when the foot sparks were stopped.
					if(running == false && myAnimation["DragonShipHighFlame"].time < 1.8f && !lungeStart && myRigidbody.velocity.x < -1.7f)
					{
						if(footLpsys.isStopped){
							metalScrape.Play();
						}
						if(running == false && myAnimation["DragonShipHighFlame"].time < 0.77f){
							handLpsys.Play();
							handRpsys.Play();
						}	else {
							handLpsys.Stop();
							handRpsys.Stop();
						}
						footLpsys.Play();
						footRpsys.Play();
					}	
					else
					{
						handLpsys.Stop();
						handRpsys.Stop();
						footLpsys.Stop();
						footRpsys.Stop();
					}
					
					if(myAnimation["DragonShipHighFlame"].time > 0.67f && gearUp.isPlaying == false)
					{
						gearUp.Play();
					}
					
					if(myAnimation["DragonShipHighFlame"].time > 1.00f && myAnimation["DragonShipHighFlame"].time < 3.00f)
					{
						// A flame is fired roughly every 0.07 s while the clip is between 1 and 3
						// s, with a gravity of -10; the low attack uses -20.
						if(shootTimer > 0.07f)
						{
							flameGravity = -10;
							Shoot();
							shootTimer = 0;
						}
						else
						{
							shootTimer += Time.deltaTime;
						}
					}
					else{
						smokeLight.Stop();
						smokeDark.Stop();
					}
					
					
					// lungeStart makes the lunge start only once; jumping to 0.8 s in skips the
					// opening of the lunge clip.
					if(myAnimation["DragonShipHighFlame"].time > 3.00f && !lungeStart)
					{
						lungeStart = true;
						hipMotor.Play();	
						myAnimation["DragonShip Lunge"].time = 0.8f;
						myAnimation.CrossFade("DragonShip Lunge",1);
					}
					
					if(myAnimation["DragonShipHighFlame"].time > 2.50f && Jump.isPlaying == false) {
						Jump.Play();
					}
					
					if(myAnimation["DragonShip Lunge"].time > 0.9f && myAnimation["DragonShip Lunge"].time < 1.1f && chestMotor.isPlaying == false)
					{
						chestMotor.Play();
					}
					
					if(myAnimation["DragonShip Lunge"].time > 2.5f && myAnimation["DragonShip Lunge"].time < 2.6f && chestMotor.isPlaying == false)
					{
						chestMotor.Play();
						hipMotor.Play();
						gearUp.Play();
					}
					
					// Ending the attack clears attackReady and highFlame so that the reset above
					// can run again after the jump.
					if(myAnimation["DragonShip Lunge"].time > 3.0f && jumping == false)
					{
						attackReady = false;
						Jump.Play();
						audio.Play();
						jumping = true;
						highFlame = false;
					}
				}
				else
				{
					attackTimer += Time.deltaTime;
					// The low attack waits 1.8 s before leaving the run.
					if(attackTimer > 1.8f && running == true) 
					{
						running = false;
						headAudio.clip = sounds[1];
						headAudio.Play();
						myAnimation.CrossFade("DragonShipLowAttack",1);
						
					}
					if(myAnimation["DragonShipLowAttack"].time > 0.7f && myAnimation["DragonShipLowAttack"].time < 1.93f)
					{
						if(shootTimer > 0.07f)
						{
							flameGravity = -20;
							Shoot();
							shootTimer = 0;
						}
						else
						{
							shootTimer += Time.deltaTime;
						}
					}		
					else{
						smokeLight.Stop();
						smokeDark.Stop();
					}		
					
					// Past 2.5 s of the low attack the boss switches to the high flame, so a low
					// attack is followed by a high one.
					if(myAnimation["DragonShipLowAttack"].time > 2.50f)
					{
						highFlame = true;
						headAudio.Play();
						hipMotor.Play();	
						myAnimation.CrossFade("DragonShipHighFlame",0.5f);
					}
					
					if(running == false && myAnimation["DragonShipLowAttack"].time < 1.1f && myRigidbody.velocity.x < -1.7f)
					{
						if(handLpsys.isStopped){
							metalScrape.Play();
						}
						handLpsys.Play();
						handRpsys.Play();
						footLpsys.Play();
						footRpsys.Play();
					}
					else
					{
						handLpsys.Stop();
						handRpsys.Stop();
						footLpsys.Stop();
						footRpsys.Stop();
					}
				}
				
				
			}
			
			
			
			if(running == true)
			{
				
				// The boss is snapped to exactly 33 units ahead, turned to face -x, and the attack
				// is armed with a fresh timer.
				if(myTransform.position.x > MainPosition.myTransform.position.x+33 && attackReady == false)
				{
					myRigidbody.velocity = new Vector3(0,0,0);
					myTransform.rotation = Quaternion.Euler(0,270,0);
					myTransform.position = new Vector3(MainPosition.myTransform.position.x+33,setY,0);
					attackReady = true;
					attackTimer = 0;
					// The player's height at this moment chooses the attack.
					if(playerShipTransform.position.y > 0)
					{
						highFlame = true;
					}
					else
					{
						highFlame = false;
					}
				}
				
				// The run clip is looped by hand at 2.1667 s. runDur is read before the wrap, so
				// footstep windows near the end still fire; at time 2.2, footL plays and the clock
				// becomes about 0.033.
				float runDur = myAnimation["Run"].time;
				if(myAnimation["Run"].time > 2.1667f)
				{
					myAnimation["Run"].time -= 2.1667f;
				}
				
				
				if(runDur >= 0 && runDur < 0.1f)
				{
					footR.Play();
				}
				else if(runDur >= 0.83f && runDur < 0.93f)
				{
					handR.Play();
				}
				else if(runDur >= 1.33f && runDur < 1.43f)
				{
					handL.Play();
				}
				else if(runDur >= 2.13f && runDur < 2.23f)
				{
					footL.Play();
				}
			}
		} 
		else
		{
			// The death branch runs every frame once the shared hitpoints reach zero or below.
			smokeLight.Stop();
			smokeDark.Stop();
			jaw.enabled = false;
			chest.enabled = false;
			if(damageSmoke.isPlaying != true)
			{
				damageSmoke.Play();
			}
			// While the death clip's time is still at or below zero, the boss rises and a mega
			// explosion spawns on each frame; givenScore limits the bonus to one payment.
			if(myAnimation["DragonShipDeath"].time <= 0)
			{
				setY += 0.13f;
				PathologicalGames.PoolManager.Pools["Mega Explosion"].Spawn(largeExplosion.transform,myTransform.position,Quaternion.identity);
				if(givenScore==false){
					givenScore = true;
					GameStartup.score += Mathf.RoundToInt(dragonPoints);
				}
			}
			jumping = false;
			running = false;
			handLpsys.Stop();
			handRpsys.Stop();
			footLpsys.Stop();
			footRpsys.Stop();
			myAnimation.CrossFade("DragonShipDeath",1);
			// The motor winds down, losing 0.15 of pitch and 0.10 of volume per second.
			motorLoop.pitch -= Time.deltaTime*0.15f;
			motorLoop.volume -= Time.deltaTime*0.10f;
			
			// Each part explodes once, at its point in the death clip, and SetActive(false) keeps
			// it from firing again. The order is tail 4, tail 3, tail 2, front left shin, tail 1,
			// then rear right shin.
			if(myAnimation["DragonShipDeath"].time > 1.57f)
			{
				if(explosionFrontLeftShin.activeSelf == true)
				{
					PathologicalGames.PoolManager.Pools["Mega Explosion"].Spawn(largeExplosion.transform,explosionFrontLeftShin.transform.position,Quaternion.identity);
					PathologicalGames.PoolManager.Pools["Chunks10"].Spawn(chunks.transform,explosionFrontLeftShin.transform.position,Quaternion.identity);
					explosionFrontLeftShin.SetActive(false);
				}
			}
			
			if(myAnimation["DragonShipDeath"].time > 3.83f)
			{
				if(explosionRearRightShin.activeSelf == true)
				{
					PathologicalGames.PoolManager.Pools["Mega Explosion"].Spawn(largeExplosion.transform,explosionRearRightShin.transform.position,Quaternion.identity);
					PathologicalGames.PoolManager.Pools["Chunks10"].Spawn(chunks.transform,explosionRearRightShin.transform.position,Quaternion.identity);
					explosionRearRightShin.SetActive(false);
				}
			}
			
			if(myAnimation["DragonShipDeath"].time > 0.37f)
			{
				if(explosionTail4.activeSelf == true)
				{
					PathologicalGames.PoolManager.Pools["Normal Explosion"].Spawn(explosion.transform,explosionTail4.transform.position,Quaternion.identity);
					PathologicalGames.PoolManager.Pools["Chunks10"].Spawn(chunks.transform,explosionTail4.transform.position,Quaternion.identity);
					explosionTail4.SetActive(false);
				}
			}
			
			if(myAnimation["DragonShipDeath"].time > 0.87f)
			{
				if(explosionTail3.activeSelf == true)
				{
					PathologicalGames.PoolManager.Pools["Normal Explosion"].Spawn(explosion.transform,explosionTail3.transform.position,Quaternion.identity);
					PathologicalGames.PoolManager.Pools["Chunks10"].Spawn(chunks.transform,explosionTail3.transform.position,Quaternion.identity);
					explosionTail3.SetActive(false);
				}
			}
			
			if(myAnimation["DragonShipDeath"].time > 1.0f)
			{
				if(explosionTail2.activeSelf == true)
				{
					PathologicalGames.PoolManager.Pools["Normal Explosion"].Spawn(explosion.transform,explosionTail2.transform.position,Quaternion.identity);
					PathologicalGames.PoolManager.Pools["Chunks10"].Spawn(chunks.transform,explosionTail2.transform.position,Quaternion.identity);
					explosionTail2.SetActive(false);
				}
			}
			
			if(myAnimation["DragonShipDeath"].time > 2.00f)
			{
				if(explosionTail1.activeSelf == true)
				{
					// The neck collider is switched off together with the first tail section.
					neck.enabled = false;
					PathologicalGames.PoolManager.Pools["Mega Explosion"].Spawn(largeExplosion.transform,explosionTail1.transform.position,Quaternion.identity);
					PathologicalGames.PoolManager.Pools["Chunks10"].Spawn(chunks.transform,explosionTail1.transform.position,Quaternion.identity);
					explosionTail1.SetActive(false);
				}
			}
			// The finish line is kept 6 units ahead of the wreck.
			if(finishLine != null)
				finishLine.position = new Vector3(myTransform.position.x+6, 0,0);

			if(finishLine != null && finishLine.position.x<MainPosition.myTransform.position.x && finishLine.position.z != 0){
				Debug.Log("THIS SHOULD NEVER APPEAR! RIGHT?");
				finishLine.position = new Vector3(MainPosition.myTransform.position.x+8, 0,0);
			}
		}
	}

	/// <summary>
	/// The flame keeps the boss's x velocity and gets a 500 push along the emitter. The caller sets
	/// the constant vertical force beforehand through flameGravity.
	/// </summary>
	void Shoot () {
		smokeLight.Play();
		smokeDark.Play();
		Transform myFlame = PathologicalGames.PoolManager.Pools["EnemyFlame"].Spawn(EnemyFlame.transform,FlameEmitter.position,FlameEmitter.rotation);
		myFlame.rigidbody.velocity = new Vector3(myRigidbody.velocity.x,0,0);
		myFlame.rigidbody.AddForce(FlameEmitter.forward*500);
		myFlame.constantForce.force = new Vector3(0,flameGravity,0);
	}


	/// <summary>
	/// Damage is subtracted straight from the shared boss hitpoints with no clamp, so they can go
	/// below zero.
	/// </summary>
	public virtual void TakeDamage(float damage){
		GameStartup.bossHitpoints -= damage;
	}

	void OnCollisionEnter (Collision collision) {
		if(collision.gameObject.layer == LayerMask.NameToLayer("Player"))
		{
			// Touching the player deals 25 damage; a target without a receiver is ignored.
			collision.gameObject.SendMessage("TakeDamage",25,SendMessageOptions.DontRequireReceiver);
		}
	}
}
