/*
 * Turns on this object's renderer once, when the component starts.
 */
using UnityEngine;

public class EnableOnStart : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Enable the rendering of an object
        renderer.enabled = true;

	}
}
