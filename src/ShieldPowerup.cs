/*
 * Handles a shield pickup. Its first trigger contact records the multiplier as a stat, plays a
 * sound, spawns a pooled effect named by gotName, adds score and activates the shield on an
 * enabled Player.
 */
using UnityEngine;

public class ShieldPowerup : MonoBehaviour
{
	public float shieldMultiplier = 0.8f;
	public GameObject gotitem;
	public AudioClip shieldSound;
	
	private int triggered;
	
	public string gotName = "Blue Got";
	
	void Start () {
		if (Time.timeSinceLevelLoad < 0.1f)
		{
			GameStartup gameStartup = (GameObject.FindGameObjectWithTag("Startup")).GetComponent<GameStartup>();
			gameStartup.CacheSpawnables(gotitem,3);
		}
	}

	
	void OnTriggerEnter (Collider collision) {
		triggered += 1;
		if (triggered == 1)
		{
			StatKeeper.addItem("shield",shieldMultiplier.ToString());
			AudioSource.PlayClipAtPoint(shieldSound, transform.position);
			
			PathologicalGames.PoolManager.Pools[gotName].Spawn(
			                                        gotitem.transform,
			                                        transform.position,
			                                                 Quaternion.Euler(-90,0,0));
			
			// Lower multipliers score more: 0.8 gives (1 - 0.8) * 75 = 15 points, and 0.6 gives
			// 30.
			GameStartup.AddScore(Mathf.RoundToInt((1.0f - shieldMultiplier)*75));
			
			// A missing or disabled Player still triggers the score and deactivates the pickup.
			if (collision.GetComponent<Player>() != null && collision.GetComponent<Player>().enabled == true) {
				collision.GetComponent<Player>().ShieldActivate(shieldMultiplier);
			}
			
			gameObject.SetActive(false);	
		}
	}
}
