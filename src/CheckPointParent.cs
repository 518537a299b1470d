using UnityEngine;

public class CheckPointParent : MonoBehaviour {
	public float[] checkPointFlags;
	
	// Use this for initialization
	void Start () {
		var cplist = FindObjectsOfType(typeof(CheckPoint)) as CheckPoint[];
		checkPointFlags = new float[cplist.Length]; //checkpoints are false by default
	}
}
