/*
 * On any trigger entry, makes the player invulnerable and plays the shared screen fade in reverse
 * after delayFadeStart. A coroutine then mutes audio and loads myLevel half a second after the
 * fade's delay.
 */
using UnityEngine;
using System.Collections;

public class FadeAndLoadOnTrigger : MonoBehaviour {
	
	public float delayFadeStart;
	public string myLevel;
	
	GameObject playerShip;
	
	void Start(){
		playerShip = GameObject.FindGameObjectWithTag("Player");
	}
	
	IEnumerator loadLevel(){
		// The extra 0.5 seconds gives the fade time to run before the scene changes.
		yield return new WaitForSeconds(delayFadeStart+0.5f);
		AudioListener.volume = 0;
		Application.LoadLevel(myLevel);
	}
	
	void OnTriggerEnter(){
		playerShip.GetComponent<Player>().vunerable = false;
		
		UIController.ScreenFade.enabled = true;
		UIController.ScreenFade.delay = delayFadeStart;
		UIController.ScreenFade.PlayReverse();
		
		StartCoroutine(loadLevel());
	}
}
