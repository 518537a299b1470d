/*
 * Drives the scrolling anchor rightward, pushing its rigidbody each physics step with a force
 * equal to speed. Speed and the transform are static so other scripts can read them. Speed eases
 * toward defaultSpeed normally, defaultSpeed+2.5 while Boost is held and player.canBoost, or
 * boostTargetSpeed when boosting is set. On death speed falls 0.1 per step, and Update clamps it
 * at zero.
 */
using UnityEngine;

public class MainPosition : MonoBehaviour
{
	
	public static bool boosting;
	public static float speed = 1.2f;
	public static float acceleration = .03f;
	public float boostTime;
	public static float boostMultiplier;
	
	public static Transform myTransform;
	public static Rigidbody myRigidbody;
	
	public static bool paused;
	
	public bool PlayerDead;
	
	private Player player;
	private float boostTargetSpeed;
	private ParticleSystem[] ParticleSystems;
	
	public float defaultSpeed = 1.2f;
	private float originalSpeed;
	
	public float startingXpos;
	private bool ResetPsys = true;
	
	private Transform playerTransform;
	private float speedAdjustment = 1f;
	
	void Start ()
	{
		
		
		if(PlayerSetup.difficulty != 2)
		{
			// Every difficulty except 2 runs 10% slower.
			defaultSpeed = defaultSpeed * .9f;
		}
		
		originalSpeed = defaultSpeed;
		ParticleSystems = GetComponentsInChildren<ParticleSystem>();
		myTransform = transform;
		myRigidbody = rigidbody;
		
		// Initialize uses the cached particle systems, transform and rigidbody, so it must come
		// after they are assigned.
		Initialize();
		
		GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
		player = playerObject.GetComponent<Player>();
		playerTransform = playerObject.transform;
	}
	
	public void Initialize()
	{
		// Restores the start-time speed, so a reset undoes later changes to defaultSpeed.
		defaultSpeed = originalSpeed;
		
		foreach (ParticleSystem ps in ParticleSystems)
		{
			if (ps != null)
			{
				ps.Clear();
			}
		}
		ResetPsys = true;
		
		paused = false;
		
		PlayerDead = false;
		
		speed = defaultSpeed;
		
		myTransform.position = new Vector3(startingXpos, 0, -22);
		myRigidbody.velocity = new Vector3(0.0f, 0, 0.0f);
	}
	
	void FixedUpdate ()
	{		
		myRigidbody.AddForce(Vector3.right * speed);
		
		if (PlayerDead)
		{
			speed = speed - .1f;
		}
		
		else if (myTransform.position.x >= 1.5f)
		{
			if (boosting)
			{
				// Closes 3.6% of the gap each step (0.03 × 1.2): from 1.2 toward 9.2 speed gains
				// 0.288.
				speed = speed + ((boostTargetSpeed * speedAdjustment) - speed) * acceleration * 1.2f;
			}
			else
			{
				
				if (player != null)
				{
					if (Input.GetButton("Boost") && player.canBoost)
					{
						speed = speed + (((defaultSpeed + 2.5f) * speedAdjustment) - speed) * acceleration * 1.2f;
					}
					else
					{
						if (startingXpos == 0)
						{
							if (!Input.GetButton("Boost") || !player.canBoost)
							{
								speed = speed + (defaultSpeed - speed) * acceleration * 1.2f;
							}
							else
							{
								speed = speed + (defaultSpeed - speed) * .0176f;
							}
						}
					}
				}
			}
		}
	}
	void Update ()
	{
		if (speed > 10)
		{
			StatKeeper.spth = 1;
		}
		
		if(PlayerSetup.difficulty != 2)
		{
			// The boost targets are scaled down by 0.02 per unit the player is ahead of or behind
			// the anchor: 5 ahead gives 1.1, folded to 0.9, the same as 5 behind.
			speedAdjustment = ((playerTransform.position.x - myTransform.position.x) * .02f) + 1;
			if( speedAdjustment > 1)
			{
				speedAdjustment = 1 - (speedAdjustment - 1);
			}
		}
		
		// Left of x 1.5 speed is held at default, because FixedUpdate's easing only runs past that
		// point.
		if (myTransform.position.x < 1.5f)
		{
			speed = defaultSpeed;
		}
		
		// After a reset, once x passes 0, the effects are fast-forwarded 20 seconds so they appear
		// already running.
		if (ResetPsys && myTransform.position.x > 0)
		{
			foreach (ParticleSystem ps in ParticleSystems)
			{
				if (ps != null)
				{
					ps.Simulate(20);
					ps.Play();
				}
			}
			ResetPsys = false;
		}
		
		if (PlayerDead)
		{
			if (speed < 0f)
			{	
				speed = 0f;
			}
		}
		else
		{
			if (boosting)
			{
				if (Input.GetButton("Boost"))
				{
					boostTargetSpeed = defaultSpeed + 8f;
				}
				else
				{
					boostTargetSpeed = defaultSpeed;
				}
			}
		}
		
		// Hands the current speed to the camera each frame.
		CameraHolder.newSpeed = speed;
	}
}
