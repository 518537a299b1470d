/*
 * Scrolls one material's main texture, and also its bump map if bump is set, by the elapsed game
 * time times a speed for each axis.
 */
using UnityEngine;

public class TextureOffsetAnimation : MonoBehaviour {

	public float scrollSpeedx;
	public float scrollSpeedy;
	private Material myMaterial;
	public int materialNumber;
	
	public bool bump;

	void Start () {
		// materialNumber must be a valid index into the renderer's materials.
		myMaterial = renderer.materials[materialNumber];
	}

	void Update () {
		float offset = Time.time * scrollSpeedx;
		float offsety = Time.time * scrollSpeedy;
		myMaterial.SetTextureOffset ("_MainTex", new Vector2(offset, offsety));
		if(bump == true){
			myMaterial.SetTextureOffset ("_BumpMap", new Vector2(offset, offsety));
		}
	}
}
