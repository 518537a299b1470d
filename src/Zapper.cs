/*
 * Runs a beam turret that raycasts forward each frame and draws a flickering LineRenderer bolt to
 * the hit point. The beam fires only while its linked Switch is on, its linked Zapper still has
 * hitpoints and its own glow ball is active. Damage passes through a handshake: Update sets
 * doDamage on a hit, FixedUpdate then loads damageGo, and the next hitting Update sends three
 * times that value and zeroes it. So a target takes at most damage × 3 per fixed step, and the
 * first frame of contact sends nothing.
 */
using UnityEngine;
using PathologicalGames;

public class Zapper : MonoBehaviour {
	public int points = 10;
	
	public float damage = 4f;
	public GameObject explosion;
	public GameObject boltExplode;
	public GameObject ZapperDependancy;
	public GameObject SwitchDependancy;
	public GameObject ZapHalo;
	public GameObject targetDamage;
	public float hitpoints = 10f;
	private Transform myTransform;
	private Renderer myRenderer;
	private float offsetx;
	private LineRenderer bolt;
	private float flipTime;
	private float timeToFlip;
	private float WidthMultiplier;
	private Transform BallAnim;
	private Transform GlowBall;

	private bool flip = true;

	/// <summary>
	/// Starting far above 0.05 lets the first hit spawn an effect immediately.
	/// </summary>
	private float boltExplodeGo = 999f;

	private Switch SwitchState;
	private Zapper ZapperDependancyState;
	private bool zapping = true;
	
	public int layerMask;
	
	private bool doDamage;
	private float damageGo;

	// Use this for initialization
	void Start ()
	{
		// Sets bits 8 and 21, then inverts the mask, so the ray hits every layer except those two.
		layerMask = 1 << 8 | 1 << 21;
		layerMask = ~layerMask;
		
		// Cache on startup
		if(Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			gameStartup.CacheSpawnables(explosion, 5);
			gameStartup.CacheSpawnables(boltExplode, 30);
			gameStartup.CacheSpawnables(targetDamage, 7);
		}
		

		SwitchState = SwitchDependancy.GetComponent<Switch>();
		ZapperDependancyState = ZapperDependancy.GetComponent<Zapper>();
		BallAnim = transform.GetChild (0);
		GlowBall = BallAnim.GetChild (0);
		timeToFlip = Random.Range(0f,0.1f);
		
		bolt = GetComponent<LineRenderer>();
		myRenderer = renderer; // cache
		myTransform = transform; // cache
		
		bolt.useWorldSpace = true; // line renderer is in world space 
	}
	
	void FixedUpdate()
	{
		if (doDamage)
		{
			damageGo = damage;
		}
		else
		{
			damageGo = 0;
		}
	}

