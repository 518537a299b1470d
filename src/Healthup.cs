/*
 * Spins a health pickup whose depth, particle rate and texture scroll speed grow with amount. Its
 * first trigger contact heals a touching Player by amount, records a stat, spawns a pooled "Red
 * Got" effect, adds points and deactivates itself.
 */
using UnityEngine;

public class Healthup : MonoBehaviour {
	
	public int amount;
	
	public GameObject gotitem;
	public AudioClip healthsound;
	
	private Transform myTransform;
	private Renderer myRenderer;
	private float offsetx;
	private float offsety;
	
	private int triggered;
	
	public int points = 5;
	
	void Start () {
		if (Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = (GameObject.FindGameObjectWithTag("Startup")).GetComponent<GameStartup>();
			gameStartup.CacheSpawnables(gotitem,1);
		}
		
		myTransform = transform;
		myRenderer = renderer;
		myTransform.localScale = new Vector3(1.6f, 1.6f, (float)(1.5 + amount * .01));
		// From 50 up the emission rate is amount*0.6, so 80 gives 48. Smaller amounts turn
		// emission off entirely.
		if(amount >= 50) {
			gameObject.particleSystem.emissionRate = amount*.6f;
		} else {
		     ParticleSystem emitter = (ParticleSystem)gameObject.GetComponent("ParticleSystem");
		     emitter.enableEmission = false;
		}
	}
	
	void Update () {
		myTransform.Rotate(Vector3.up, 300 * Time.smoothDeltaTime);
		
		offsetx += Time.deltaTime * ((float)amount+20)*.015f;
		offsety += Time.deltaTime * ((float)amount+20)*.03f*-1;
		
		// Needs at least three materials on the renderer. Because 20 is added, amount 0 still
		// scrolls at 0.3 in x and 0.6 in y per second.
		myRenderer.materials[2].SetTextureOffset("_MainTex", new Vector2(offsetx, offsety));
	}
	
	void OnTriggerEnter (Collider collision) {
		triggered += 1;
		if (triggered == 1)
		{
			StatKeeper.addItem("health","na");
			
			// Only a collider carrying Player gains hitpoints, while the stat, score and
			// deactivation happen for any contact.
			if (collision.GetComponent<Player>() != null) {
				collision.GetComponent<Player>().hitpoints += amount;
			}
			
			Vector3 location = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
			PathologicalGames.PoolManager.Pools["Red Got"].Spawn(
			                                        gotitem.transform,
			                                                 location,
			                                                 Quaternion.Euler(-90,0,0));
			GameStartup.AddScore(points);

			gameObject.SetActive(false);
		}
	}
}
