/*
 * Writes text to the shared UI window once the main position passes this object on x. It clears
 * the text when the object's audio stops, or after waitTime if there is no audio. With
 * multipleMessages set, falling back below x = 1 rearms the popup with the next entry of
 * multiMessage.
 */
using UnityEngine;
using System.Collections;

public class TextPopup : MonoBehaviour {

	public string text;
	public float waitTime;
	private Transform myTransform;
	private bool displayed = false;
	public bool multipleMessages = false;
	public string[] multiMessage;
	private int messageIndex;
	private bool nextMessage;
	public bool checkHasSeen;
	public bool destroyAfterOnce;
	
	void Start () {
		if(checkHasSeen & PlayerSetup.HasSeenSpeedScoringPopup == true){
			Destroy(gameObject);	
		}
		// This is set on every Start, whether or not checkHasSeen is set.
		PlayerSetup.HasSeenSpeedScoringPopup = true;
		myTransform = transform;
	}
	void Update () {
		if(MainPosition.myTransform.position.x > myTransform.position.x & displayed == false){
			nextMessage = true;
			displayed = true;
			UIController.windowText = text;
			if(gameObject.audio != null){
				gameObject.audio.Play();
				// Starts polling every 0.1 s after 0.5 s, until the clip stops.
				InvokeRepeating("WaitForAudio", 0.5f, 0.1f);
			}else{
				StartCoroutine(WaitForText());
			}
		}else if(MainPosition.myTransform.position.x < 1f & displayed == true & multipleMessages == true & nextMessage == true){
			nextMessage = false;
			displayed = false;
			if(multiMessage != null && messageIndex < multiMessage.Length){
				text = multiMessage[messageIndex];
				messageIndex ++;
			}
		}
	}
	IEnumerator WaitForText(){
		yield return new WaitForSeconds(waitTime);
		// Clears the window only if no other popup has replaced the text in the meantime.
		if(UIController.windowText == text){
			UIController.windowText = string.Empty;
		}
		if(destroyAfterOnce){
			Destroy(gameObject);
		}
	}
	void WaitForAudio(){
		if(!audio.isPlaying){
			if(UIController.windowText == text){
			UIController.windowText = string.Empty;
			}
			CancelInvoke("WaitForAudio");
			if(destroyAfterOnce){
			Destroy(gameObject);
			}
		}	
	}
}
