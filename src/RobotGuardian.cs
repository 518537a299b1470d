/*
 * Drives a robot enemy in a mostly 2D plane through physics forces. Update picks movement speeds,
 * dash or fireball attacks and animation clips, and FixedUpdate turns rightSpeed, upSpeed and
 * boost into force on the rigidbody while twisting it toward targetRotation. playTimer is shared
 * by every method as the countdown that gates animation changes. attackCooldown times the fireball
 * cycle: AchieveFireballPosition moves to a firing height, ShootFireBall starts an arm attack, and
 * Shoot spawns the pooled projectile partway through. Once head is null it awards points once,
 * spins, and deactivates after falling behind MainPosition.
 */
using UnityEngine;
using PathologicalGames;

public class RobotGuardian : MonoBehaviour {
	
	Transform myTransform;
	
	Rigidbody myRigidbody;
	
	private Transform playerShipTransform;
	
	private Transform robot;
	
	/// <summary>
	/// Force components that FixedUpdate applies each physics step; Update and the attack methods
	/// overwrite them frame by frame.
	/// </summary>
	private float upSpeed;
	private float rightSpeed;
	
	/// <summary>
	/// Multiplies rightSpeed only; it is raised to 6 or 11 to catch up when far behind
	/// MainPosition, and reset to 1 after catching up or on any collision.
	/// </summary>
	private float boost = 1;
	
	/// <summary>
	/// Height that AchieveFireballPosition steers toward, always on the opposite side of y=0 from
	/// the player.
	/// </summary>
	private float target;
	
	/// <summary>
	/// Shared countdown for animation steps; while above 0 a clip transition is still running and
	/// new ones wait. Set to infinity after the idle-on-death step so that step runs once.
	/// </summary>
	private float playTimer;
	
	/// <summary>
	/// Counts down every live frame. ShootFireBall pins it at -10 while repositioning, which is the
	/// value its attack test needs, and sets 1.333 when an attack starts.
	/// </summary>
	private float attackCooldown = 0;
	
	private bool fireballPosition = false;
	
	private bool dashing = false;
	public LayerMask detectionLayers;
	
	/// <summary>
	/// Counts vertical repositioning moves and decays by one per second; above 2 it forces a dash.
	/// </summary>
	private float upAndDown = 0;
	
	/// <summary>
	/// Set when tilted over so the Death clip plays once; escapeTimer then holds behaviour for 2
	/// seconds of recovery.
	/// </summary>
	private bool escape = false;
	
	private float escapeTimer = 0;
	
	public ParticleSystem rightHandCharge;
	public ParticleSystem leftHandCharge;
	
	public ParticleSystem rightHandSmear;
	public ParticleSystem leftHandSmear;
	
	public Light rightHandLight;
	public Light leftHandLight;
	private bool rightHandLightFade;
	private bool leftHandLightFade;
	
	public GameObject MegaFireball;
	
	
	private int shotCount;
	
	private Vector3 attackPosition;
	
	private float shotTiming;
	
	private bool downAttack;
	
	public GameObject rightArm;
	public GameObject leftArm;
	
	public GameObject rightShoulder;
	public GameObject leftShoulder;
	
	public GameObject head;
	
	private Player myPlayer;
	
	public Quaternion targetRotation;
	
	public int points = 80;
	
	/// <summary>
	/// Limits the teleport to y=±13 to once per stretch spent far behind MainPosition.
	/// </summary>
	private bool didWarp;
	
	private bool gaveScore;
	
	/// <summary>
	/// Set by Update when the path ahead is clear and cleared at the start of the next Update, so
	/// each FixedUpdate in between adds 2 to rightSpeed.
	/// </summary>
	private bool rightSpeedAdjust;
	
	public AudioSource gear1;
	public AudioSource gear2;
	public AudioSource gear3;
	
	public AudioSource fireBall;