	// Update is called once per frame
	void Update ()
	{	
		DeathCheck ();
		flipTime += Time.deltaTime;
		
		if (flipTime >= timeToFlip)
		{
			timeToFlip = Random.Range(0f,0.1f);
			flipTime = 0f;
			
			
			if (flip)
			{
				flip = false;

				// Widths alternate between positive and negative random ranges every 0 to 0.1 s to
				// make the bolt flicker. WidthMultiplier scales them, so at 0 the bolt has no
				// width.
				bolt.SetWidth(Random.Range(1.7f * WidthMultiplier,2.5f * WidthMultiplier),Random.Range(1.1f * WidthMultiplier,2.5f * WidthMultiplier));

			}
			else
			{
				flip = true;
				bolt.SetWidth(Random.Range(-1.1f * WidthMultiplier,-2.5f * WidthMultiplier),Random.Range(-1.7f * WidthMultiplier,-2.5f * WidthMultiplier));
			}
		}
		
		offsetx -= Time.deltaTime * 3f;
		Vector2 offsetV = new Vector2(offsetx,0);
		// Material 0 scrolls at 3 units a second and material 1 scrolls the opposite way at 1.5,
		// so the two layers slide against each other.
		myRenderer.materials[0].SetTextureOffset("_MainTex",offsetV);
		myRenderer.materials[1].SetTextureOffset("_MainTex",-offsetV*0.5f);
		
		doDamage = false;
		
		RaycastHit hit; // moved this out of Physics.raycast so I can reference the hit.point variable later in this script
		if (Physics.Raycast(myTransform.position, myTransform.forward, out hit, Mathf.Infinity, layerMask) &&
		     SwitchState.isOn == true && ZapperDependancyState.hitpoints > 0 && GlowBall.gameObject.activeSelf)
		{
			if (hit.collider.gameObject.tag != "Enemy Neutral") // something that is just blocking the raycast is not an enemy, so no reason to spawn stuff
			{
				boltExplodeGo += Time.deltaTime;
				if (boltExplodeGo > 0.05f)
				{
					boltExplodeGo = 0;
					PoolManager.Pools["Bolt Explode"].Spawn(boltExplode.transform, hit.point, Quaternion.identity);
				}
				
				if (!hit.transform.CompareTag("No Impact Damage"))
				{
					doDamage = true;
					// damageGo is 4 after a fixed step that followed a hit, so this sends 12.
					// Later frames before the next fixed step send 0 because damageGo is zeroed
					// here.
					hit.collider.gameObject.SendMessage ("TakeDamage", damageGo * 3 ,  SendMessageOptions.DontRequireReceiver );
					damageGo = 0;
				}
			}

			zapping = true;
			ZapHalo.SetActive(true);
			bolt.enabled = true;
		    BallAnim.animation.Play ();
			bolt.SetPosition(0,myTransform.position + myTransform.forward * 0.1f);
			// The end is drawn 0.4 units past the hit point so the bolt reaches into the target.
			bolt.SetPosition(1,hit.point + myTransform.forward * 0.4f);
			
		}
		else
		{
			ZapHalo.SetActive(false);
			BallAnim.animation.Stop();
			zapping = false;
		}

		if (zapping)
		{
			if (WidthMultiplier < 1f)
			{
				// Grows at 7 per second, so the bolt reaches full width in about 0.14 s and
				// shrinks back just as fast. It is disabled only when the multiplier drops below
				// zero.
				WidthMultiplier += Time.deltaTime * 7;
				if (WidthMultiplier > 1f)
				{
					WidthMultiplier = 1f;
				}
			}
		}
		else
		{
			if (WidthMultiplier > 0)
			{
				WidthMultiplier -= Time.deltaTime * 7;
				if (WidthMultiplier < 0)
				{
					bolt.enabled = false;
					WidthMultiplier = 0;
				}
			}
		}
	}
	
	public void DeathCheck ()
	{
		// Deactivating the glow ball stops the beam through the raycast condition and keeps this
		// block from running again.
		if (hitpoints <= 0 && GlowBall.gameObject.activeSelf)
		{
			Vector3 myposition = new Vector3 (myTransform.position.x, myTransform.position.y, myTransform.position.z);
			PoolManager.Pools["Blue Explosion"].Spawn (explosion.transform, myposition, Quaternion.identity);
			GlowBall.gameObject.SetActive (false);
			GameStartup.AddScore(points);
			// Vertical Incorporated ACHEIVEMENT - so only count vertical zappers
			if (points > 18)
			{
				StatKeeper.sth++;	
			}
		}
	}
	
	// Damage on impact with it and player
	void OnCollisionStay (Collision collision)
	{
		if (collision.gameObject.layer == LayerMask.NameToLayer ("Player") && GlowBall.gameObject.activeSelf)
		{
		    // Grows with the square of impact speed. At a speed of 10 and a 0.02 s physics step
		    // (deltaTime inside a collision callback): 100 × 0.1 = 10, × 1.2 = 12, plus 20 gives
		    // 32 per step.
		    float collisionDamage = collision.relativeVelocity.magnitude * collision.relativeVelocity.magnitude*0.1f;
        	collisionDamage *= Time.deltaTime * 60f;
			collisionDamage += 20f ;
			collision.gameObject.SendMessage ("TakeDamage", collisionDamage);
		}
	}

	public virtual void TakeDamage (float damage)	// comes from projectile
	{
		// The hit effect spawns only for damage of at least 1 while alive, so the zeroed beam
		// sends between fixed steps spawn nothing.
		if (damage >= 1 && hitpoints > 0)
		{
			PoolManager.Pools["Target Damage"].Spawn(targetDamage.transform, myTransform.position, Quaternion.identity);
		}

		hitpoints -= damage;
	}
}
