/*
 * Spins its transform in world space at xRotate, yRotate and zRotate degrees per second, scaling
 * each frame's step by Time.deltaTime.
 */
using UnityEngine;

public class RotateByTransform : MonoBehaviour {
	
	public float xRotate;
	public float yRotate;
	public float zRotate;
	
	private Transform myTransform;
	
	void Start () {
		myTransform = transform;
	}
	
	void Update () {
		myTransform.Rotate(Time.deltaTime*xRotate, Time.deltaTime*yRotate, Time.deltaTime*zRotate, Space.World);
	}
}