	void Start () {
		
		// Pre-caches two fireballs only when spawned in the first 0.1 seconds of the level; later
		// instances skip it.
		if (Time.timeSinceLevelLoad < 0.1f){
			GameStartup globalManager = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			globalManager.CacheSpawnables(MegaFireball, 2);
		}
		
		if (GameObject.Find("!PlayerShip") != null) {
			playerShipTransform = GameObject.Find("!PlayerShip").transform;
		}
		
		if (playerShipTransform != null) {
			myPlayer = playerShipTransform.GetComponent<Player>();
		}
		
		
		// Hand lights stay off until an attack enables them.
		rightHandLight.enabled = false;
		leftHandLight.enabled = false;
		
		myRigidbody = rigidbody;
		
		myTransform = transform;
		
		// The animated model is the first child, so every clip is played on it rather than on this
		// object.
		robot = transform.GetChild(0);
		robot.animation.Play("Idle");
	}
	
	void FixedUpdate () {
		
		// The z term pushes back toward the z=0 plane with 700 units of force per unit of depth.
		myRigidbody.AddForce(rightSpeed * boost * 1.4f, upSpeed, myTransform.position.z * -700);
		
		// Torque is proportional to the angle error, wrapped into -180..180 so it turns the short
		// way: target 10 and current 350 give -340, wrapped to 20, so torque is 20*0.02*80 = 32.
		if (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z > 180) {
			myRigidbody.AddRelativeTorque(0,0, (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z-360) * 0.02f * 80, ForceMode.Force);
		} else if (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z < -180) {
			myRigidbody.AddRelativeTorque(0,0, (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z + 360) * 0.02f * 80, ForceMode.Force);
		} else {
			myRigidbody.AddRelativeTorque(0,0, (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z) * 0.02f * 80, ForceMode.Force);
		}
		
		
		
		
		if (targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x > 180) {
			myRigidbody.AddRelativeTorque((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x-360) * 0.02f * 80,0 ,0, ForceMode.Force);
		} else if (targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x < -180) {
			myRigidbody.AddRelativeTorque((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x+360) * 0.02f * 80,0 ,0, ForceMode.Force);
		} else {
			myRigidbody.AddRelativeTorque((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x) * 0.02f * 80,0 ,0, ForceMode.Force);
		}
		
		// Yaw uses a gain of 90 instead of 80.
		if (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y > 180) {
			myRigidbody.AddRelativeTorque(0, (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y-360) * 0.02f * 90 ,0, ForceMode.Force);
		} else if (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y < -180) {
			myRigidbody.AddRelativeTorque(0, (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y+360)* 0.02f * 90 ,0, ForceMode.Force);
		} else {
			myRigidbody.AddRelativeTorque(0, (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y)* 0.02f * 90 ,0, ForceMode.Force);
		}
			
		if (rightSpeedAdjust == true){
				rightSpeed += 2;
			}
	}

