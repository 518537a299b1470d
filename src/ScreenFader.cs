/*
 * Drives a full-screen overlay that starts opaque, fades out once the level is in, and fades back
 * to black after the player's hitpoints reach zero. Update runs the cycle: on the third frame it
 * forces full alpha and calls EndScene, which, once alpha reaches 0.85, clears pools and tagged
 * objects, resets main position and camera, flags the player to restart and asks for the level to
 * be instantiated. StartScene then fades to clear after a short wait, and the cycle repeats on
 * each death. The fields sceneStarting, waitTime, PauseBeforeFade and LevelInstantiate carry this
 * state between frames.
 */
using UnityEngine;

public class ScreenFader : MonoBehaviour
{	
	// The thing to instantiate into scene
	public GameObject spawnPools;
	public GameObject playerShip;
	public GameObject Level;
	public GameObject LevelStructure;
	public GameObject MainObject;
	public GameObject GameCamera;
	
	private float fadeSpeed;
	private float waitTime; //Waiting Before Fade Clear is active
	private bool sceneStarting = true;      // Whether or not the scene is still fading in.
	/// <summary>
	/// Seconds of zero hitpoints counted down before the fade to black starts; restored to 0.75
	/// after each reload.
	/// </summary>
	private float PauseBeforeFade;
	private int originalScreenWidth;
	private Color textureColor;
	
	/// <summary>
	/// Set by EndScene and consumed by the next Update, so the level is instantiated once per
	/// reload, a frame after the cleanup.
	/// </summary>
	private bool LevelInstantiate;   // So that it can instantiate first, to set variables
	private int frameCount;         // This counts frames, waits 3, then initiates (to wait for variables to be set)
	private Player myPlayer;
	
	
	private void Start()
	{
		if(Level == null)
		{
			Debug.LogError("Drag your level from the project to the !StartUp gameobject slot for 'Level'");
		}
		
		MainObject = GameObject.FindGameObjectWithTag("Screen Follow");
		GameCamera = GameObject.FindGameObjectWithTag("Game Camera Holder");
		spawnPools = GameObject.FindGameObjectWithTag("Spawn Pool"); 
		LevelStructure = GameObject.FindGameObjectWithTag("Level Segments"); 
		playerShip = GameObject.FindGameObjectWithTag("Player");
		myPlayer = playerShip.GetComponent<Player>();
		PauseBeforeFade = 0.75f;
		waitTime = 0.5f;
		fadeSpeed = 3f;
		
	}
	
	
	private void Awake()
	{
		// Set the texture so that it is the the size of the screen and covers it.
		guiTexture.enabled = true;
		// The inset starts two pixels off-screen and reaches a few pixels past each edge so no
		// border shows.
		guiTexture.pixelInset = new Rect(-2f, -2f, Screen.width + 5, Screen.height + 5);
		originalScreenWidth = Screen.width;
	}

	private void Update()
	{
		// I was getting flashes of texture on the screen at times (mainly transitioning back to titlescreen) so
		// I decided to make it so level had to setup properly before it was instantiated.
		if(LevelInstantiate)
		{
			LevelInstantiate = false;
			Instantiate(Level, new Vector3(0, 0, 0), Quaternion.identity);
		}
		
		// When first running the game, it takes a few cycles for the main entities to load, make scores reset properly,etc
		// Doing this seems to have smoothed that out 
		if(frameCount <= 3) // wait 3ish frames to start level
		{
			frameCount++;
			// frameCount stops rising at 4, so this runs once; FadeToBlack pushes the forced alpha
			// of 1 past 0.85, so EndScene does its cleanup at once.
			if(frameCount == 3)
			{
				textureColor = guiTexture.color;
				textureColor.a = 1f;
				guiTexture.color = textureColor;
				EndScene();
			}
		}
		
		if(sceneStarting)
		{
			// This clears the restart flag raised in EndScene on the very next Update.
			playerShip.GetComponent<Player>().restartTheShip = false;
			// The fade-in only begins after the first EndScene, once frameCount has reached 4.
			if(frameCount > 3)
			{
				StartScene();
			}
		}
		else
		{
			// Death is checked only after the fade-in has finished.
			if(myPlayer.hitpoints <= 0)
			{
				// Neeed to make sure that the Screen window being opened up again didnt screw up the fade
				if(originalScreenWidth != Screen.width)
				{
					guiTexture.pixelInset = new Rect(-2f, -2f, Screen.width + 5, Screen.height + 5);
				}
				
				// Much like EndEvent, the first time in this function we want it to lag, but the second time (restart)
				// we want it to respawn player quickly. Leaving this code here in case we decide later to make it so it allows a few secs
				// after destroy/game lost to start last of death animations.
				PauseBeforeFade -= Time.deltaTime;
				if(PauseBeforeFade <= 0f)
				{
					// Called every frame after the pause, darkening a little each time until the
					// 0.85 threshold triggers the reload.
					EndScene();
				}	
			}	
		}
	}
	
