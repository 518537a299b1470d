/*
 * The on/off state of a zapper's switch. Each Zapper reads isOn from the Switch on its
 * SwitchDependancy object every frame and fires its beam only while it is true.
 */
using UnityEngine;

public class Switch : MonoBehaviour {
	
	/// <summary>
	/// Starts on, so a zapper whose switch is left alone fires; nothing in the scripts turns it off.
	/// </summary>
	public bool isOn = true;
}