	void Update () {
		// Cleared here so the FixedUpdate acceleration lasts only until this frame decides again.
		rightSpeedAdjust = false;
		playTimer -=  Time.deltaTime;
		// A null head is treated as death.
		if (head != null) {
			SelfLevel();
		} else {
			if (gaveScore == false){
				gaveScore = true;
				GameStartup.AddScore(points);
			}
			
			// Untagged so that tag-based searches stop finding it.
			myTransform.gameObject.tag = "Untagged";


			myRigidbody.AddRelativeTorque(Time.deltaTime * 700, Time.deltaTime * 500, Time.deltaTime * 200);
			
			// Deactivated rather than destroyed once 16 units behind MainPosition's x.
			if  (myTransform.position.x < MainPosition.myTransform.position.x - 16){
				gameObject.SetActive(false);
			}
		}
		
		// With the player or the robot dead, movement stops and Idle plays once the running timed
		// clip ends.
		if ((myPlayer != null && myPlayer.hitpoints <= 0) || head == null) {
			if (playTimer <= 0) {
				rightSpeed = 0;
				upSpeed = 0;
				boost = 1;
				
 				if (rightHandLight != null) {
					rightHandLight.enabled = false;
				}
				if (leftHandLight != null) {
					leftHandLight.enabled = false;
				}
				playTimer = Mathf.Infinity;
				robot.animation.CrossFade("Idle",.4f);
			}
		} else {
			
			if (rightHandLight != null) {
				
				// Each light pulses once: it grows at 12/s up to range 8 (about 0.67 s), then
				// shrinks at 18/s to 0 (about 0.44 s) and switches off.
				if (rightHandLightFade == false ) {
					rightHandLight.range += Time.deltaTime * 12;
				} else {
					rightHandLight.range -= Time.deltaTime * 18;
				} 
			
				if ( rightHandLight.range >= 8) {
					rightHandLightFade = true;
				} else if (rightHandLight.range <= 0) {
					rightHandLightFade = false;
					rightHandLight.enabled = false;
				}
			}
			
			if (leftHandLight != null) {
				if (leftHandLightFade == false) {
					leftHandLight.range += Time.deltaTime * 12;
				} else {
					leftHandLight.range -= Time.deltaTime * 18;
				} 
			
				if (leftHandLight.range >= 8) {
					leftHandLightFade = true;
				} else if (leftHandLight.range <= 0) {
					leftHandLightFade = false;
					leftHandLight.enabled = false;
				}
			}
			attackCooldown -= Time.deltaTime;
			
			// The shot window is a cooldown between 0.75 and 0.1, about 0.58 s after ShootFireBall
			// sets 1.333; shotCount keeps it to one fireball.
			if (attackCooldown <= shotTiming && attackCooldown >= 0.1f){
				Shoot();		
			}
			
		if (upAndDown > 0) {
			upAndDown -= Time.deltaTime;
		}
		
		// Unless more than 11 units behind MainPosition, leaving the y range -8..8 reverses
		// vertical force toward the center.
		if (myTransform.position.x > MainPosition.myTransform.position.x - 11) {
			if (myTransform.position.y > 8) {
				upSpeed = -60;
			} 
			if (myTransform.position.y < -8) {
				upSpeed = 60;
			}
		}

		// More than 15 units behind, it is pushed forward at no less than 30 units/s with a large
		// boost, and teleported once to y=13 or -13 on its own side of zero.
		if (myTransform.position.x < MainPosition.myTransform.position.x - 15) {
			if (myRigidbody.velocity.x < 30){
				myRigidbody.velocity = new Vector3(30,myRigidbody.velocity.y,0);
			}
			upSpeed = 0;
			
			dashing = false;
			
			if (MainPosition.speed > 4) {
				boost = 11;
				rightSpeed = 100;
			} else {
				boost = 6;
				rightSpeed = 100;
			}
			
			if (myTransform.position.y > 0){
				if (didWarp == false) {
					didWarp = true;
					myTransform.position = new Vector3(myTransform.position.x,13,0);
				}
			} else {
				if (didWarp == false) {
					didWarp = true;
					myTransform.position = new Vector3(myTransform.position.x,-13,0);
				}
			}
			
		} else {
			didWarp = false;
			
			if (playerShipTransform != null) {
				// Boost returns to 1 once it is ahead of MainPosition or inside the y band -5..5.
				if (boost != 1 && (myTransform.position.x > MainPosition.myTransform.position.x || (myTransform.position.y > -5 && myTransform.position.y < 5))) {
					boost = 1;
				}
			}
		}
		
		// A tilt past 35 degrees on x or z counts as knocked over: Death plays once playTimer
		// allows it, and all actions wait until it is upright again.
		if ((myTransform.rotation.eulerAngles.x > 35 && myTransform.rotation.eulerAngles.x < 325)
			||(myTransform.rotation.eulerAngles.z > 35 && myTransform.rotation.eulerAngles.z < 325)) {
			
			if (playTimer <= 0 && escape == false){
				escape = true;
				robot.animation.CrossFade("Death",0.1f);
			}

		} else {
			
			// On becoming upright, Idle crossfades over 2 seconds and escapeTimer holds behaviour
			// for those 2 seconds.
			if (escape == true && escapeTimer <= 0){
				escapeTimer = 2;
				robot.animation.CrossFade("Idle",2);
			} else {
				escapeTimer -= Time.deltaTime;
			}
			
			if (escapeTimer <= 0) {
				escape = false;
				if (playerShipTransform != null) {
					// Dashes when the player is within 2 units in y and 7 in x, or after more than
					// two repositioning moves.
					if ((playerShipTransform.position.y+2 > myTransform.position.y && playerShipTransform.position.y-2 < myTransform.position.y 
					&& Mathf.Abs(playerShipTransform.position.x - myTransform.position.x) < 7) || upAndDown > 2) {
						dashing = true;
					}
				}
					
				if (!dashing) {
					if (myTransform.position.x > MainPosition.myTransform.position.x - 15 
						&& myTransform.position.y > -10 && myTransform.position.y < 10) {		
						
						// Sphere casts ahead and behind: blocked both ways stops it, blocked ahead
						// backs it off (gently if boosted), and a clear path lets FixedUpdate
						// accelerate, capped at 100.
						if (Physics.SphereCast(new Ray(myTransform.position,Vector3.right),1.5f,2f,detectionLayers)){
							if (Physics.SphereCast(new Ray(myTransform.position,Vector3.left),1.5f,1.5f,detectionLayers)){
								rightSpeed = 0;
							} else if (boost > 1) {
								rightSpeed = -4;
							} else {
								rightSpeed = -70;
							}
						} else {
							rightSpeedAdjust = true;
							if (rightSpeed > 100){
								rightSpeed = 100;
							}
						}	
					}
				} 
				
				if (playerShipTransform != null) {
					// No forward drive while more than 6 units ahead of the player.
					if (playerShipTransform.position.x+6 < myTransform.position.x ){
						rightSpeed = 0;
					}
				}
				
				// Dashes only while nearly upright, within 25 degrees on both x and z.
				if (dashing == true
					&& (myTransform.rotation.eulerAngles.x < 25 || myTransform.rotation.eulerAngles.x > 335) 
					&& (myTransform.rotation.eulerAngles.z < 25 || myTransform.rotation.eulerAngles.z > 335)) {
						DashAttack();
				}
				
				if (dashing == false ) {
					ShootFireBall();
				}
			}
		}
	}
	}
	
