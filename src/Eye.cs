/*
 * Drives an eye enemy that turns to face the player. As its hitpoints fall below 90%, 70% and 40%
 * and then below zero, it spawns an Assistants object and switches on its balls, each stage adding
 * a spin, particles, a higher-pitched sound and score. Update sets targetRotation and the escape
 * flag, and FixedUpdate reads them to apply torque and a force along y of esacpeVelocity (downward
 * by default). Update deactivates the eye once it has left the vertical band.
 */
using UnityEngine;
using PathologicalGames;

public class Eye : MonoBehaviour 
{

	private Transform player;
	private Quaternion targetRotation;
	private Transform myTransform;
	private Rigidbody myRigidbody;
	public float hitpoints;
	private bool escape;
	private float maxhitpoints;
	public GameObject targetDamage;
	public GameObject assistants;
	private bool ball1on;
	private bool ball2on;
	private bool ball3on;
	private bool ball4on;
	/// <summary>
	/// Set only by the first stage; the later stages read its Assistants component.
	/// </summary>
	private Transform assistantsSpawn;
	private ParticleSystem myPsys;
	private AudioSource myAudio;
	public float esacpeVelocity = -500;
	
	// Use this for initialization
	void Start () 
	{
		
		myPsys = particleSystem;
		myAudio = audio;
		
		if (Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			
			gameStartup.CacheSpawnables(targetDamage, 5);
			gameStartup.CacheSpawnables(assistants, 1);
		}
		
		// Stage thresholds are fractions of the hitpoints set before Start; with 100 they are 90,
		// 70, 40 and below 0.
		maxhitpoints = hitpoints;
		
		if(GameObject.Find("!PlayerShip")!= null)
		{
			player = GameObject.Find("!PlayerShip").transform;
		}
		
		myTransform = transform;
		myRigidbody = rigidbody;
		
	}
	
	void FixedUpdate()
	{	
		if(escape)
		{
			myRigidbody.AddForce(0, esacpeVelocity, 0f);
		}
		
		if(player != null)
		{	
			
			// Each axis error is wrapped into -180 to 180 so the eye turns the short way; the gain
			// is 0.02 times 60, i.e. 1.2 per degree, all as local torque.
			if(targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z > 180)
			{
				myRigidbody.AddRelativeTorque(0, 0, (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z - 360) * 0.02f * 60, 
				                               			ForceMode.VelocityChange);
			}
			else if(targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z < -180)
			{
				myRigidbody.AddRelativeTorque(0, 0, (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z + 360) * 0.02f * 60, 
				                               			ForceMode.VelocityChange);
			}
			else
			{
				myRigidbody.AddRelativeTorque(0, 0, (targetRotation.eulerAngles.z - myTransform.rotation.eulerAngles.z) * 0.02f * 60, 
				                               			ForceMode.VelocityChange);
			}
		
			if(targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x > 180)
			{
				myRigidbody.AddRelativeTorque((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x - 360) * 0.02f * 60, 
				                               			0, 0, ForceMode.VelocityChange);
			}
			else if(targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x < -180)
			{
				myRigidbody.AddRelativeTorque((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x + 360) * 0.02f * 60, 
				                               			0, 0, ForceMode.VelocityChange);			
			}
			else
			{
				myRigidbody.AddRelativeTorque((targetRotation.eulerAngles.x - myTransform.rotation.eulerAngles.x) * 0.02f * 60, 
				                              				0, 0, ForceMode.VelocityChange);
			}
		
			if(targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y > 180)
			{
				myRigidbody.AddRelativeTorque(0, (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y - 360) * 0.02f * 60, 
				                              				0, ForceMode.VelocityChange);
			}
			else if(targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y < -180)
			{
				myRigidbody.AddRelativeTorque(0, (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y + 360) * 0.02f * 60, 
				                              				0, ForceMode.VelocityChange);
			}
			else
			{
				myRigidbody.AddRelativeTorque(0, (targetRotation.eulerAngles.y - myTransform.rotation.eulerAngles.y) * 0.02f * 60, 
				                              				0, ForceMode.VelocityChange);
			}
		}
	}
	
