/*
 * At Start, destroys its game object when the flag for the current PlayerSetup.difficulty (0, 1 or
 * 2) is false; any other difficulty value keeps it.
 */
using UnityEngine;

public class DifficultyDisable : MonoBehaviour {
	
	public bool easy = true;
	public bool medium = true;
	public bool hard = true;
	
	void Start(){
		if (PlayerSetup.difficulty == 0){
			if(!easy){
				Destroy(gameObject);
			}
		}else if(PlayerSetup.difficulty == 1){
			if(!medium)
				Destroy(gameObject);
		}else if(PlayerSetup.difficulty == 2){
			if(!hard)
				Destroy(gameObject);
		}	
	}
}