	/// <summary>
	/// Runs every frame while dashing. An open UpStart or DownStart pose is first closed with its
	/// end clip (0.167 s); then Dash runs for 1.66 s, thrust begins after about 0.47 s, and the
	/// dash ends when the timer runs out.
	/// </summary>
	void DashAttack() {
		rightSpeed = 0;
		
		// Does nothing while a fireball attack clip is playing.
		if (robot.animation.IsPlaying("DownAttack") == false && (robot.animation.IsPlaying("UpAttack") == false)) {
			if (robot.animation.IsPlaying("UpStart") ||robot.animation.IsPlaying("UpEnd")) {
				if (robot.animation.IsPlaying("UpEnd") == false) {
					playTimer = 0.167f;
					gear1.Play();
					robot.animation.CrossFade("UpEnd",0.1f);

				}
				if (playTimer <= 0) {
					robot.animation.CrossFade("Idle",0.1f);
				}
			} else if (robot.animation.IsPlaying("DownStart") ||robot.animation.IsPlaying("DownEnd")) {
				if (robot.animation.IsPlaying("DownEnd") == false) {
					playTimer = 0.167f;
					gear3.Play();
					robot.animation.CrossFade("DownEnd",0.1f);
				}
				if (playTimer <= 0) {
					robot.animation.CrossFade("Idle",0.1f);
				}
			} else {
				if (robot.animation.IsPlaying("Dash") == false) {
					gear2.Play();
					robot.animation.CrossFade("Dash",0.1f);
					playTimer = 1.66f;
				}
				if (playTimer <= 1.194f) {
					// Recoils backward if something lies within 1.5 units ahead; otherwise it
					// thrusts along its facing.
					if (Physics.SphereCast(new Ray(myTransform.position, myTransform.forward),1.5f,1.5f,detectionLayers)) {
						myRigidbody.AddRelativeForce(Vector3.forward * -1800 * Time.deltaTime);
					} else {
						myRigidbody.AddRelativeForce(Vector3.forward * 18000 * Time.deltaTime);
					}
				}
				if (playTimer <= 0 && robot.animation.IsPlaying("Idle") == false) {
					dashing = false;
					robot.animation.CrossFade("Idle",0.1f);
				}
			}
		}
	}
	