	void FadeToClear ()
	{
		waitTime -= Time.deltaTime;
		if (waitTime <= 0)
		{
			Color tmpColor = guiTexture.color;
			// The step scales with (1 + alpha): at alpha 1 and 60 fps it is 1/60 × 3 × 0.25 × 2 =
			// 0.025, shrinking as the overlay clears.
			tmpColor.a -= Time.deltaTime * fadeSpeed * 0.25f * (1 + tmpColor.a); 
			guiTexture.color = tmpColor;
		}
	}
	
	void FadeToBlack ()
	{
		textureColor = guiTexture.color;
		textureColor.a += Time.deltaTime * fadeSpeed * 0.25f * (1+textureColor.a);
		guiTexture.color = textureColor;
	}
	
	private void StartScene ()
	{
		// Fade the texture to clear.
		FadeToClear();
		
		// If the texture is clear...
		if(guiTexture.color.a <= 0.0f)
		{
			// ... set the colour to clear and disable the texture.
			guiTexture.color = Color.clear;
			guiTexture.enabled = false;
			sceneStarting = false;
		}
	}

	
	public void EndScene ()
	{
		// I originally wanted 2 different scenes for intro and death, and pause before fade is worth leaving (at 0.75f to allow for major tweaking)
		
		guiTexture.enabled = true; // Force it to show
		FadeToBlack ();

		if (guiTexture.color.a >= 0.85f)
		{	
			// This also replaces the 0.5 set in Start, so every fade-in, the first included, waits
			// 0.3 seconds.
			waitTime = 0.3f;
			// Loading and Destroying levels...
			
			// Going to instantiate the new level here so it prepares it faster I think
			// Arrangement is of the utmost important at this moment here though, because several renders are being activated/deactivated
			// We are pooling projectiles now, which instead of destroy we must Despawn all in the pool manager, but before we find the splatter pool
			// and destroy it, to build a new one.
			spawnPools.GetComponent<DespawnAll>().DespawnAllItems();
			GameObject mySplatter = GameObject.Find("SplatterPool");
			
			// destroy the splatter pool
			Destroy(mySplatter);
			
			MainObject.GetComponent<MainPosition>().Initialize(); // Just resetting Main to 0,0,0 and its variables that need it  (in aswell)
			this.GameCamera.GetComponent<CameraHolder>().ResetCamera();
			
			playerShip.GetComponent<Player>().restartTheShip = true;		
			
			// Should Destroy the explosion that was in charging as well
			GameObject[] DestroyWhenReady = GameObject.FindGameObjectsWithTag("Destroy When Player Death");
        	foreach (GameObject DestroyItems in DestroyWhenReady)
            	Destroy(DestroyItems);

			LevelStructure.GetComponent<LevelSegments>().EnableChildren();
			
			// indicate ready to fade to game again
			LevelInstantiate = true; 
			sceneStarting = true;
			// Reset here so the next death waits the full 0.75 seconds again.
			PauseBeforeFade = 0.75f;
		}
	}
}
