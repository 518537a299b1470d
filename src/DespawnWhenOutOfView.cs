/*
 * Each frame, returns this object to poolName once it is more than 18 units ahead of
 * MainPosition's x (when DestroyInFront is set) or more than 18 units behind it (when
 * DestroyBehind is set).
 */
using UnityEngine;
using PathologicalGames;

public class DespawnWhenOutOfView : MonoBehaviour {

	public Transform myTransform;
	
	public bool DestroyInFront = false;
	public bool DestroyBehind = true;
	public string poolName;
	
	void Start(){
		myTransform = transform;
	}

	void Update(){
		// The distance is measured along x only, so height and depth never affect despawning.
		if((myTransform.position.x - MainPosition.myTransform.position.x) > 18 && DestroyInFront){
			PoolManager.Pools[poolName].Despawn(gameObject.transform);
		}
		
		if((myTransform.position.x - MainPosition.myTransform.position.x) < -18 && DestroyBehind){
			PoolManager.Pools[poolName].Despawn(gameObject.transform);
		}
	}
}