	/// <summary>
	/// Until in position it keeps moving and holds attackCooldown at -10, which is what lets the
	/// next attack start.
	/// </summary>
	void ShootFireBall() {
		if (fireballPosition == false) {
			AchieveFireballPosition();
			attackCooldown = -10;
		} else {			
			upSpeed = 0;
			// Attacks only within 13 units of MainPosition in x and inside y -7..7, with no clip
			// timer running.
			if (myTransform.position.x > MainPosition.myTransform.position.x - 13 
			&& myTransform.position.x < MainPosition.myTransform.position.x + 13 
			&& myTransform.position.y > -7 && myTransform.position.y < 7 && attackCooldown <= -10 && playTimer <= 0 && playerShipTransform != null) {

				
				playTimer = 1.333f;
				shotTiming = 0.75f;
				
				// Above the player it attacks with the right arm and DownAttack, below it with the
				// left arm and UpAttack; a missing arm or shoulder blocks that side.
				if (myTransform.position.y > playerShipTransform.position.y) {
				if (rightShoulder != null && rightArm != null) {
					attackCooldown = 1.333f;
					rightHandCharge.Play();
					rightHandSmear.Play();
					rightHandLight.range = 0;
					rightHandLight.enabled = true;
					downAttack = true;
					
					
					
					fireBall.Play();
					
					robot.animation.CrossFade("DownAttack",0.1f);
				}} else {
						if (leftShoulder != null && leftArm != null) {
							attackCooldown = 1.333f;
							leftHandCharge.Play();
							leftHandSmear.Play();
							leftHandLight.range = 0;
							leftHandLight.enabled = true;
							downAttack = false;
							
							fireBall.Play();
							
							robot.animation.CrossFade("UpAttack",0.1f);
						}
					}
			}
			// When the cooldown expires, the cycle restarts with repositioning.
			if (attackCooldown <= 0) {
				shotCount = 0;
				fireballPosition = false;
			}
		}
	}
	
	
	/// <summary>
	/// Called every frame in the shot window, but only the first call of an attack spawns a
	/// fireball, from the charging hand, sent at 20 units/s along its forward.
	/// </summary>
	void Shoot() {
		shotCount ++;
		if (shotCount == 1) {
			Quaternion attackRotation;
			if (downAttack) {
				if (rightHandSmear != null) {
					attackPosition = new Vector3(rightHandSmear.transform.position.x, rightHandSmear.transform.position.y,0);
				}
				// The down attack aims straight at the player when more than 2 units above the
				// player; otherwise it aims at a point 2 units below the robot at the player's x.
				if (myTransform.position.y > playerShipTransform.position.y+2) {
					attackRotation = Quaternion.FromToRotation((playerShipTransform.position - myTransform.position).normalized,-Vector3.forward);
				} else {
					attackRotation =  Quaternion.FromToRotation((new Vector3(playerShipTransform.position.x,myTransform.position.y -2,0) - myTransform.position).normalized,-Vector3.forward);
				}
				
			} else {
				if (leftHandSmear != null) {
					attackPosition = new Vector3(leftHandSmear.transform.position.x, leftHandSmear.transform.position.y,0);
				}
				// The up attack aims directly only if the player is over 3 units higher and more
				// than 6.8 away in x; when close in x it aims along the robot's facing, 6.8 units
				// out.
				if (myTransform.position.y < playerShipTransform.position.y-3 && Mathf.Abs(myTransform.position.x - playerShipTransform.position.x) > 6.8f) {
					attackRotation = Quaternion.FromToRotation((playerShipTransform.position - myTransform.position).normalized,-Vector3.forward);
				} else if (Mathf.Abs(myTransform.position.x - playerShipTransform.position.x) > 6.8f) {
					attackRotation =  Quaternion.FromToRotation((new Vector3(playerShipTransform.position.x,myTransform.position.y +3,0) - myTransform.position).normalized,-Vector3.forward);
				} else if (myTransform.position.y < playerShipTransform.position.y-3 ){
					attackRotation =  Quaternion.FromToRotation((myTransform.forward*6.8f + new Vector3(myTransform.position.x,playerShipTransform.position.y,0) - myTransform.position  ).normalized,-Vector3.forward);
				} else {
					attackRotation =  Quaternion.FromToRotation((myTransform.forward*6.8f + new Vector3(myTransform.position.x,myTransform.position.y +3,0) - myTransform.position  ).normalized,-Vector3.forward);
				}
				
			}
			
			
			// Taken from a PoolManager pool rather than instantiated.
			Transform fireball = PoolManager.Pools["Mega Fireball"].Spawn(MegaFireball.transform, attackPosition, attackRotation);
			
			fireball.rigidbody.velocity = fireball.transform.forward * 20;
		}
	}
	
