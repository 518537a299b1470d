/*
 * Spins a coin whose first trigger contact plays a sound, adds amount to PlayerOneMoney, spawns a
 * pooled "Yellow Got" effect, adds score and deactivates the coin.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	private Transform myTransform;
	public int amount;
	public GameObject gotitem;
	public AudioClip coinsound;
	private int points;
	
	private bool gavescore = false;
	private int triggered = 0;
	
	void Start() {
		// Score is a tenth of the amount, rounded up: 25 gives 3, 10 gives 1 and 0 gives 0.
		points = Mathf.RoundToInt(Mathf.Ceil(amount*.1f));
		
		if (Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = (GameObject.FindGameObjectWithTag("Startup")).GetComponent<GameStartup>();
			gameStartup.CacheSpawnables(gotitem,10);
		}
	
		myTransform = transform;
	}
	
	void Update () {
		myTransform.Rotate(Vector3.up, 300 * Time.smoothDeltaTime);
	}
	
	void OnTriggerEnter (Collider collision) {
		triggered += 1;
		// Only the first call acts, and any later trigger calls just raise the counter. This keeps
		// a second contact from paying again before the coin is deactivated.
		if (triggered == 1)
		{
			AudioSource.PlayClipAtPoint(coinsound, transform.position);
			GameStartup.PlayerOneMoney += amount;
			
			Vector3 location = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z);
			PathologicalGames.PoolManager.Pools["Yellow Got"].Spawn(
			                                        gotitem.transform,
			                                                 location,
			                                                 Quaternion.Euler(-90,0,0));
			
			if (gavescore == false)
			{
				gavescore = true;
				GameStartup.AddScore(points);
			}
			
			gameObject.SetActive(false);
		}
	}
}
