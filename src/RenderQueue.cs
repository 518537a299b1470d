/*
 * Writes renderOrder into the shared material's render queue at start, so every object using that
 * material changes.
 */
using UnityEngine;

public class RenderQueue : MonoBehaviour {

    // Integer to set render order
    public int renderOrder = 0;

	// Use this for initialization
	void Start () {

        // Set the object's render queue, which allows the object to render on the order desired
        renderer.sharedMaterial.renderQueue = renderOrder;

	}
}