	/// <summary>
	/// upSpeed is 40 times the distance to the target: at y=-1 with target 3.5 it is 180. Below 15
	/// in size, about 0.375 units away, counts as in position.
	/// </summary>
	void AchieveFireballPosition() {
		if (playerShipTransform != null) {
			if (playerShipTransform.position.y < 0) {
				target = 3.5f;
			}
			else if (playerShipTransform.position.y >= 0) {
				target = -3.5f;
			}
		}
		
		upSpeed = (target - myTransform.position.y) * 40;
		
		
		if (Mathf.Abs(upSpeed) < 15) {
			fireballPosition = true;
		}
		// Rising needs UpStart. A showing DownStart is ended first, and UpStart waits for
		// playTimer, counting one move in upAndDown.
		if (upSpeed > 25) {
			if (robot.animation.IsPlaying("UpStart") == false) {
				if (robot.animation.IsPlaying("DownStart")){

					playTimer = 0.167f;
					gear1.Play();
					robot.animation.CrossFade("DownEnd",0.01f);
				}
				if (playTimer <= 0) {
					gear3.Play();
					robot.animation.CrossFade("UpStart",0.1f);
					upAndDown ++;
				}
			}
			
		} else if (upSpeed < -25) {
			if (robot.animation.IsPlaying("DownStart") == false) {
				if (robot.animation.IsPlaying("UpStart")){

					playTimer = 0.167f;
					gear1.Play();
					robot.animation.CrossFade("UpEnd",0.01f);
				}
				if (playTimer <= 0) {
					gear3.Play();
					robot.animation.CrossFade("DownStart",0.1f);
					upAndDown ++;
				}
			}
			
		} else {
			
			// Near the target, any raised pose is closed and Idle follows after 0.167 s.
			if (robot.animation.IsPlaying("DownStart")) {
				gear1.Play();
				robot.animation.CrossFade("DownEnd",0.01f);
				playTimer = 0.167f;
			} else if  (robot.animation.IsPlaying("UpStart")) {
				gear3.Play();
				robot.animation.CrossFade("UpEnd",0.01f);
				playTimer = 0.167f;
			}
			if (robot.animation.IsPlaying("Idle") == false && playTimer <= 0) {
				robot.animation.CrossFade("Idle",0.1f);
			}
		}
		
		// Near an obstacle within 2 units above or below, it bounces the other way at 60 and
		// treats that spot as position.
		if (myTransform.position.x > MainPosition.myTransform.position.x - 11) {
			if (upSpeed < 0) {
				if (Physics.SphereCast(new Ray(myTransform.position,Vector3.down),1.5f,2f,detectionLayers)) {
					fireballPosition = true; 
					upSpeed = 60;
				}
			} else {
				if (Physics.SphereCast(new Ray(myTransform.position,Vector3.up),1.5f,2f,detectionLayers)) {
					fireballPosition = true; 
					upSpeed = -60;
				}
			}
		}
	}
	
	/// <summary>
	/// Sets targetRotation to yaw 270 or 90 to face the player's side; FixedUpdate's torque does
	/// the turning.
	/// </summary>
	void SelfLevel() {
		
		if (playerShipTransform != null) {
		if (playerShipTransform.position.x < myTransform.position.x) {
			targetRotation = Quaternion.Euler(new Vector3(0,270,0));
		} else {
			targetRotation = Quaternion.Euler(new Vector3(0,90,0));
		}
	}
	}
	
	/// <summary>
	/// Any collision ends a dash and resets boost. Only a dashing hit on the Player layer deals
	/// damage of 0.1·v²+15, so a relative speed of 20 gives 55.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		bool wasDashing = dashing;
		dashing = false;
		boost = 1;
		
		if(collision.gameObject.layer == LayerMask.NameToLayer("Player")) {
			float damage = 0.1f * collision.relativeVelocity.magnitude * collision.relativeVelocity.magnitude + 15;
			
			if (wasDashing == true) {
				collision.gameObject.SendMessage("TakeDamage",damage );
			}
		}
	}
}
