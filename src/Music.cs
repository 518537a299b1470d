/*
 * The map's music in two layers that play together: a normal one and an intense one. The static
 * methods act on the Music of the loaded scene. MakeIntense crosses to the intense layer when the
 * map zooms into a world, MakeNormal crosses back on zooming out, and FadeOut silences both before
 * a level loads. Each takes the length of the fade in seconds; Update moves the volumes toward
 * their targets on Time.deltaTime.
 */
using UnityEngine;

public class Music : MonoBehaviour {
	
	public AudioSource normalLayer;
	public AudioSource intenseLayer;
	
	private static Music instance;
	
	private float normalTarget = 1f;
	private float intenseTarget = 0f;
	/// <summary>
	/// Volume change per second, 1 divided by the fade length of the last call.
	/// </summary>
	private float fadeSpeed;
	
	void Awake () {
		instance = this;
		// Set here rather than in Start, so a call made from another Start is not undone.
		normalLayer.volume = 1f;
		intenseLayer.volume = 0f;
	}
	
	void Start () {
		// Both layers run from the same moment, so a cross lands at the same point in the piece.
		if(!normalLayer.isPlaying){
			normalLayer.Play();
		}
		if(!intenseLayer.isPlaying){
			intenseLayer.Play();
		}
	}
	
	void OnDestroy () {
		if(instance == this){
			instance = null;
		}
	}
	
	public static void FadeOut (float fadeTime) {
		if(instance != null){
			instance.FadeTo(0f, 0f, fadeTime);
		}
	}
	
	public static void MakeIntense (float fadeTime) {
		if(instance != null){
			instance.FadeTo(0f, 1f, fadeTime);
		}
	}
	
	public static void MakeNormal (float fadeTime) {
		if(instance != null){
			instance.FadeTo(1f, 0f, fadeTime);
		}
	}
	
	void FadeTo (float normalVolume, float intenseVolume, float fadeTime) {
		normalTarget = normalVolume;
		intenseTarget = intenseVolume;
		if(fadeTime > 0f){
			fadeSpeed = 1f / fadeTime;
		}
		else{
			// No fade length: the new volumes apply at once.
			normalLayer.volume = normalTarget;
			intenseLayer.volume = intenseTarget;
		}
	}
	
	void Update () {
		normalLayer.volume = Mathf.MoveTowards(normalLayer.volume, normalTarget, fadeSpeed * Time.deltaTime);
		intenseLayer.volume = Mathf.MoveTowards(intenseLayer.volume, intenseTarget, fadeSpeed * Time.deltaTime);
	}
}
