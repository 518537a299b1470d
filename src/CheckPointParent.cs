using UnityEngine;

public class CheckPointParent : MonoBehaviour {
	public float[] checkPointFlags;
	
	// Use this for initialization
	void Start () {
		var checkPoints = FindObjectsOfType(typeof(CheckPoint)) as CheckPoint[];
		checkPointFlags = new float[checkPoints.Length]; //checkpoints are false by default
	}
}
