/*
 * Destroys its game object waittime seconds after Start; the first call of the repeating invoke
 * removes it.
 */
using UnityEngine;

public class DestroyAfterWait : MonoBehaviour {
	
	public float waittime;
	
	void Start(){
		
		InvokeRepeating("DestroyThis",waittime,1);
	}
	
	void DestroyThis(){
		Destroy(gameObject);
	}
}
