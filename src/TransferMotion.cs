/*
 * TakeDamage pushes every listed object with the force (lx, ly, lz) in that object's local axes.
 */
using UnityEngine;

public class TransferMotion : MonoBehaviour {

	public GameObject[] transferThis;
	public float lx;
	public float ly;
	public float lz;
	
	public virtual void TakeDamage(){
		for(var i = 0; i < transferThis.Length; i++){
			transferThis[i].rigidbody.AddRelativeForce(lx,ly,lz);
			
		}
	}
}
