/*
 * When the pool spawns this object, it starts a timer; after waittime seconds it returns the
 * object to the pool named poolName.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class DespawnAfterWait : MonoBehaviour {
	
	public float waittime;
	public string poolName;
	
	void OnSpawned(){
		StartCoroutine("DespawnThis");
	}
	
	IEnumerator DespawnThis(){
		yield return new WaitForSeconds(waittime);
		PoolManager.Pools[poolName].Despawn(gameObject.transform);
	}
}
