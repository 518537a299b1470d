/*
 * Spins a boost pickup whose depth, particle rate and texture scroll speed grow with amount. Its
 * first trigger contact adds amount to Player.boost, spawns a pooled "Green Got" effect, adds
 * points to the score and deactivates the pickup.
 */
using UnityEngine;

public class Boostup : MonoBehaviour {
	private Transform myTransform;
	public int amount;
	public GameObject gotitem;
	public AudioClip boostsound;
	private Renderer myRenderer;
	public int points = 5;
	private float offsetx;
	private float offsety;
	private int triggered = 0;
	
	void Start() {
		if (Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = (GameObject.FindGameObjectWithTag("Startup")).GetComponent<GameStartup>();
			gameStartup.CacheSpawnables(gotitem,1);
		}
		myRenderer = renderer;
		myTransform = transform;
		// Depth grows with amount: 50 gives 1.5 + 0.5 = 2.0.
		myTransform.localScale = new Vector3(1.6f, 1.6f, (float)(1.5 + amount * .01));
		// At 50 or more the emission rate is amount*0.6, so 50 gives 30 particles per second.
		// Below 50, emission is switched off.
		if(amount >= 50) {
			gameObject.particleSystem.emissionRate = amount*.6f;
		} else {
		     ParticleSystem emitter;
		     emitter = (ParticleSystem)gameObject.GetComponent("ParticleSystem");
		    emitter.enableEmission = false;
		}
	}

	void Update () {
		myTransform.Rotate(Vector3.up, 300 * Time.smoothDeltaTime);
		
		offsetx += Time.deltaTime * ((float)amount+20)*.015f;
		offsety += Time.deltaTime * ((float)amount+20)*.03f*-1;
		
		// Scrolls the third material's texture, so the renderer needs at least three materials.
		// Amount 30 moves it 0.75 units per second in x and 1.5 down in y.
		myRenderer.materials[2].SetTextureOffset("_MainTex", new Vector2(offsetx, offsety));
		
	}
	
	void OnTriggerEnter (Collider collision) {
		triggered += 1;
		// Only the first call acts, and later trigger calls just raise the counter.
		if (triggered == 1)
		{
			StatKeeper.addItem("boost","na");
			Player.boost += amount;
			
			Vector3 location = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
			PathologicalGames.PoolManager.Pools["Green Got"].Spawn(gotitem.transform,
			                                                location,
			                                                Quaternion.Euler(-90,0,0));
			GameStartup.AddScore(points);
			
			gameObject.SetActive(false);
		
			
		}
	}
}
