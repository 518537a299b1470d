using UnityEngine;

// During runtime, assigns a preset material to all children of the root gameobject
// perfect for grouping together a number of meshes for performance, while allowing that group to share uniforms (such as panopticam levels).
public class AssignMaterialToChildren : MonoBehaviour {

	public Material[] Materials;
	
	void Start () {
		
		
		foreach(Transform child in transform) // will not assign to any object marked as static (will cause an error if done)
		{
			if(child.gameObject.isStatic == false) {
				{
					if(child.renderer != null)
					{
						Materials[0] = child.renderer.materials[0];
						
						child.renderer.materials = Materials;
					}
				}
			}
		}
	}
}