	void Update () 
	{
		// | binds tighter than &&, so leaving past either edge (below -16 or above 16) waits for
		// the sound to end.
		if(myTransform.position.y < -16 | myTransform.position.y > 16 && !myAudio.isPlaying)
		{
			gameObject.SetActive(false);
		}
		
		// Without a player only death starts the escape. The 0.1 s after FinishLine.LevelTime holds off
		// escaping right after the level time is set.
		if(((player != null && myTransform.position.x - 6 < player.position.x) | hitpoints < 0) & 
		   Time.timeSinceLevelLoad - FinishLine.LevelTime > 0.1f)
		{
			// escape is never cleared, so once started the push continues until the eye is
			// deactivated.
			escape = true;
		}
		
		if(player != null)
		{
			// Rotation that carries the direction to the player onto Vector3.back.
			targetRotation = Quaternion.FromToRotation((player.position - myTransform.position).normalized, Vector3.back);
		}
		
		// Stages are checked in the order 1, 4, 3, 2, and the first stage sets assistantsSpawn,
		// which the others use. One large hit can cross several thresholds and fire them all in
		// the same frame. The comparisons are strict, so exactly 90% does not trigger.
		if(hitpoints < (maxhitpoints * 0.9f) & !ball1on)
		{	
			myRigidbody.AddTorque(2000, 0, 0);
			myPsys.Play();
			myAudio.pitch = 1f;
			myAudio.Play();
			ball1on = true;
			assistantsSpawn = PoolManager.Pools["Assistants"].Spawn (assistants.transform, 
								new Vector3(myTransform.position.x - 3, myTransform.position.y, 
								myTransform.position.z), Quaternion.identity);
			
			// The orb popup is requested only while the PlayerSetup flag is unset.
			if(!PlayerSetup.popedUpOrb)
			{
				PlayerSetup.popedUpOrb = true;
				UIController.popUpOrb = true;
			}
			
			GameStartup.AddScore (5);
			
		}
		
		// Needs hitpoints strictly below zero; exactly 0 starts neither this stage nor the escape.
		if(hitpoints < 0 & !ball4on)
		{	
			myRigidbody.AddTorque(2000, 0, 0);
			myPsys.Play();
			myAudio.pitch = 3f;
			myAudio.Play();
			ball4on = true;
			assistantsSpawn.GetComponent<Assistants>().ball4.SetActive(true);
			
			GameStartup.AddScore (20);
		}
		
		if(hitpoints < (maxhitpoints * 0.4f) & !ball3on)
		{	
			myRigidbody.AddTorque(2000, 0, 0);
			myAudio.pitch = 2.3f;
			myPsys.Play();
			myAudio.Play();
			ball3on = true;
			assistantsSpawn.GetComponent<Assistants>().ball3.SetActive(true);
			
			GameStartup.AddScore (15);
		}
		
		if(hitpoints < (maxhitpoints * 0.7f) & !ball2on)
		{	
			myRigidbody.AddTorque(2000, 0, 0);
			myPsys.Play();
			myAudio.pitch = 1.6f;
			myAudio.Play();
			ball2on = true;
			assistantsSpawn.GetComponent<Assistants>().ball2.SetActive(true);
			
			GameStartup.AddScore (10);
		}
	}
	
	public  virtual void TakeDamage(float damage)
	{
		// Subtracted before the check, so only hits that leave the eye alive spawn the damage
		// effect.
		hitpoints -= damage;	
		
		if(damage >= 1.0f & hitpoints > 0)
		{
			PoolManager.Pools["Target Damage"].Spawn (targetDamage.transform, 
			                                   myTransform.position, Quaternion.identity);
		}
	}
}
