/*
 * Fires the player's bullets and missiles from pooled prefabs each frame, driven by static loadout
 * values on PlayerSetup. Update turns those values into gun levels and advances one cooldown timer
 * per weapon slot. When a slot's timer passes its wait, Update spawns one or two projectiles,
 * zeroes their physics, sets their launch angle and sine phase, and hands homing ones a target.
 * Each slot's wait is taken from the cooldown of the projectile it just spawned. FindTarget caches
 * the nearest tagged target in fields shared across calls, and Update clears that cache on an even
 * count of firing frames or when shooting is disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProjectileFiringPoint : MonoBehaviour {
		
		private Transform myTransform;
		/// <summary>
		/// Target handed to homing projectiles; set by FindTarget and, once it reads as null,
		/// replaced in Update by NextClosestTarget.
		/// </summary>
		private Transform ClosestTarget;
		/// <summary>
		/// Fallback target: the target most recently displaced as closest during a scan in
		/// FindTarget, or the closest itself if none was displaced.
		/// </summary>
		private Transform NextClosestTarget;
		
		/// <summary>
		/// Prefabs indexed by the PlayerSetup weapon values; every slot requires a non-zero value
		/// before it fires, so index 0 is never spawned.
		/// </summary>
		public GameObject[] bullet;
		public GameObject[] missile;
		
		/// <summary>
		/// List copies of the prefab arrays, filled once in Start and indexed when spawning.
		/// </summary>
		private List<GameObject> bullets = new List<GameObject>();
		private List<GameObject> missiles = new List<GameObject>();
		
		/// <summary>
		/// When false, Update skips all firing and clears the target cache, but still refreshes the
		/// gun levels.
		/// </summary>
		public bool canShoot = true;
		
		/// <summary>
		/// Each wait is overwritten with the shootCooldown of the last projectile spawned for that
		/// slot; they start at zero, so a slot fires on its first frame with a positive deltaTime.
		/// </summary>
		private float bulletShootWaitTimeMain;
		private float bulletShootWaitTimeFront;
		private float bulletShootWaitTimeBack;
		
		private float missileShootWaitTimeFront;
		private float missileShootWaitTimeBack;
		
		/// <summary>
		/// Seconds since each slot last fired, reset to zero when it fires.
		/// </summary>
		private float bulletShootTimerMain;
		private float bulletShootTimerFront;
		private float bulletShootTimerBack;
		
		private float missileShootTimerFront;
		private float missileShootTimerBack;
		
		/// <summary>
		/// True once FindTarget has run, so later calls reuse ClosestTarget without scanning until
		/// Update clears it.
		/// </summary>
		private bool TargetFound = false;
		private bool shotFired = false;
		
		/// <summary>
		/// Firing events per slot; at gun level 1 their parity picks which of the two barrels
		/// fires.
		/// </summary>
		private int missilesFiredFront;
		private int missilesFiredBack;
		
		private Transform bulletGoA;
		private Transform bulletGoB;
		private Transform bulletGoC;
		private Transform bulletGoD;
		private Transform bulletGoE;
		
		private Transform missileGoA;
		private Transform missileGoB;
		private Transform missileGoC;
		private Transform missileGoD;
		
		
		/// <summary>
		/// Gun levels 0, 1 or 2, rebuilt from PlayerSetup every frame: 0 disables the slot, 1
		/// alternates barrels, 2 fires both.
		/// </summary>
		private int GunBulletFront;
		private int GunBulletBack;
		private int GunMissileFront;
		private int GunMissileBack;
		
		/// <summary>
		/// Counts firing frames; its parity decides when the target cache is cleared.
		/// </summary>
		private int shotsFired;
		private int bulletsFiredMain;
		private int bulletsFiredFront;
		private int bulletsFiredBack;
		
		
		/// <summary>
		/// Runs once before the first Update, so the lists are filled before any spawn indexes
		/// them.
		/// </summary>
		void Start() {
				myTransform = transform;
				for (int i = 0; i < bullet.Length; i++) {
						bullets.Add(bullet[i]);
				}
				for (int i = 0; i < missile.Length; i++) {
						missiles.Add(missile[i]);
				}
		}
		
		/// <summary>
		/// Runs every frame in a fixed order: levels, missiles, bullets, then the cache reset; the
		/// shotFired count below depends on missiles running before bullets.
		/// </summary>
		void Update () {
						// Each loadout value is clamped to a level: below 1 gives 0, from 1 to
						// below 2 gives 1, and 2 or more gives 2; for example, BlasterRear 5
						// yields GunBulletBack 2.
						if (PlayerSetup.MissileForward >= 1) {
								GunMissileFront = 1;
								if (PlayerSetup.MissileForward >= 2) {
										GunMissileFront = 2;
								}
						}
						else {
								GunMissileFront = 0;
						}
						if (PlayerSetup.MissileRear >= 1) {
								GunMissileBack = 1;
								if (PlayerSetup.MissileRear >= 2) {
										GunMissileBack = 2;
								}
						}
						else {
								GunMissileBack = 0;
						}
						if (PlayerSetup.BlasterForward >= 1) {
								GunBulletFront = 1;
								if (PlayerSetup.BlasterForward >= 2) {
										GunBulletFront = 2;
								}
						}
						else {
								GunBulletFront = 0;
						}
						if (PlayerSetup.BlasterRear >= 1) {
								GunBulletBack = 1;
								if (PlayerSetup.BlasterRear >= 2) {
										GunBulletBack = 2;
								}
						}
						else {
								GunBulletBack = 0;
						}
				
				if (canShoot == true) {
						// Unity reports a destroyed object as null, so a destroyed target falls
						// back to the stored next closest one before any homing shot is aimed.
						if (ClosestTarget == null) {
								ClosestTarget = NextClosestTarget;
						}
						
						
						// Missile timers only advance while shooting is allowed; they freeze, not
						// reset, while canShoot is false.
						missileShootTimerFront += Time.deltaTime;
						missileShootTimerBack += Time.deltaTime;
					
						// Shared muzzle point, offset +0.6 on world x and -0.1 on world y; each
						// barrel adds its own offset along the local forward and up axes.
						Vector3 firePosition = new Vector3(myTransform.position.x + 0.6f, myTransform.position.y - 0.1f, myTransform.position.z);
					
					
					
					

						// The missile type value doubles as the pool name suffix and the list
						// index; for example, 3 spawns missiles[3] from the pool named Missile3.
						if (GunMissileFront >= 1 & missileShootTimerFront > missileShootWaitTimeFront & PlayerSetup.missileFront != 0) {
								shotFired = true;
								missilesFiredFront += 1;
								missileShootTimerFront = 0;
								// At level 1 an even count fires barrel A and an odd count fires
								// barrel B, so shots alternate, and the first shot (count 1) comes
								// from B; at level 2 both fire in the same frame.
								if ((GunMissileFront == 1 & missilesFiredFront % 2 == 0) | GunMissileFront == 2) {
										missileGoA = PathologicalGames.PoolManager.Pools["Missile" + PlayerSetup.missileFront].Spawn(missiles[PlayerSetup.missileFront].transform, firePosition - myTransform.forward * 0.5f + myTransform.up * -0.1f, Quaternion.Euler(45, 90, 0));
										PlayerProjectile projectile = missileGoA.GetComponent<PlayerProjectile>();
										// The slot's next wait comes from this projectile's own
										// cooldown, so changing the missile type changes the fire
										// rate after its next shot.
										missileShootWaitTimeFront = projectile.shootCooldown;
										
										// Zeroing velocity and spin makes a reused pooled instance
										// start from rest, whatever motion it had before.
										projectile.myRigidbody.velocity = new Vector3(0,0,0);
										projectile.myRigidbody.angularVelocity = new Vector3(0,0,0);
										
										// The two front barrels mirror each other around 0
										// degrees: with spreadFocusFront 15, A launches at 30 and
										// B at 330, so a larger focus narrows the fan.
										projectile.startingRotationX = 45 - projectile.spreadFocusFront;
										projectile.myRigidbody.rotation = Quaternion.Euler(projectile.startingRotationX, 90, 0);
										
										// The homing missile takes the cached target; FindTarget
										// scans only if no scan has run since the last reset.
										if ((projectile.isHoming)) {
												FindTarget();
												projectile.ClosestTarget = ClosestTarget;
										}
								}
								if ((GunMissileFront == 1 & missilesFiredFront % 2 == 1) | GunMissileFront == 2) {
										missileGoB = PathologicalGames.PoolManager.Pools["Missile" + PlayerSetup.missileFront].Spawn(missiles[PlayerSetup.missileFront].transform, firePosition - myTransform.forward * 0.5f + myTransform.up * 0.1f, Quaternion.Euler(315, 90, 0));
										PlayerProjectile projectile = missileGoB.GetComponent<PlayerProjectile>();
										missileShootWaitTimeFront = projectile.shootCooldown;
										
										projectile.myRigidbody.velocity = new Vector3(0,0,0);
										projectile.myRigidbody.angularVelocity = new Vector3(0,0,0);
										
										projectile.startingRotationX = 315 + projectile.spreadFocusFront;
										projectile.myRigidbody.rotation = Quaternion.Euler(projectile.startingRotationX, 90, 0);
										if ((projectile.isHoming)) {
												FindTarget();
												projectile.ClosestTarget = ClosestTarget;
										}
								}
						}
					
					
						// Rear missiles mirror the front block around 180 degrees, with their own
						// timer, count and type.
						if (GunMissileBack >= 1 & missileShootTimerBack > missileShootWaitTimeBack & PlayerSetup.missileBack != 0) {
								shotFired = true;
								missilesFiredBack += 1;
								missileShootTimerBack = 0;
								if ((GunMissileBack == 1 & missilesFiredBack % 2 == 0) | GunMissileBack == 2) {
										missileGoC = PathologicalGames.PoolManager.Pools["Missile" + PlayerSetup.missileBack].Spawn(missiles[PlayerSetup.missileBack].transform, firePosition - myTransform.forward * 0.5f + myTransform.up * 0.1f, Quaternion.Euler(225, 90, 0));
										PlayerProjectile projectile = missileGoC.GetComponent<PlayerProjectile>();
										missileShootWaitTimeBack = projectile.shootCooldown;
										
										projectile.myRigidbody.velocity = new Vector3(0,0,0);
										projectile.myRigidbody.angularVelocity = new Vector3(0,0,0);
										
										// With spreadFocusBack 15, C launches at 210 and D at 150;
										// a larger focus pulls both toward 180.
										projectile.startingRotationX = 225 - projectile.spreadFocusBack;
										projectile.myRigidbody.rotation = Quaternion.Euler(projectile.startingRotationX, 90, 0);
								
										// Set only on projectiles from the rear slots.
										projectile.rearShot = true;
										
										if ((projectile.isHoming)) {
												FindTarget();
												projectile.ClosestTarget = ClosestTarget;
										}
								}
								if ((GunMissileBack == 1 & missilesFiredBack % 2 == 1) | GunMissileBack == 2) {
										missileGoD = PathologicalGames.PoolManager.Pools["Missile" + PlayerSetup.missileBack].Spawn(missiles[PlayerSetup.missileBack].transform, firePosition - myTransform.forward * 0.5f + myTransform.up * -0.1f, Quaternion.Euler(135, 90, 0));
										PlayerProjectile projectile = missileGoD.GetComponent<PlayerProjectile>();
										missileShootWaitTimeBack = projectile.shootCooldown;
										
										projectile.myRigidbody.velocity = new Vector3(0,0,0);
										projectile.myRigidbody.angularVelocity = new Vector3(0,0,0);
										
										projectile.startingRotationX = 135 + projectile.spreadFocusBack;
										projectile.myRigidbody.rotation = Quaternion.Euler(projectile.startingRotationX, 90, 0);
										
										projectile.rearShot = true;
										
										if ((projectile.isHoming)) {
												FindTarget();
												projectile.ClosestTarget = ClosestTarget;
										}
								}
						}
					
					
						// shotFired still holds what the bullet blocks set last frame, so this
						// counts a frame in which missiles fired now or bullets fired last frame;
						// it is then cleared before the bullet blocks run.
						if (shotFired == true) {shotsFired += 1;}
						shotFired = false;
						bulletShootTimerMain += Time.deltaTime;
						bulletShootTimerFront += Time.deltaTime;
						bulletShootTimerBack += Time.deltaTime;
					
						// The main gun needs no gun level, only a non-zero bulletMain, and fires a
						// single bullet straight along rotation (0, 90, 0).
						if (bulletShootTimerMain > bulletShootWaitTimeMain & PlayerSetup.bulletMain != 0) {
								shotFired = true;
								bulletsFiredMain += 1;
								bulletShootTimerMain = 0;
								bulletGoA = PathologicalGames.PoolManager.Pools["Bullet" + PlayerSetup.bulletMain].Spawn(bullets[PlayerSetup.bulletMain].transform, firePosition + myTransform.forward * 0.3f, Quaternion.Euler (0, 90, 0));
								PlayerProjectile projectile = bulletGoA.GetComponent<PlayerProjectile>();
								// Any AudioSource on a spawned bullet is switched off, on every
								// barrel.
								AudioSource shotAudio = bulletGoA.GetComponent<AudioSource>();
								if (shotAudio != null) {
										shotAudio.enabled = false;
								}
								bulletShootWaitTimeMain = projectile.shootCooldown;
								
								projectile.myRigidbody.velocity = new Vector3(0,0,0);
								projectile.myRigidbody.angularVelocity = new Vector3(0,0,0);
								
								projectile.myRigidbody.rotation = Quaternion.Euler(0, 90, 0);
								
								// Alternate main shots get opposite sine directions and mirrored
								// start phases: shot 1 gets -1 and LocalTime -LocalTimeStart,
								// while shot 2 gets +1 and +LocalTimeStart.
								if (bulletsFiredMain % 2 == 0) {
										projectile.timeDirectionForSine = 1;
								}
								else {
										projectile.timeDirectionForSine = -1;
								}
								
								projectile.LocalTime = projectile.LocalTimeStart * projectile.timeDirectionForSine;
								
								if (projectile.isHoming) {
										FindTarget();
										projectile.ClosestTarget = ClosestTarget;
								}
						}
						
						// Front bullets follow the front missile pattern: barrel B at 45 minus the
						// focus with sine direction +1, and barrel C at 315 plus the focus with
						// -1, both starting at LocalTime 0.
						if (GunBulletFront >= 1 & bulletShootTimerFront > bulletShootWaitTimeFront & PlayerSetup.bulletFront != 0) {
								shotFired = true;
								bulletsFiredFront += 1;
								bulletShootTimerFront = 0;
								if ((GunBulletFront == 1 & bulletsFiredFront % 2  == 0) | GunBulletFront == 2) {
										bulletGoB = PathologicalGames.PoolManager.Pools["Bullet" + PlayerSetup.bulletFront].Spawn(bullets[PlayerSetup.bulletFront].transform, firePosition - myTransform.forward * 0.4f + myTransform.up * -0.3f, Quaternion.Euler (45, 90, 0));
										PlayerProjectile projectile = bulletGoB.GetComponent<PlayerProjectile>();
										AudioSource shotAudio = bulletGoB.GetComponent<AudioSource>();
										if (shotAudio != null) {
												shotAudio.enabled = false;
										}
										bulletShootWaitTimeFront = projectile.shootCooldown;
										
										projectile.myRigidbody.velocity = new Vector3(0,0,0);
										projectile.myRigidbody.angularVelocity = new Vector3(0,0,0);
										
										projectile.startingRotationX = 45 - projectile.spreadFocusFront;
										projectile.myRigidbody.rotation = Quaternion.Euler(projectile.startingRotationX, 90, 0);
								
										projectile.timeDirectionForSine = 1;
										projectile.LocalTime = 0;
									
										if ((projectile.isHoming)) {
												FindTarget();
												projectile.ClosestTarget = ClosestTarget;
										}
								}
								if ((GunBulletFront == 1 & bulletsFiredFront % 2 == 1) | GunBulletFront == 2) {
										bulletGoC = PathologicalGames.PoolManager.Pools["Bullet" + PlayerSetup.bulletFront].Spawn(bullets[PlayerSetup.bulletFront].transform, firePosition - myTransform.forward * 0.4f + myTransform.up * 0.3f, Quaternion.Euler (315, 90, 0));
										PlayerProjectile projectile = bulletGoC.GetComponent<PlayerProjectile>();
										AudioSource shotAudio = bulletGoC.GetComponent<AudioSource>();
										if (shotAudio != null) {
												shotAudio.enabled = false;
										}
										bulletShootWaitTimeFront = projectile.shootCooldown;
										
										projectile.myRigidbody.velocity = new Vector3(0,0,0);
										projectile.myRigidbody.angularVelocity = new Vector3(0,0,0);
										
										projectile.startingRotationX = 315 + projectile.spreadFocusFront;
										projectile.myRigidbody.rotation = Quaternion.Euler(315 + projectile.spreadFocusFront, 90, 0);
									
										projectile.timeDirectionForSine = -1;
										projectile.LocalTime = 0;
										
										if ((projectile.isHoming)) {
												FindTarget();
												projectile.ClosestTarget = ClosestTarget;
										}
								}
						}
					
						// Rear bullets start 0.95 behind the muzzle along the local forward axis
						// and fan around 180 degrees like the rear missiles.
						if (GunBulletBack >= 1 & bulletShootTimerBack > bulletShootWaitTimeBack & PlayerSetup.bulletBack != 0) {
								shotFired = true;
								bulletsFiredBack += 1;
								bulletShootTimerBack = 0;
								if ((GunBulletBack == 1 & bulletsFiredBack % 2 == 0) | GunBulletBack == 2) {
										bulletGoD = PathologicalGames.PoolManager.Pools["Bullet" + PlayerSetup.bulletBack].Spawn(bullets[PlayerSetup.bulletBack].transform, firePosition - myTransform.forward * 0.95f + myTransform.up * 0.3f, Quaternion.Euler (225, 90, 0));
										PlayerProjectile projectile = bulletGoD.GetComponent<PlayerProjectile>();
										AudioSource shotAudio = bulletGoD.GetComponent<AudioSource>();
										if (shotAudio != null) {
												shotAudio.enabled = false;
										}
										bulletShootWaitTimeBack = projectile.shootCooldown;
										
										projectile.myRigidbody.velocity = new Vector3(0,0,0);
										projectile.myRigidbody.angularVelocity = new Vector3(0,0,0);
										
										projectile.startingRotationX = 225 - projectile.spreadFocusBack;
										projectile.myRigidbody.rotation = Quaternion.Euler(225 - projectile.spreadFocusBack, 90, 0);
										
										projectile.timeDirectionForSine = 1;
										projectile.LocalTime = 0;
								
										projectile.rearShot = true;
								
										if ((projectile.isHoming)) {
												FindTarget();
												projectile.ClosestTarget = ClosestTarget;
										}
								}
								if ((GunBulletBack == 1 & bulletsFiredBack % 2 == 1) | GunBulletBack == 2) {
										bulletGoE = PathologicalGames.PoolManager.Pools["Bullet" + PlayerSetup.bulletBack].Spawn(bullets[PlayerSetup.bulletBack].transform, firePosition - myTransform.forward * 0.95f + myTransform.up * -0.3f, Quaternion.Euler(135, 90, 0));
										PlayerProjectile projectile = bulletGoE.GetComponent<PlayerProjectile>();
										AudioSource shotAudio = bulletGoE.GetComponent<AudioSource>();
										if (shotAudio != null) {
												shotAudio.enabled = false;
										}
										bulletShootWaitTimeBack = projectile.shootCooldown;
										
										projectile.myRigidbody.velocity = new Vector3(0,0,0);
										projectile.myRigidbody.angularVelocity = new Vector3(0,0,0);
										
										projectile.startingRotationX = 135 + projectile.spreadFocusBack;
										projectile.myRigidbody.rotation = Quaternion.Euler(135 + projectile.spreadFocusBack, 90, 0);
										
										projectile.timeDirectionForSine = -1;
										projectile.LocalTime = 0;
									
										projectile.rearShot = true;
									
										if ((projectile.isHoming)) {
												FindTarget();
												projectile.ClosestTarget = ClosestTarget;
										}
								}
						}
					
						// The cached target is cleared only when the shot count is even, so one
						// scan serves two firing frames that follow each other before a new scan
						// can run; a pause in firing clears it too.
						if (shotsFired % 2 == 0) {
								TargetFound = false;
						}
				} else {
						// Disabling shooting forces a fresh scan on the next homing shot.
						TargetFound = false;
				}
		}

		/// <summary>
		/// Returns nothing; it updates ClosestTarget and NextClosestTarget, which the caller reads
		/// straight after the call.
		/// </summary>
		void FindTarget() {
				if (TargetFound == false) {
						GameObject[] Targets = GameObject.FindGameObjectsWithTag("Target");
						float distanceToClosestTarget = Mathf.Infinity;
						
						foreach (GameObject Target in Targets) {
								// Squared distance keeps the same ordering as true distance
								// without taking a square root.
								float distanceToTarget = (myTransform.position - Target.transform.position).sqrMagnitude;
								
								if (distanceToTarget < distanceToClosestTarget) {
										distanceToClosestTarget = distanceToTarget;
										// Each new closest demotes the previous one, and at the
										// first hit that is the closest from an earlier scan; the
										// result need not be the second nearest, since distances
										// 5, 3, 4 in that order leave NextClosestTarget on the
										// target at 5.
										NextClosestTarget = ClosestTarget;
										ClosestTarget = Target.transform;
								}
						}
					
						// Infinity remains only when no object is tagged Target, so both fields
						// are cleared and homing shots get null.
						if (distanceToClosestTarget == Mathf.Infinity) {
								NextClosestTarget = null;
								ClosestTarget = null;
						}
						else if (NextClosestTarget == null) {
								// If no target was displaced, the fallback is the closest target
								// itself.
								NextClosestTarget = ClosestTarget;
						}
				}
				
				// Set even when nothing was found, so an empty scene is not scanned again until
				// Update clears the flag.
				TargetFound = true;
				
		}
	
}
