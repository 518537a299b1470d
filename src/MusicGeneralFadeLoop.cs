/*
 * Plays a scene's looping music from the AudioSource on the same object. While the static fade is
 * true the volume falls to silence over fadeTime seconds; while it is false the music plays at the
 * full volume its AudioSource started with. Menus set fade just before a scene load and the pause
 * window sets it while paused, clearing it again on resume. Each new scene starts unfaded, with the
 * listener's volume back up: the scene that loaded it may have muted it (Map, FadeAndLoadOnTrigger
 * and UIController set it to 0 before a level loads).
 */
using UnityEngine;

public class MusicGeneralFadeLoop : MonoBehaviour {
	
	public static bool fade;
	
	private AudioSource myAudio;
	private float fullVolume;
	/// <summary>
	/// Seconds from full volume to silence. The loads that follow a fade come 0.9 s (RootMenu) and
	/// 1 s (StartScreen) later, so the music is already silent when the scene changes.
	/// </summary>
	private float fadeTime = 0.8f;
	
	void Awake () {
		// fade is static and survives the load that the previous scene faded out for.
		fade = false;
		myAudio = GetComponent<AudioSource>();
		fullVolume = myAudio.volume;
	}
	
	void Start () {
		AudioListener.volume = 1f;
		if(!myAudio.isPlaying){
			myAudio.Play();
		}
	}
	
	void Update () {
		if(fade){
			// Real time, not scaled time: the pause window sets fade while timeScale is 0.001, and
			// menu loads run at timeScale 0.01, where deltaTime would hardly move the volume.
			myAudio.volume -= fullVolume * Time.unscaledDeltaTime / fadeTime;
			if(myAudio.volume < 0f){
				myAudio.volume = 0f;
			}
		}
		else{
			myAudio.volume = fullVolume;
		}
	}
}
