/*
 * Returns every active pooled instance under this object's children to its pool; each direct child
 * is expected to carry a SpawnPool.
 */
using UnityEngine;
using PathologicalGames;

public class DespawnAll : MonoBehaviour {
	
	Transform myTransform;
	
	void Start(){
		myTransform = transform;
	}
	
	public void DespawnAllItems(){
		// Relies on Start having cached myTransform; each child's own SpawnPool name selects the
		// pool used to despawn its instances.
		for(int count = myTransform.childCount, i = 0; i < count; i++){
			foreach(Transform child in myTransform.GetChild(i)){
				if(child.gameObject.activeSelf){
					PoolManager.Pools[myTransform.GetChild(i).GetComponent<SpawnPool>().poolName].Despawn(child);
				}
			}
		}
	}
}
