/*
 * triggered is set while any collider stays inside this trigger and cleared when one exits.
 */
using UnityEngine;

public class Triggered : MonoBehaviour {

	public bool triggered;
	
	void OnTriggerStay(){
		triggered = true;
	}
	void OnTriggerExit(){
		triggered = false;
	}
}
