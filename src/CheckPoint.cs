/*
 * Each frame, until its slot in the parent's shared list is nonzero, this stamps that slot with
 * the level time once the player's x passes its own.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {
	
	/// <summary>
	/// Index of this checkpoint's slot in the parent's checkPointFlags list.
	/// </summary>
	public int id;
	private Transform myTransform;
	public Player player;
	
	

	
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Zero marks the slot as not yet passed, so it is written only once.
		if(myTransform.parent.GetComponent<CheckPointParent>().checkPointFlags[id] == 0)
		{
			if(player.transform.position.x > myTransform.position.x)
			{
				myTransform.parent.GetComponent<CheckPointParent>().checkPointFlags[id] = Time.timeSinceLevelLoad;
			}
		}
		
	}
	
	
}
