using UnityEngine;
using System.Collections; // disable a gameobject's meshrenderer depending on what version of shader is supported by the OS/GPU

public class DisableWhenSpecificGraphicsDriver : MonoBehaviour {

	
	public bool directX;		// reverse the check, if we are directX enabled, disable meshrenderer (for use with replacing directX materials with openGL alternatives, not vice versa)
	public bool openGl = true;	// enabled by default
	
	void Start () {
	
		if(directX && SystemInfo.graphicsDeviceVersion.StartsWith("Direct")) {
			
			
			(gameObject.GetComponent(typeof(MeshRenderer)) as MeshRenderer).enabled = false;
			gameObject.SetActive(false);
		}
		if(openGl && SystemInfo.graphicsDeviceVersion.StartsWith("OpenGL")) {
			
			
			(gameObject.GetComponent(typeof(MeshRenderer)) as MeshRenderer).enabled = false;
			gameObject.SetActive(false);
		}
	}
}
