/*
 * Forwards damage taken by a child collider of a Brute to the parent's hitpoints and shows a hit
 * marker for damage of at least 1; the parent Brute's Update then handles death.
 */
using UnityEngine;
using PathologicalGames;

public class BruteColliders : MonoBehaviour {

	Brute BruteParent;
	private Transform myTransform;
	public GameObject targetDamage;
	
	void Start () {
		if(Time.timeSinceLevelLoad < 0.1f){
			GameStartup myGameStartup = GameObject.FindGameObjectWithTag("Startup").GetComponent<GameStartup>();
			myGameStartup.CacheSpawnables(targetDamage, 15);
		}
		
		myTransform = transform;
		// Requires the direct parent to carry a Brute component.
		BruteParent = this.transform.parent.GetComponent<Brute>();
	}
	
	public virtual void TakeDamage(float damage){
		if(damage >= 1){
			PoolManager.Pools["Target Damage"].Spawn(targetDamage.transform, myTransform.position, Quaternion.identity);
		}
		BruteParent.hitpoints = BruteParent.hitpoints - damage;
	}
}
