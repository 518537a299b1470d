/*
 * Runs a galaxy map scene: the player moves between eleven worlds (0 to 10), zooms into one to
 * pick among five levels, confirms a difficulty, and the scene fades out and loads the level.
 * Before loading it fetches or unpacks a ghost run when the ghost option calls for one. Start
 * turns saved scores into 0 to 3 stars per level and sums them into totalStars, which gates
 * unlocking. Update is a per-frame state machine on popUpWindowOn, MapZoomed and
 * beatLevelIsPoppedUp, with selectHit and backHit making each press act once. The statics
 * LocationSelected, LevelSelected and MapZoomed keep their values across scene loads.
 */
using UnityEngine;
using System.Collections;

public class Map : MonoBehaviour {
	/// <summary>
	/// Both ghost-run requests post to this endpoint. The form always carries world and level, and
	/// a username only for some ghost options.
	/// </summary>
	public static string ghostRunURL = "http://data.ghostruns.example/api/get_run.php";
	
	//Beat level labels
	public UITweener beatLevelPopup;
	public UITweener beatLevelHighlightYes;
	public UITweener beatLevelHighlightNo;
	public UITweener beatLevelFocus;
	public GameObject beatLevelFocusObject;
	/// <summary>
	/// Switches the popup branch of Update from the difficulty window to the Yes/No window. Setting
	/// it also sets popUpWindowOn, so both windows share the same "popup up" path.
	/// </summary>
	private bool beatLevelIsPoppedUp = false;
	/// <summary>
	/// True from the Yes choice until 1.3 seconds after auto-select starts. While it is set, player
	/// navigation, zoom input and most button handling are ignored.
	/// </summary>
	private bool autoSelecting = false;
	/// <summary>
	/// Set by AutoSelecting after one second. Update consumes it by calling zoomIn once the camera
	/// clip has stopped.
	/// </summary>
	private bool autoSelectZoomPending = false;
	/// <summary>
	/// Makes the auto-select step in Update run only once per scene.
	/// </summary>
	private bool autoSelectStarted = false;
	private bool beatLevelYesSelected = true;
	/// <summary>
	/// Cleared on any unzoomed frame without a popup and after a Yes/No choice, so the Yes/No popup
	/// can only appear before the map is first shown unzoomed in this scene.
	/// </summary>
	private bool beatLevelCanPopup = true;
	
	/// <summary>
	/// Minimum ship rank per [world, level], with the level column running 1 to 5 and column 0
	/// unused. The test is requirement &gt; shipRank, so entries left at 0 show no warning for any
	/// non-negative rank.
	/// </summary>
	private int[,] powerRankings = new int[11,6];
	
	/// <summary>
	/// Warning shown inside the difficulty popup when the ship rank is below the powerRankings
	/// entry. It only toggles visibility and does not block the load.
	/// </summary>
	public GameObject rankLow;
	
	/// <summary>
	/// Difficulty popup. highlightEasy, highlightMedium and highlightHard mark
	/// PlayerSetup.difficulty values 0, 1 and 2.
	/// </summary>
	public UITweener popUpWindow;
	public UILabel popUpWindowDesc;
	public UITweener highlightEasy;
	public UITweener highlightMedium;
	public UITweener highlightHard;
	/// <summary>
	/// True while either popup is up. Update then skips map and level navigation and runs only the
	/// popup branch.
	/// </summary>
	private bool popUpWindowOn;
	/// <summary>
	/// Latch so a held horizontal stick changes a popup choice only once. It clears when the stick
	/// returns inside ±0.5.
	/// </summary>
	private bool horiPressed;
	/// <summary>
	/// Edge latches for Back and Select. Each is set when a press is handled and cleared at the end
	/// of Update once the button is up, so one press acts once, even when that press opens or
	/// closes a popup.
	/// </summary>
	private bool backHit;
	private bool selectHit;
	public GameObject newOnBack;
	public UILabel SelectALabel;
	public GameObject StarPulse;
	public UILabel level1Message;
	public UILabel level2Message;
	public UILabel level3Message;
	public UILabel level4Message;
	public UILabel level5Message;
	public Camera uiCam;
	public UILabel BestScore1;
	public UILabel BestTime1;
	public UITweener BestLabel1;
	public UILabel BestScore2;
	public UILabel BestTime2;
	public UITweener BestLabel2;
	public UILabel BestScore3;
	public UILabel BestTime3;
	public UITweener BestLabel3;
	public UILabel BestScore4;
	public UILabel BestTime4;
	public UITweener BestLabel4;
	public UILabel BestScore5;
	public UILabel BestTime5;
	public UITweener BestLabel5;
	public GameObject HighScoreLabel1;
	public GameObject HighScoreLabel2;
	public GameObject HighScoreLabel3;
	public GameObject HighScoreLabel4;
	public GameObject HighScoreLabel5;
	public UILabel FastTimeLabel1;
	public UILabel FastTimeLabel2;
	public UILabel FastTimeLabel3;
	public UILabel FastTimeLabel4;
	public UILabel FastTimeLabel5;
	public ParticleSystem mssPsys;
	public ParticleSystem debrisPsys;
	public ParticleSystem plousiaPsys1;
	public ParticleSystem plousiaPsys2;
	public ParticleSystem plousiaPsys3;
	public ParticleSystem plousiaPsys4;
	public ParticleSystem plousiaPsys5;
	/// <summary>
	/// Sounds by use in this class: 0 is played by zoomIn and, reversed, by zoomOut; 1 by every
	/// cursor move, with volume and pitch set each time; 2 on confirms and zoom-in; 3 on Select
	/// over a locked row.
	/// </summary>
	public AudioSource[] myAudio;
	public UILabel hitBackText;
	/// <summary>
	/// World markers indexed 0 to 10. Every index but 10 is driven through a "Select Scale"
	/// animation.
	/// </summary>
	public GameObject[] locations;
	public GameObject MapCamera;
	/// <summary>
	/// World index 0 to 10, used to index locations, animationNames and every per-world array. It
	/// is static, so it survives loading a level and coming back. Start maps the value 99 to 1.
	/// </summary>
	public static int LocationSelected;
	/// <summary>
	/// Decremented every frame and reset to 2 on any frame the stick is held past ±0.5. A move
	/// needs the counter at 0 or below, so holding a direction moves once and the stick must be
	/// released for at least one frame before the next move.
	/// </summary>
	private int hitCooldownVert;
	private int hitCooldownHori;
	public LensFlare lensFlare;
	private Animation MapCameraAnimation;
	/// <summary>
	/// True while the level list of a world is shown. It is static, so when a level returns here
	/// the scene starts already zoomed. Start and Update read it before anything in this class sets
	/// it.
	/// </summary>
	public static bool MapZoomed;
	/// <summary>
	/// Set to 5 when the world changes and decremented every frame. Navigation waits until it is
	/// back to 0, five frames later. The selected world's lines stay lit solid only once it reaches
	/// −20, which is 25 frames after the last move.
	/// </summary>
	private int disableAxis;
	/// <summary>
	/// World index at the start of this frame's navigation, used to detect whether a move happened.
	/// </summary>
	private int locationSelectedBefore;
	public UILabel worldName;
	/// <summary>
	/// Row highlight. Only its Y is changed, easing toward LevelSelectYposition.
	/// </summary>
	public UISprite Highlight;
	private Transform HighlightTransform;
	public UITweener HighlightTween;
	/// <summary>
	/// Level row 1 to 5 in the zoomed list, where row 5 loads a world's Boss scene. It wraps at
	/// both ends and is reset to 1 on every unzoomed frame.
	/// </summary>
	public static int LevelSelected;
	private bool vertAxisPressed;
	/// <summary>
	/// Target world-space Y of the highlight for the current row. LevelSelectYpositionActual eases
	/// toward it each zoomed frame.
	/// </summary>
	private float LevelSelectYposition;
	private float LevelSelectYpositionActual;
	/// <summary>
	/// Three star sprites per level row. Level N uses levelNStar together with the matching
	/// LevelNTotalStar threshold labels.
	/// </summary>
	public UISprite[] level1Star;
	public UILabel[] level1StarAmountLabel;
	public UISprite[] level2Star;
	public UILabel[] level2StarAmountLabel;
	public UISprite[] level3Star;
	public UILabel[] level3StarAmountLabel;
	public UISprite[] level4Star;
	public UILabel[] level4StarAmountLabel;
	public UISprite[] level5Star;
	public UILabel[] level5StarAmountLabel;
	public UIAtlas additiveAtlas;
	public UIAtlas normalAtlas;
	public UILabel starsLabel;
	/// <summary>
	/// Stars needed to unlock level 1 of each world, indexed by world. The value 999 marks the
	/// level as in development, which greys the row, hides its stars and skips the "You need"
	/// message.
	/// </summary>
	public int[] StarsNeededLevel1;
	public int[] StarsNeededLevel2;
	public int[] StarsNeededLevel3;
	public int[] StarsNeededLevel4;
	public int[] StarsNeededLevel5;
	/// <summary>
	/// Per row 0 to 4 (levels 1 to 5): the requirement text and its caption. UpdateStars recolours
	/// them grey when locked, white when unlocked, or dark when in development.
	/// </summary>
	public UILabel[] starsNeededLabel;
	public UILabel[] starsNeededStaticLabel;
	/// <summary>
	/// Per-row new sprite. It is on for levels that are unlocked and not yet visited.
	/// </summary>
	public UISprite[] newLevel;
	/// <summary>
	/// Sum of all earned stars, from 0 to 165 (11 worlds × 5 levels × 3 stars). It is compared
	/// against the StarsNeeded arrays to unlock levels.
	/// </summary>
	private int totalStars;
	public UILabel moneyLabel;
	/// <summary>
	/// Per-world new marker on the galaxy view, driven by NewLabelRefresh and NewLabelShrink.
	/// </summary>
	public UISprite[] MapNewSprite;
	public UITweener[] MapNewTween;
	/// <summary>
	/// Full-screen fader. While it is enabled, Update also refuses level selection.
	/// </summary>
	public UISprite Fader;
	public UITweener FaderTween;
	/// <summary>
	/// Scene name handed to Application.LoadLevel. Level selection sets it, and Back on the
	/// unzoomed map sets it to "Menu".
	/// </summary>
	private string levelloadName;
	/// <summary>
	/// When set, the next Update fast-forwards the current world's particle systems and then clears
	/// it.
	/// </summary>
	private bool buildPsys;
	private float psysBuildTime;
	/// <summary>
	/// Set once a load fade starts, so the DisableFade timer leaves the fader on.
	/// </summary>
	private bool cantDisableFader;
	public UITweener newLevelLabelTween;
	/// <summary>
	/// Guards LoadLevelAfterFade so that repeated calls, for example while Back stays held, start
	/// only one fade and one load.
	/// </summary>
	private bool loadingLevelNow;
	public Color ambiantLightColor = new Color(51, 51, 51, 255);
	/// <summary>
	/// Camera clip names in the order the Animation component enumerates them. The index is the
	/// world number.
	/// </summary>
	private string[] animationNames = new string[16];
	/// <summary>
	/// One line per connection between two worlds. Start sets the endpoints.
	/// </summary>
	public LineRenderer[] lineRenderers = new LineRenderer[14];
	private float lineWidth = 0.5f;
	/// <summary>
	/// Endpoints of lineRenderers[i] are stored at indexes 2i and 2i+1, so Update can find the
	/// lines that touch the selected world.
	/// </summary>
	private Vector3[] lineRendererLocations = new Vector3[28];
	public UILabel[] Level1TotalStar = new UILabel[1];
	public UILabel[] Level2TotalStar = new UILabel[1];
	public UILabel[] Level3TotalStar = new UILabel[1];
	public UILabel[] Level4TotalStar = new UILabel[1];
	public UILabel[] Level5TotalStar = new UILabel[1];
	/// <summary>
	/// Score a level must exceed for its second and third star, indexed by world. Start copies
	/// these into GameStartup, where UpdateStars reads them; a value of 0 leaves the label blank.
	/// </summary>
	public int[] ScoreNeededLevel1Star2World = new int[11];
	public int[] ScoreNeededLevel1Star3World = new int[11];
	public int[] ScoreNeededLevel2Star2World = new int[11];
	public int[] ScoreNeededLevel2Star3World = new int[11];
	public int[] ScoreNeededLevel3Star2World = new int[11];
	public int[] ScoreNeededLevel3Star3World = new int[11];
	public int[] ScoreNeededLevel4Star2World = new int[11];
	public int[] ScoreNeededLevel4Star3World = new int[11];
	public int[] ScoreNeededLevel5Star2World = new int[11];
	public int[] ScoreNeededLevel5Star3World = new int[11];
	/// <summary>
	/// Stars earned per world, 0 to 3, for each of the five levels. Start fills these from the
	/// saved scores.
	/// </summary>
	private int[] WorldStarTotalLevel1 = new int[11];
	private int[] WorldStarTotalLevel2 = new int[11];
	private int[] WorldStarTotalLevel3 = new int[11];
	private int[] WorldStarTotalLevel4 = new int[11];
	private int[] WorldStarTotalLevel5 = new int[11];
	
	/// <summary>
	/// Runs once on scene load, and its order matters. The star tally, the GameStartup threshold
	/// copy and CountStars must all come before UpdateStars and the new-level markers, which read
	/// totalStars and those copies.
	/// </summary>
	void Start(){
		// Playing the tween backward makes the popup start hidden.
		beatLevelPopup.PlayReverse();
		
		//Define Power Level Requirement
		powerRankings [0, 1] = 1;
		powerRankings [0, 5] = 8;
		powerRankings [1, 1] = 5;
		powerRankings [1, 5] = 19;
		powerRankings [2, 1] = 5;
		powerRankings [3, 1] = 12;
		powerRankings [3, 3] = 44;
		powerRankings [5, 1] = 36;
		powerRankings [5, 3] = 62;
		powerRankings [9, 3] = 87;
		RootMenu.timeToUpgrade ++;
		// Clears ghost results left by a previous load. The load coroutines set them again before
		// the next level starts.
		GhostShip.noConnection = false;
		GhostShip.noRun = false;
		GhostShip.ghostName = string.Empty;
		GhostShip.ghostTime = string.Empty;
		// The value 99 is not treated as a world here and is replaced with world 1.
		if (LocationSelected == 99) {
			LocationSelected = 1;
		}
		// Played backward so the difficulty popup and its highlights start hidden.
		highlightEasy.PlayReverse ();
		highlightMedium.PlayReverse ();
		highlightHard.PlayReverse ();
		popUpWindow.PlayReverse ();
		
		// The back-button hint starts plain. NewLabelOnBack at the end of Start may switch it to
		// the new-levels message.
		newOnBack.SetActive (false);
		
		newLevelLabelTween.ResetToBeginning ();
		newLevelLabelTween.enabled = false;
		
		hitBackText.color = new Color (1,1,1,1);
		
		StarPulse.SetActive (false);
		
		// Undoes the mute that LoadLevelAfterFade applied before the previous scene change.
		AudioListener.volume = 1;
		
		BestScore1.text = string.Empty;
		BestScore2.text = string.Empty;
		BestScore3.text = string.Empty;
		BestScore4.text = string.Empty;
		BestScore5.text = string.Empty;
		
		DataManagement.Save (); 
		
		//Tally star totals per level
		for (int i = 0; i < 11; i ++) {
			// For each world i and level n: any positive score earns 1 star, a score above the
			// Star2 threshold earns 2, and one above the Star3 threshold earns 3. The tests are
			// strict. With thresholds 1000 and 2000, a score of 1500 gives 2 stars, 2000 gives 2,
			// and 2001 gives 3. A score of 0 leaves the entry at 0.
			for(int n = 1; n <= 5; n ++){			
				if(n == 1){
				if(GameStartup.WorldScoreTotalLevel1[i] > 0){
					WorldStarTotalLevel1[i] = 1;	
					if(GameStartup.WorldScoreTotalLevel1[i] > ScoreNeededLevel1Star2World[i]){
						if(GameStartup.WorldScoreTotalLevel1[i] > ScoreNeededLevel1Star3World[i]){
							WorldStarTotalLevel1[i] = 3;
						}
						else{
							WorldStarTotalLevel1[i] = 2;
						}
					}
				}
				}
				else if(n == 2){
				if(GameStartup.WorldScoreTotalLevel2[i] > 0){
					WorldStarTotalLevel2[i] = 1;	
					if(GameStartup.WorldScoreTotalLevel2[i] > ScoreNeededLevel2Star2World[i]){
						if(GameStartup.WorldScoreTotalLevel2[i] > ScoreNeededLevel2Star3World[i]){
							WorldStarTotalLevel2[i] = 3;
						}
						else{
							WorldStarTotalLevel2[i] = 2;
						}
					}
				}
				}
				else if(n == 3){
				if(GameStartup.WorldScoreTotalLevel3[i] > 0){
					WorldStarTotalLevel3[i] = 1;	
					if(GameStartup.WorldScoreTotalLevel3[i] > ScoreNeededLevel3Star2World[i]){
						if(GameStartup.WorldScoreTotalLevel3[i] > ScoreNeededLevel3Star3World[i]){
							WorldStarTotalLevel3[i] = 3;
						}
						else{
							WorldStarTotalLevel3[i] = 2;
						}
					}
				}
				}
				else if(n == 4){
				if(GameStartup.WorldScoreTotalLevel4[i] > 0){
					WorldStarTotalLevel4[i] = 1;	
					if(GameStartup.WorldScoreTotalLevel4[i] > ScoreNeededLevel4Star2World[i]){
						if(GameStartup.WorldScoreTotalLevel4[i] > ScoreNeededLevel4Star3World[i]){
							WorldStarTotalLevel4[i] = 3;
						}
						else{
							WorldStarTotalLevel4[i] = 2;
						}
					}
				}
				}
				else if(n == 5){
				if(GameStartup.WorldScoreTotalLevel5[i] > 0){
					WorldStarTotalLevel5[i] = 1;	
					if(GameStartup.WorldScoreTotalLevel5[i] > ScoreNeededLevel5Star2World[i]){
						if(GameStartup.WorldScoreTotalLevel5[i] > ScoreNeededLevel5Star3World[i]){
							WorldStarTotalLevel5[i] = 3;
						}
						else{
							WorldStarTotalLevel5[i] = 2;
						}
					}
				}
				}
			}
		}
		
		//Particle Systems
		//Stop all particles and turn into normal Map:
		mssPsys.Stop ();
		// Every world's systems are stopped and cleared first, so only the ones started next are
		// visible.
		mssPsys.Clear ();
		
		debrisPsys.Stop ();
		debrisPsys.Clear ();
		
		plousiaPsys1.Stop ();
		plousiaPsys1.Clear ();
		
		plousiaPsys2.Stop ();
		plousiaPsys2.Clear ();
		
		plousiaPsys3.Stop ();
		plousiaPsys3.Clear ();
		
		plousiaPsys4.Stop ();
		plousiaPsys4.Clear ();
		
		plousiaPsys5.Stop ();
		plousiaPsys5.Clear ();
		
		//Play stars for World selected
		if(LocationSelected == 2){
			// Only worlds 2, 7 and 9 have particle fields. Setting time to 100 after Play makes
			// them appear already populated.
			debrisPsys.Play();
			debrisPsys.time = 100;
		}
		else if(LocationSelected == 7){
			plousiaPsys1.Play();
			plousiaPsys1.time = 100;
			plousiaPsys2.Play();
			plousiaPsys2.time = 100;
			plousiaPsys3.Play();
			plousiaPsys3.time = 100;
			plousiaPsys4.Play();
			plousiaPsys4.time = 100;
			plousiaPsys5.Play();
			plousiaPsys5.time = 100;
		}
		else if(LocationSelected == 9){
			mssPsys.Play();
			mssPsys.time = 100;
		}
		
		//Ambiant Color
		RenderSettings.ambientLight = ambiantLightColor;
		
		//Fade from black
		Fader.enabled = true;
		Fader.gameObject.SetActive(true);
		// The fade tween waits half a second. DisableFade turns the fader off after two seconds
		// unless a load has begun by then.
		FaderTween.delay = 0.5f;
		StartCoroutine (DisableFade());
		//LOAD SCORES
		for (int i = 0; i <= 10; i ++) {
			// Copies the inspector thresholds into GameStartup for all eleven worlds. UpdateStars
			// reads the GameStartup copies, so this loop must run before it.
			GameStartup.ScoreNeededLevel1Star2World[i] = ScoreNeededLevel1Star2World[i];
			GameStartup.ScoreNeededLevel1Star3World[i] = ScoreNeededLevel1Star3World[i];
			GameStartup.ScoreNeededLevel2Star2World[i] = ScoreNeededLevel2Star2World[i];
			GameStartup.ScoreNeededLevel2Star3World[i] = ScoreNeededLevel2Star3World[i];
			GameStartup.ScoreNeededLevel3Star2World[i] = ScoreNeededLevel3Star2World[i];
			GameStartup.ScoreNeededLevel3Star3World[i] = ScoreNeededLevel3Star3World[i];
			GameStartup.ScoreNeededLevel4Star2World[i] = ScoreNeededLevel4Star2World[i];
			GameStartup.ScoreNeededLevel4Star3World[i] = ScoreNeededLevel4Star3World[i];
			GameStartup.ScoreNeededLevel5Star2World[i] = ScoreNeededLevel5Star2World[i];
			GameStartup.ScoreNeededLevel5Star3World[i] = ScoreNeededLevel5Star3World[i];
		}
		
		// Needs the WorldStarTotal arrays filled by the tally above.
		CountStars ();
		// Cached before Update starts moving the highlight on every zoomed frame.
		HighlightTransform = Highlight.transform;
		
		//Line Renderers
			 //--------- World 1 and 2
		lineRenderers[0].SetPosition(0, locations[0].transform.position);
		// Each connection sets the renderer's two endpoints and stores the same two positions for
		// the highlight test in Update.
		lineRenderers[0].SetPosition(1, locations[1].transform.position);		
		lineRendererLocations[0] = locations[0].transform.position;
		lineRendererLocations[1] = locations[1].transform.position;
		
			 //--------- World 1 and 3		
		lineRenderers[1].SetPosition(0, locations[0].transform.position);
		lineRenderers[1].SetPosition(1, locations[2].transform.position);
		lineRendererLocations[2] = locations[0].transform.position;
		lineRendererLocations[3] = locations[2].transform.position;
			 
			 //--------- World 2 and 4
		lineRenderers[2].SetPosition(0, locations[1].transform.position);
		lineRenderers[2].SetPosition(1, locations[3].transform.position);
		lineRendererLocations[4] = locations[1].transform.position;
		lineRendererLocations[5] = locations[3].transform.position;
		
			 //--------- World 4 and 3	
		lineRenderers[3].SetPosition(0, locations[3].transform.position);
		lineRenderers[3].SetPosition(1, locations[2].transform.position);
		lineRendererLocations[6] = locations[3].transform.position;
		lineRendererLocations[7] = locations[2].transform.position;
			 
			 //--------- World 4 and 6		
		lineRenderers[4].SetPosition(0, locations[3].transform.position);
		lineRenderers[4].SetPosition(1, locations[5].transform.position);
		lineRendererLocations[8] = locations[3].transform.position;
		lineRendererLocations[9] = locations[5].transform.position;
		
			 //--------- World 4 and 11
		lineRenderers[5].SetPosition(0, locations[3].transform.position);
		lineRenderers[5].SetPosition(1, locations[10].transform.position);
		lineRendererLocations[10] = locations[3].transform.position;
		lineRendererLocations[11] = locations[10].transform.position;
		
			 //--------- World 5 and 3
		lineRenderers[6].SetPosition(0, locations[4].transform.position);
		lineRenderers[6].SetPosition(1, locations[2].transform.position);
		lineRendererLocations[12] = locations[4].transform.position;
		lineRendererLocations[13] = locations[2].transform.position;
		
		     //--------- World 5 and 7
		lineRenderers[7].SetPosition(0, locations[4].transform.position);
		lineRenderers[7].SetPosition(1, locations[6].transform.position);
		lineRendererLocations[14] = locations[4].transform.position;
		lineRendererLocations[15] = locations[6].transform.position;
		
		     //--------- World 6 and 8
		lineRenderers[8].SetPosition(0, locations[5].transform.position);
		lineRenderers[8].SetPosition(1, locations[7].transform.position);
		lineRendererLocations[16] = locations[5].transform.position;
		lineRendererLocations[17] = locations[7].transform.position;
		
			 //--------- World 7 and 11
		lineRenderers[9].SetPosition(0, locations[6].transform.position);
		lineRenderers[9].SetPosition(1, locations[10].transform.position);		
		lineRendererLocations[18] = locations[6].transform.position;
		lineRendererLocations[19] = locations[10].transform.position;
		
			 //--------- World 7 and 8
		lineRenderers[10].SetPosition(0, locations[6].transform.position);
		lineRenderers[10].SetPosition(1, locations[7].transform.position);		
		lineRendererLocations[20] = locations[6].transform.position;
		lineRendererLocations[21] = locations[7].transform.position;
		
			 //--------- World 7 and 9
		lineRenderers[11].SetPosition(0, locations[6].transform.position);
		lineRenderers[11].SetPosition(1, locations[8].transform.position);		
		lineRendererLocations[22] = locations[6].transform.position;
		lineRendererLocations[23] = locations[8].transform.position;
		
			 //--------- World 8 and 10
		lineRenderers[12].SetPosition(0, locations[7].transform.position);
		lineRenderers[12].SetPosition(1, locations[9].transform.position);		
		lineRendererLocations[24] = locations[7].transform.position;
		lineRendererLocations[25] = locations[9].transform.position;
		
			 //--------- World 10 and 9
		lineRenderers[13].SetPosition(0, locations[9].transform.position);
		lineRenderers[13].SetPosition(1, locations[8].transform.position);		
		lineRendererLocations[26] = locations[9].transform.position;
		lineRendererLocations[27] = locations[8].transform.position;
		
		// Lines start at zero width. Update grows them to 0.5 while the map is unzoomed.
		lineWidth = 0f;
		for(int i=0; i<14; i++){
			lineRenderers[i].SetWidth(lineWidth, lineWidth);
		}
		
		
		//GET CAMERA
		MapCameraAnimation = MapCamera.animation;
		
		//GET FIRST ARRAY
		int animationNumber = -1;
		// The counter starts at −1 so the first enumerated state lands at index 0.
		// LocationSelected indexes this array, so clip order has to follow world order.
		foreach (AnimationState state in MapCameraAnimation) {
			animationNumber ++;
			animationNames[animationNumber] = state.name;
		}
		
		//UPDAGE STARS
		UpdateStars ();
		
		moneyLabel.text = "$ " + GameStartup.PlayerOneMoney.ToString ();
		
		// MapZoomed still holds its value from before the last scene change. A return from a level
		// therefore restores the zoomed hint and shrinks the world markers.
		if (!MapZoomed) {
			NewLabelRefresh ();
			hitBackText.text = "Hit 'Back' to return to the upgrades menu.";
		} else {
			NewLabelShrink ();
			hitBackText.text = "Hit 'Back' to return to the galaxy map.";
		}
		
		// Called in both cases, but it only acts while zoomed.
		NewLabelOnBack ();
	}
	
	/// <summary>
	/// Fades to black, fades the music and mutes over half a second, then loads levelloadName. It
	/// either loads directly or waits until a ghost run is ready. The whole body is skipped once a
	/// load has started.
	/// </summary>
	IEnumerator LoadLevelAfterFade(){
		if (!loadingLevelNow) {
			loadingLevelNow = true;
			Fader.enabled = true;
			FaderTween.delay = 0f;
			// Reversing the fader tween fades to black. cantDisableFader keeps DisableFade from
			// hiding the fader mid-fade.
			FaderTween.PlayReverse();
			cantDisableFader = true;
			if (MapZoomed) {
				myAudio [2].Play ();
			}
			Music.FadeOut (0.5f);
			yield return new WaitForSeconds (0.5f);
			// Muted until the next scene restores the volume, as Start here does.
			AudioListener.volume = 0;
	
			// Single & evaluates every operand. It acts as a plain logical AND here because all
			// sides are bools without side effects. The menu needs no ghost run.
			if (PlayerSetup.GhostOptionSelected != 4 & !Auth.noDataConnection & levelloadName != "Menu") {
				// Option 1 prefers the run cached on the device for this world and level, and only
				// sends a request when none is stored. The other options always send a request,
				// and option 3 names PlayerSetup.GhostUsername.
				if (PlayerSetup.GhostOptionSelected == 1) {
					if (PlayerSetup.GhostRun [LocationSelected, LevelSelected] != null) {
						//Use the ghost run stored on device
						string[] coordchunks = PlayerSetup.GhostRun [LocationSelected, LevelSelected].Split (';');
						int countChunks = 1;
						// New zeroed arrays on each load, so points from an earlier run never
						// carry over.
						GhostShip.xPos = new int[4500];
						GhostShip.yPos = new int[4500];
						foreach (string coordchunk in coordchunks) {
							string[] chunk = coordchunk.Split (','); //gets our coords into pairs based on semicolons
							// An empty piece is skipped but still advances countChunks. A gap in
							// the middle therefore leaves a zero point in place.
							if (chunk [0] != string.Empty) {
								int coord;
								if (int.TryParse (chunk [0], out coord)) {//check to ensure our returned data is valid
									GhostShip.xPos [countChunks] = coord;
								} else {
									// A bad number sets noConnection, but parsing carries on and
									// the level still loads.
									GhostShip.noConnection = true;
								}
			
								if (chunk.Length == 2) {
									if (int.TryParse (chunk [1], out coord)) {
										GhostShip.yPos [countChunks] = coord;
									} else {
										GhostShip.noConnection = true;
									}
								} else {
									// A point without exactly one comma has no usable y value, so
									// it also sets noConnection.
									GhostShip.noConnection = true;
								}
							}
			
							countChunks++;
						}
						// The cached run needs no request, so the level loads straight after
						// parsing.
						Application.LoadLevel (levelloadName);
					} else {
						WWWForm form = new WWWForm ();
						string userName;
						// In offline mode, the request names the player as "anonymous" followed by
						// the player id.
						if (StatKeeper.offlineMode) {
							userName = "anonymous" + PlayerSetup.playerId.ToString ();
						} else {
							userName = StatKeeper.username;
						}
						form.AddField ("username", userName);
						form.AddField ("world", LocationSelected);
						form.AddField ("level", LevelSelected);
						// WaitForGhostRunRequest waits for the reply and then loads the level,
						// with a four-second fallback.
						WWW www = new WWW (Map.ghostRunURL, form);
						StartCoroutine (WaitForGhostRunRequest (www));
					}
				} else {
					WWWForm form = new WWWForm ();
		
					// Option 3 asks for a named player's run. The other fetch options send only
					// world and level.
					if (PlayerSetup.GhostOptionSelected == 3) {
						form.AddField ("username", PlayerSetup.GhostUsername);
						form.AddField ("world", LocationSelected);
						form.AddField ("level", LevelSelected);
					} else {
						form.AddField ("world", LocationSelected);
						form.AddField ("level", LevelSelected);
					}
		
					WWW www = new WWW (Map.ghostRunURL, form);
					StartCoroutine (WaitForGhostRunRequest (www));
				}
			} else {
				// With no ghost wanted, no data connection, or a load of the menu, the level loads
				// at once. Options 2 and 3 are flagged with noConnection because their fetched
				// ghost is not available.
				if (PlayerSetup.GhostOptionSelected == 2 | PlayerSetup.GhostOptionSelected == 3) {
					GhostShip.noConnection = true;
				}
				Application.LoadLevel (levelloadName);
			}
		}
	}
	/// <summary>
	/// Fallback started with each request. After four seconds it marks no connection and loads the
	/// level, even if the reply has not arrived.
	/// </summary>
	IEnumerator timeOut(){
		yield return new WaitForSeconds(4f);
		GhostShip.noConnection = true;
		Application.LoadLevel (levelloadName);
	}

	/// <summary>
	/// Waits on the request and parses a reply of three '^'-separated fields: name, time and run. A
	/// run other than "No run" fills the ghost arrays and, under option 1, is stored in
	/// PlayerSetup.GhostRun so later loads skip the request. A request error or any other field
	/// count sets noConnection. Each outcome ends in LoadLevel.
	/// </summary>
	IEnumerator WaitForGhostRunRequest(WWW www) {
		StartCoroutine (timeOut());
		yield return www;
		if (www.error == null) {
			string[] run = www.text.Split ('^');
			if (run.Length == 3) {
				if (run [2] != "No run") {
					GhostShip.ghostName = run [0];
					GhostShip.ghostTime = run [1];
						
					// Only option 1 caches the run, which matches the cache lookup in
					// LoadLevelAfterFade.
					if (PlayerSetup.GhostOptionSelected == 1) {
						PlayerSetup.GhostRun [LocationSelected, LevelSelected] = run [2];
					}
					
					// Same format and rules as the cached parse: ';' between points, ',' inside a
					// point, and indexes filled from 1.
					string[] coordchunks = run [2].Split (';');
					int countChunks = 1;
					GhostShip.xPos = new int[4500];
					GhostShip.yPos = new int[4500];
					
					foreach (string coordchunk in coordchunks) {
						string[] chunk = coordchunk.Split (','); //gets our coords into pairs based on semicolons
						if (chunk [0] != string.Empty) {
							int coord;
							if (int.TryParse(chunk[0], out coord)) {//check to ensure our returned data is valid
								GhostShip.xPos [countChunks] = coord;
							} else {
								GhostShip.noConnection = true;
							}
			
							if (chunk.Length == 2) {
								if (int.TryParse(chunk[1], out coord)) {
									GhostShip.yPos [countChunks] = coord;
								} else {
									GhostShip.noConnection = true;
								}
							} else {
								GhostShip.noConnection = true;
							}
						}
						countChunks++;
					}
				} else {
					// With "No run", the name and time are still copied, and noRun marks that
					// there is no path to replay.
					if (run.Length == 3) {
						GhostShip.ghostName = run [0];
						GhostShip.ghostTime = run [1];
					} else {
						GhostShip.noConnection = true;
					}
					GhostShip.noRun = true;
				}
			} else {
				Debug.Log ("PARSING ERROR! TEXT FROM SERVER WAS INVALID");
				GhostShip.noConnection = true;
			}
		} else {
			GhostShip.noConnection = true;
		}
		Application.LoadLevel (levelloadName);
	}
	
	/// <summary>
	/// Opens the difficulty popup. The actual fade and load begin only when
	/// Select is pressed inside the popup.
	/// </summary>
	void OpenDifficultyPopup(){
		// selectHit stays set until Select is released. This stops the press that opened the popup
		// from also confirming it in the popup branch of Update.
		selectHit = true;
		if (MapZoomed) {
			myAudio [2].Play ();
		}
		popUpWindowOn = true;
	}
	
	/// <summary>
	/// The 0.1-second wait starts the zoom-out a moment after the Yes/No popup closes.
	/// </summary>
	IEnumerator ZoomOutAfterDelay(){
		yield return new WaitForSeconds(0.1f);
		zoomOut ();
	}
	
	//Timers for auto-selecting a level
	IEnumerator AutoSelecting(){
		// One second after the auto-select jump to world 1, a zoom-in is requested. Normal input
		// resumes 0.3 seconds after that.
		yield return new WaitForSeconds (1f);
		autoSelectZoomPending = true;
		yield return new WaitForSeconds (0.3f);
		autoSelecting = false;
	}
	
	/// <summary>
	/// Adds every world's five level star counts onto totalStars. Because it adds rather than
	/// assigns, it relies on running once, from Start, with totalStars still at 0.
	/// </summary>
	void CountStars(){
		for (int i = 0; i <= 10; i ++) {
			totalStars += WorldStarTotalLevel1[i];
			totalStars += WorldStarTotalLevel2[i];
			totalStars += WorldStarTotalLevel3[i];
			totalStars += WorldStarTotalLevel4[i];
			totalStars += WorldStarTotalLevel5[i];
		}
		
		starsLabel.text = totalStars.ToString ();
	}
	
	/// <summary>
	/// Shows the pulsing new marker on each world that has at least one level unlocked by
	/// totalStars and not yet visited. It hides the marker on all other worlds.
	/// </summary>
	void NewLabelRefresh(){
			for (int i = 0; i <= 10; i ++) {
			// & binds tighter than |, so each line is one unlocked-and-unvisited test, and the
			// world qualifies when any line holds. Both operators evaluate every operand.
			if(StarsNeededLevel1[i] <= totalStars & !GameStartup.Level1Visted[i] |
				StarsNeededLevel2[i] <= totalStars & !GameStartup.Level2Visted[i] |
				StarsNeededLevel3[i] <= totalStars & !GameStartup.Level3Visted[i] |
				StarsNeededLevel4[i] <= totalStars & !GameStartup.Level4Visted[i] |
				StarsNeededLevel5[i] <= totalStars & !GameStartup.Level5Visted[i]){ 					
					MapNewSprite[i].enabled = true;
					MapNewTween[i].PlayForward();
				}
			else{
				MapNewSprite[i].enabled = false;
			}
		}
	}
	
	/// <summary>
	/// While zoomed, lights the back-button hint in cyan when any world other than the current one
	/// has an unlocked, unvisited level. It only turns the hint on; zoomOut turns it off.
	/// </summary>
	void NewLabelOnBack(){
		for (int i = 0; i <= 10; i ++) {
			if(i != LocationSelected){
				if((StarsNeededLevel1[i] <= totalStars & !GameStartup.Level1Visted[i] |
					StarsNeededLevel2[i] <= totalStars & !GameStartup.Level2Visted[i] |
					StarsNeededLevel3[i] <= totalStars & !GameStartup.Level3Visted[i] |
					StarsNeededLevel4[i] <= totalStars & !GameStartup.Level4Visted[i] |
					StarsNeededLevel5[i] <= totalStars & !GameStartup.Level5Visted[i]) & MapZoomed){
						newOnBack.SetActive (true);
						hitBackText.color = new Color (0,1,1,1);
						hitBackText.text = "Hit 'Back' to see new unlocked levels.";
						newLevelLabelTween.enabled = true;
						newLevelLabelTween.PlayForward ();
				}
			}
		}
	}
	
	/// <summary>
	/// Plays every world's new-marker tween backward. NewLabelRefresh plays them forward again.
	/// </summary>
	void NewLabelShrink(){
		for (int i = 0; i <= 10; i ++) {
			MapNewTween[i].PlayReverse();
		}
	}
	
	/// <summary>
	/// Two seconds after Start, hides the fader unless a level load has set cantDisableFader in the
	/// meantime.
	/// </summary>
	IEnumerator DisableFade(){
		yield return new WaitForSeconds (2);
		if (!cantDisableFader) {
			Fader.enabled = false;
		}
	}
	
	/// <summary>
	/// Rebuilds the five level rows for LocationSelected: threshold labels, unlock state, messages
	/// and star sprites. It runs from Start and whenever the selected world changes. Every row is
	/// first reset to its visible state, and the branches below then hide parts of it.
	/// </summary>
	void UpdateStars(){
		//Reset Scores
		BestScore1.text = string.Empty;
		BestScore2.text = string.Empty;
		BestScore3.text = string.Empty;
		BestScore4.text = string.Empty;
		BestScore5.text = string.Empty;

		//Enable Scores
		BestScore1.enabled = true;
		BestScore2.enabled = true;
		BestScore3.enabled = true;
		BestScore4.enabled = true;
		BestScore5.enabled = true;
		BestTime1.enabled = true;
		BestTime2.enabled = true;
		BestTime3.enabled = true;
		BestTime4.enabled = true;
		BestTime5.enabled = true;
		HighScoreLabel1.SetActive (true);
		HighScoreLabel2.SetActive (true);
		HighScoreLabel3.SetActive (true);
		HighScoreLabel4.SetActive (true);
		HighScoreLabel5.SetActive (true);
		FastTimeLabel1.enabled = true;
		FastTimeLabel2.enabled = true;
		FastTimeLabel3.enabled = true;
		FastTimeLabel4.enabled = true;
		FastTimeLabel5.enabled = true;

		// A single space marks a row with no message. The star-slot code below and Update both
		// compare against it.
		level1Message.text = " ";
		level2Message.text = " ";
		level3Message.text = " ";
		level4Message.text = " ";
		level5Message.text = " ";
		
		//Set Total Stars
		if(GameStartup.ScoreNeededLevel1Star2World[LocationSelected] == 0){
			Level1TotalStar[0].text = " ";
		}
		else{
			Level1TotalStar[0].text = GameStartup.ScoreNeededLevel1Star2World[LocationSelected].ToString();
		}
			
		if(GameStartup.ScoreNeededLevel1Star3World[LocationSelected] == 0){
			Level1TotalStar[1].text = " ";
		}
		else{
			Level1TotalStar[1].text = GameStartup.ScoreNeededLevel1Star3World[LocationSelected].ToString();
		}
		
		if(GameStartup.ScoreNeededLevel2Star2World[LocationSelected] == 0){
			Level2TotalStar[0].text = " ";
		}
		else{
			Level2TotalStar[0].text = GameStartup.ScoreNeededLevel2Star2World[LocationSelected].ToString();
		}
		if(GameStartup.ScoreNeededLevel2Star3World[LocationSelected] == 0){
			Level2TotalStar[1].text = " ";
		}
		else{
			Level2TotalStar[1].text = GameStartup.ScoreNeededLevel2Star3World[LocationSelected].ToString();
		}
		
		if(GameStartup.ScoreNeededLevel3Star2World[LocationSelected] == 0){
			Level3TotalStar[0].text = " ";
		}
		else{
			Level3TotalStar[0].text = GameStartup.ScoreNeededLevel3Star2World[LocationSelected].ToString();
		}
		if(GameStartup.ScoreNeededLevel3Star3World[LocationSelected] == 0){
			Level3TotalStar[1].text = " ";
		}
		else{
			Level3TotalStar[1].text = GameStartup.ScoreNeededLevel3Star3World[LocationSelected].ToString();
		}
		
		if(GameStartup.ScoreNeededLevel4Star2World[LocationSelected] == 0){
			Level4TotalStar[0].text = " ";
		}
		else{
			Level4TotalStar[0].text = GameStartup.ScoreNeededLevel4Star2World[LocationSelected].ToString();
		}
		if(GameStartup.ScoreNeededLevel4Star3World[LocationSelected] == 0){
			Level4TotalStar[1].text = " ";
		}
		else{
			Level4TotalStar[1].text = GameStartup.ScoreNeededLevel4Star3World[LocationSelected].ToString();
		}
		
		if(GameStartup.ScoreNeededLevel5Star2World[LocationSelected] == 0){
			Level5TotalStar[0].text = " ";
		}
		else{
			Level5TotalStar[0].text = GameStartup.ScoreNeededLevel5Star2World[LocationSelected].ToString();
		}
		if(GameStartup.ScoreNeededLevel5Star3World[LocationSelected] == 0){
			Level5TotalStar[1].text = " ";
		}
		else{
			Level5TotalStar[1].text = GameStartup.ScoreNeededLevel5Star3World[LocationSelected].ToString();
		}
		
		//Stars needed to unlock
		for (int i = 1; i <= 5; i ++) {
			if(i == 1){
				if(StarsNeededLevel1[LocationSelected] > totalStars){
					starsNeededLabel[i-1].color = new Color(.5f,.5f,.5f,1);
					starsNeededStaticLabel[i-1].color = new Color(.5f,.5f,.5f,1);
					newLevel[i-1].enabled = false;
					level1Message.text = "You need [ffc600]" + StarsNeededLevel1[LocationSelected].ToString () + " Stars[ffffff] to unlock.";
				}
				else{
					starsNeededLabel[i-1].color = new Color(1,1,1,1);
					starsNeededStaticLabel[i-1].color = new Color(1,1,1,1);		
					if(!GameStartup.Level1Visted[LocationSelected]){
						newLevel[i-1].enabled = true;
					}
					else{
						newLevel[i-1].enabled = false;
					}
				}
				
				//Not in Dev
				if(StarsNeededLevel1[LocationSelected] != 999){
					starsNeededLabel[i-1].text = StarsNeededLevel1[LocationSelected].ToString() + " Stars";
				}
				else{
					starsNeededLabel[i-1].text = "In Develeopment";
					level1Message.text = " ";
					starsNeededLabel[i-1].color = new Color(.2f, .2f, .2f, 1);
					starsNeededStaticLabel[i-1].color = new Color(.2f, .2f, .2f, 1);
				}
			}
			else if(i == 2){
				if(StarsNeededLevel2[LocationSelected] > totalStars){
					starsNeededLabel[i-1].color = new Color(.5f,.5f,.5f,1);
					starsNeededStaticLabel[i-1].color = new Color(.5f,.5f,.5f,1);
					newLevel[i-1].enabled = false;
					level2Message.text = "You need [ffc600]" + StarsNeededLevel2[LocationSelected].ToString () + " Stars[ffffff] to unlock.";
				}
				else{
					starsNeededLabel[i-1].color = new Color(1,1,1,1);
					starsNeededStaticLabel[i-1].color = new Color(1,1,1,1);
					if(!GameStartup.Level2Visted[LocationSelected]){
						newLevel[i-1].enabled = true;
					}
					else{
						newLevel[i-1].enabled = false;
					}
				}
				
				//Not in Dev
				if(StarsNeededLevel2[LocationSelected] != 999){
					starsNeededLabel[i-1].text = StarsNeededLevel2[LocationSelected].ToString() + " Stars";
				}
				else{
					starsNeededLabel[i-1].text = "In Develeopment";
					level2Message.text = " ";
					starsNeededLabel[i-1].color = new Color(.2f, .2f, .2f, 1);
					starsNeededStaticLabel[i-1].color = new Color(.2f, .2f, .2f, 1);
				}
			}
			else if(i == 3){
				if(StarsNeededLevel3[LocationSelected] > totalStars){
					starsNeededLabel[i-1].color = new Color(.5f,.5f,.5f,1);
					starsNeededStaticLabel[i-1].color = new Color(.5f,.5f,.5f,1);
					newLevel[i-1].enabled = false;
					level3Message.text = "You need [ffc600]" + StarsNeededLevel3[LocationSelected].ToString () + " Stars[ffffff] to unlock.";
				}
				else{
					starsNeededLabel[i-1].color = new Color(1,1,1,1);
					starsNeededStaticLabel[i-1].color = new Color(1,1,1,1);
					if(!GameStartup.Level3Visted[LocationSelected]){
						newLevel[i-1].enabled = true;
					}
					else{
						newLevel[i-1].enabled = false;
					}
				}
				
				//Not in Dev
				if(StarsNeededLevel3[LocationSelected] != 999){
					starsNeededLabel[i-1].text = StarsNeededLevel3[LocationSelected].ToString() + " Stars";
				}
				else{
					starsNeededLabel[i-1].text = "In Develeopment";
					level3Message.text = " ";
					starsNeededLabel[i-1].color = new Color(.2f, .2f, .2f, 1);
					starsNeededStaticLabel[i-1].color = new Color(.2f, .2f, .2f, 1);
				}
			}
			else if(i == 4){
				if(StarsNeededLevel4[LocationSelected] > totalStars){
					starsNeededLabel[i-1].color = new Color(.5f,.5f,.5f,1);
					starsNeededStaticLabel[i-1].color = new Color(.5f,.5f,.5f,1);
					newLevel[i-1].enabled = false;
					level4Message.text = "You need [ffc600]" + StarsNeededLevel4[LocationSelected].ToString () + " Stars[ffffff] to unlock.";
				}
				else{
					starsNeededLabel[i-1].color = new Color(1,1,1,1);
					starsNeededStaticLabel[i-1].color = new Color(1,1,1,1);
					if(!GameStartup.Level4Visted[LocationSelected]){
						newLevel[i-1].enabled = true;
					}
					else{
						newLevel[i-1].enabled = false;
					}
				}
				
				//Not in Dev
				if(StarsNeededLevel4[LocationSelected] != 999){
					starsNeededLabel[i-1].text = StarsNeededLevel4[LocationSelected].ToString() + " Stars";
				}
				else{
					starsNeededLabel[i-1].text = "In Develeopment";
					level4Message.text = " ";
					starsNeededLabel[i-1].color = new Color(.2f, .2f, .2f, 1);
					starsNeededStaticLabel[i-1].color = new Color(.2f, .2f, .2f, 1);
				}
			}
			else if(i == 5){
				if(StarsNeededLevel5[LocationSelected] > totalStars){
					starsNeededLabel[i-1].color = new Color(.5f,.5f,.5f,1);
					starsNeededStaticLabel[i-1].color = new Color(.5f,.5f,.5f,1);
					newLevel[i-1].enabled = false;
					level5Message.text = "You need [ffc600]" + StarsNeededLevel5[LocationSelected].ToString () + " Stars[ffffff] to unlock.";
				}
				else{
					starsNeededLabel[i-1].color = new Color(1,1,1,1);
					starsNeededStaticLabel[i-1].color = new Color(1,1,1,1);
					if(!GameStartup.Level5Visted[LocationSelected]){
						newLevel[i-1].enabled = true;
					}
					else{
						newLevel[i-1].enabled = false;
					}
				}
				
				//Not in Dev
				if(StarsNeededLevel5[LocationSelected] != 999){
					starsNeededLabel[i-1].text = StarsNeededLevel5[LocationSelected].ToString() + " Stars";
				}
				else{
					starsNeededLabel[i-1].text = "In Develeopment";
					level5Message.text = " ";
					starsNeededLabel[i-1].color = new Color(.2f, .2f, .2f, 1);
					starsNeededStaticLabel[i-1].color = new Color(.2f, .2f, .2f, 1);
				}
			}
			
			
						
			//Stars per level
			for (int starSlot = 0; starSlot < 3; starSlot ++) {
				if(i == 1){		
					if(WorldStarTotalLevel1[LocationSelected] >= starSlot + 1){
						level1Star[starSlot].enabled = true;
						level1Star[starSlot].atlas = additiveAtlas;
						level1Star[starSlot].spriteName = "Star Gold";
						if(starSlot > 0){
							Level1TotalStar[starSlot-1].color = new Color(1, .7f, 0f, 1);
						}
					}
					else{
						// Unearned slots use the normal atlas. In-development rows hide the slot,
						// while other rows show it grey. A row with no stars at all shows "play",
						// replaces a blank message with "Unlocked!" and hides its best-score
						// widgets.
						level1Star[starSlot].atlas = normalAtlas;
						if(StarsNeededLevel1[LocationSelected] != 999){
							level1Star[starSlot].enabled = true;
							level1Star[starSlot].spriteName = "Star Grey";
							//If there is no star, then the score reset should occur, or we will get phantom scores
							if(WorldStarTotalLevel1[LocationSelected] == 0){
								BestScore1.text = "play";
								if(level1Message.text == " "){
								level1Message.text = "[00ffff]Unlocked!";
								}
								BestScore1.enabled = false;
								BestTime1.enabled = false;
								HighScoreLabel1.SetActive (false);
								FastTimeLabel1.enabled = false;
							}
						}
						else{
							level1Star[starSlot].enabled = false;
						}
						// On a locked row, slot 1 turns slots 0 and 1 to Lock and slot 2 turns
						// slots 1 and 2, so all three slots show Lock. The threshold labels become
						// fully transparent, and the best widgets are hidden unless the row is in
						// development.
						if(starSlot > 0){
							if(StarsNeededLevel1[LocationSelected] <= totalStars){	
								Level1TotalStar[starSlot-1].color = new Color(.8f,.8f,.8f,1);
							}
							else{			
							Level1TotalStar[starSlot-1].color = new Color(.5f,.5f,.5f,0);
							level1Star[starSlot-1].spriteName = "Lock";
							level1Star[starSlot].spriteName = "Lock";
								if(StarsNeededLevel1[LocationSelected] != 999){
									BestScore1.text = "locked";
									BestScore1.enabled = false;
									BestTime1.enabled = false;
									HighScoreLabel1.SetActive (false);
									FastTimeLabel1.enabled = false;
								}
							}
						}
					}
				}
				else if(i == 2){				
					if(WorldStarTotalLevel2[LocationSelected] >= starSlot + 1){
						level2Star[starSlot].enabled = true;
						level2Star[starSlot].atlas = additiveAtlas;
						level2Star[starSlot].spriteName = "Star Gold";
						if(starSlot > 0){
							Level2TotalStar[starSlot-1].color = new Color(1, .7f, 0f, 1);
						}
					}
					else{
						level2Star[starSlot].atlas = normalAtlas;
						if(StarsNeededLevel2[LocationSelected] != 999){
							level2Star[starSlot].enabled = true;
							level2Star[starSlot].spriteName = "Star Grey";
							//If there is no star, then the score reset should occur, or we will get phantom scores
							if(WorldStarTotalLevel2[LocationSelected] == 0){
								BestScore2.text = "play";
								if(level2Message.text == " "){
									level2Message.text = "[00ffff]Unlocked!";
								}
								BestScore2.enabled = false;
								BestTime2.enabled = false;
								HighScoreLabel2.SetActive (false);
								FastTimeLabel2.enabled = false;
							}
						}
						else{
							level2Star[starSlot].enabled = false;
						}
						if(starSlot > 0){
							if(StarsNeededLevel2[LocationSelected] <= totalStars){	
								Level2TotalStar[starSlot-1].color = new Color(.8f,.8f,.8f,1);
							}
							else{	
								Level2TotalStar[starSlot-1].color = new Color(.5f,.5f,.5f,0);
								level2Star[starSlot-1].spriteName = "Lock";
								level2Star[starSlot].spriteName = "Lock";
								if(StarsNeededLevel2[LocationSelected] != 999){
									BestScore2.text = "locked";
									BestScore2.enabled = false;
									BestTime2.enabled = false;
									HighScoreLabel2.SetActive (false);
									FastTimeLabel2.enabled = false;
								}
							}
						}
					}
				}
				else if(i == 3){				
					if(WorldStarTotalLevel3[LocationSelected] >= starSlot + 1){
						level3Star[starSlot].enabled = true;
						level3Star[starSlot].atlas = additiveAtlas;
						level3Star[starSlot].spriteName = "Star Gold";
						if(starSlot > 0){
							Level3TotalStar[starSlot-1].color = new Color(1, .7f, 0f, 1);
						}
					}
					else{
						level3Star[starSlot].atlas = normalAtlas;
						if(StarsNeededLevel3[LocationSelected] != 999){
							level3Star[starSlot].enabled = true;
							level3Star[starSlot].spriteName = "Star Grey";
							//If there is no star, then the score reset should occur, or we will get phantom scores
							if(WorldStarTotalLevel3[LocationSelected] == 0){
								BestScore3.text = "play";
								if(level3Message.text == " "){
									level3Message.text = "[00ffff]Unlocked!";
								}
								BestScore3.enabled = false;
								BestTime3.enabled = false;
								HighScoreLabel3.SetActive (false);
								FastTimeLabel3.enabled = false;
							}
						}
						else{
							level3Star[starSlot].enabled = false;
						}
						if(starSlot > 0){
							if(StarsNeededLevel3[LocationSelected] <= totalStars){	
								Level3TotalStar[starSlot-1].color = new Color(.8f,.8f,.8f,1);
							}
							else{	
								Level3TotalStar[starSlot-1].color = new Color(.5f,.5f,.5f,0);
								level3Star[starSlot-1].spriteName = "Lock";
								level3Star[starSlot].spriteName = "Lock";
								if(StarsNeededLevel3[LocationSelected] != 999){
									BestScore3.text = "locked";
									BestScore3.enabled = false;
									BestTime3.enabled = false;
									HighScoreLabel3.SetActive (false);
									FastTimeLabel3.enabled = false;
								}
							}
						}
					}
				}
				else if(i == 4){				
					if(WorldStarTotalLevel4[LocationSelected] >= starSlot + 1){
						level4Star[starSlot].enabled = true;
						level4Star[starSlot].atlas = additiveAtlas;
						level4Star[starSlot].spriteName = "Star Gold";
						if(starSlot > 0){
							Level4TotalStar[starSlot-1].color = new Color(1, .7f, 0f, 1);
						}
					}
					else{
						level4Star[starSlot].atlas = normalAtlas;
						if(StarsNeededLevel4[LocationSelected] != 999){
							level4Star[starSlot].enabled = true;
							level4Star[starSlot].spriteName = "Star Grey";
							//If there is no star, then the score reset should occur, or we will get phantom scores
							if(WorldStarTotalLevel4[LocationSelected] == 0){
								BestScore4.text = "play";
								if(level4Message.text == " "){
									level4Message.text = "[00ffff]Unlocked!";
								}
								BestScore4.enabled = false;
								BestTime4.enabled = false;
								HighScoreLabel4.SetActive (false);
								FastTimeLabel4.enabled = false;
							}
						}
						else{
							level4Star[starSlot].enabled = false;
						}
						if(starSlot > 0){
							if(StarsNeededLevel4[LocationSelected] <= totalStars){	
								Level4TotalStar[starSlot-1].color = new Color(.8f,.8f,.8f,1);
							}
							else{	
								Level4TotalStar[starSlot-1].color = new Color(.5f,.5f,.5f,0);
								level4Star[starSlot-1].spriteName = "Lock";
								level4Star[starSlot].spriteName = "Lock";
								if(StarsNeededLevel4[LocationSelected] != 999){
									BestScore4.text = "locked";
									BestScore4.enabled = false;
									BestTime4.enabled = false;
									HighScoreLabel4.SetActive (false);
									FastTimeLabel4.enabled = false;
								}
							}
						}
					}
				}
				else if(i == 5){				
					if(WorldStarTotalLevel5[LocationSelected] >= starSlot + 1){
						level5Star[starSlot].enabled = true;
						level5Star[starSlot].atlas = additiveAtlas;
						level5Star[starSlot].spriteName = "Star Gold";
						if(starSlot > 0){
							Level5TotalStar[starSlot-1].color = new Color(1, .7f, 0f, 1);
						}
					}
					else{
						level5Star[starSlot].atlas = normalAtlas;
						if(StarsNeededLevel5[LocationSelected] != 999){
							level5Star[starSlot].enabled = true;
							level5Star[starSlot].spriteName = "Star Grey";
							//If there is no star, then the score reset should occur, or we will get phantom scores
							if(WorldStarTotalLevel5[LocationSelected] == 0){
								BestScore5.text = "play";
								if(level5Message.text == " "){
									level5Message.text = "[00ffff]Unlocked!";
								}
								BestScore5.enabled = false;
								BestTime5.enabled = false;
								HighScoreLabel5.SetActive (false);
								FastTimeLabel5.enabled = false;
							}
						}
						else{
							level5Star[starSlot].enabled = false;
						}
						if(starSlot > 0){
							if(StarsNeededLevel5[LocationSelected] <= totalStars){	
								Level5TotalStar[starSlot-1].color = new Color(.8f,.8f,.8f,1);
							}
							else{	
								Level5TotalStar[starSlot-1].color = new Color(.5f,.5f,.5f,0);
								level5Star[starSlot-1].spriteName = "Lock";
								level5Star[starSlot].spriteName = "Lock";
								if(StarsNeededLevel5[LocationSelected] != 999){
									BestScore5.text = "locked";
									BestScore5.enabled = false;
									BestTime5.enabled = false;
									HighScoreLabel5.SetActive (false);
									FastTimeLabel5.enabled = false;
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Per-frame input and visuals. Without a popup it handles, in order: the zoomed level list or
	/// the unzoomed reset, the world name, counters, the camera hold, line fades and blinking, the
	/// particle fast-forward, zoom and Back input, world scale animations, and world navigation.
	/// With a popup it handles only the difficulty or Yes/No window. The Select and Back latches
	/// are cleared last.
	/// </summary>
	void Update () {
		if(!popUpWindowOn){
			
			// Sets the UI camera to clear nothing while no popup is up.
			if(uiCam.clearFlags != CameraClearFlags.Nothing){
					uiCam.clearFlags = CameraClearFlags.Nothing;
			}
			
		if(MapZoomed){
			// The Yes/No popup appears when every earned star comes from world 0's first level,
			// level 5 of world 0 is unvisited, at least one star exists, and beatLevelCanPopup is
			// still set.
			if(totalStars == WorldStarTotalLevel1[0] & beatLevelCanPopup & !GameStartup.Level5Visted[0] & totalStars > 0){
				beatLevelIsPoppedUp = true;
				popUpWindowOn = true;
			}
			SelectALabel.text = "Select a level.";
			// A best-score label shows only on its selected row, and only when that row's score
			// text is not empty. "play" and "locked" count as text.
			if (BestScore1.text == string.Empty || LevelSelected != 1) {
				BestLabel1.PlayReverse ();
			} else {
				BestLabel1.PlayForward ();
			}
			
			if (BestScore2.text == string.Empty || LevelSelected != 2) {
				BestLabel2.PlayReverse ();
			} else {
				BestLabel2.PlayForward ();
			}
			
			if (BestScore3.text == string.Empty || LevelSelected != 3) {
				BestLabel3.PlayReverse ();
			} else {
				BestLabel3.PlayForward ();
			}
			
			if (BestScore4.text == string.Empty || LevelSelected != 4) {
				BestLabel4.PlayReverse ();
			} else {
				BestLabel4.PlayForward ();
			}
			
			if (BestScore5.text == string.Empty || LevelSelected != 5) {
				BestLabel5.PlayReverse ();
			} else {
				BestLabel5.PlayForward ();
			}
			
			HighlightTween.PlayForward();
			//Select level

			if(Input.GetAxis("Vertical") < -0.5 & !vertAxisPressed){
				myAudio[1].volume = 0.1f;
				myAudio[1].pitch = 1.6f;
				myAudio[1].Play();
				vertAxisPressed = true;
				LevelSelected++;
				if(LevelSelected >= 6){
					LevelSelected = 1;
				}
			}
			else if(Input.GetAxis("Vertical") > 0.5 & !vertAxisPressed){
				myAudio[1].volume = 0.1f;
				myAudio[1].pitch = 1.6f;
				myAudio[1].Play();
				vertAxisPressed = true;
				LevelSelected--;
				if(LevelSelected <= 0){
					LevelSelected = 5;
				}
			}
			else if(Input.GetAxis("Vertical") < 0.5 & Input.GetAxis("Vertical") > -0.5){
				vertAxisPressed = false;
			}
			
			// StarPulse shows while the row's message is a lock message, meaning neither a single
			// space nor "[00ffff]Unlocked!".
			if(LevelSelected == 1){
				if(level1Message.text != " " & level1Message.text != "[00ffff]Unlocked!"){
					StarPulse.SetActive (true);
				}
				else{
					StarPulse.SetActive (false);
				}
				// Shows the saved best score and time once the level has a score. The time is
				// rounded to milliseconds, seconds are taken mod 60 with a leading 0 under 10, and
				// whole minutes are prefixed when nonzero. For example, 125 seconds gives "2:05"
				// and 42 gives "42".
				if(GameStartup.WorldScoreTotalLevel1[LocationSelected] > 0){
					BestScore1.text = GameStartup.WorldScoreTotalLevel1[LocationSelected].ToString();

					string seconds = (Mathf.Round(GameStartup.WorldTimeTotalLevel1[LocationSelected] * 1000f) / 1000f % 60).ToString();
					if ((Mathf.Round(GameStartup.WorldTimeTotalLevel1[LocationSelected] * 1000f) / 1000f % 60) < 10) {
						seconds = "0" + seconds;
					}
					float minutes = Mathf.Floor(GameStartup.WorldTimeTotalLevel1[LocationSelected] / 60);
					if (minutes != 0) {
						BestTime1.text = minutes + ":" + seconds;
					} else {
						BestTime1.text = seconds;
					}
				}

				// Highlight target Y for row 1. Each later row sits about 0.17 lower.
				LevelSelectYposition = 18.176f;
				// Select opens the difficulty popup only when all of these hold: the row is
				// unlocked, the camera is still, the fader is off, the press is new, and no
				// auto-select is running. powerRank is the level column used in powerRankings.
				if(Input.GetButton("Select") & !MapCameraAnimation.isPlaying & StarsNeededLevel1[LocationSelected] <= totalStars & !Fader.enabled & !selectHit & !autoSelecting){
					selectHit = true;
					int powerRank = 1;
					if(LocationSelected == 0){
						
						// The rank check only toggles the warning, and the popup opens either way.
						// The world branches differ only in the scene name they store.
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Terradomus - Level 1";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 1){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Katora - Level 1";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 2){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Debris Field - Level 1";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 3){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Eremos - Level 1";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 4){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Telma - Level 1";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 5){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Nimbulos - Level 1";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 6){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Glacia - Level 1";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 7){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Plousia - Level 1";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 8){
						
						// This world's level 1 needs no rank, so the warning of an earlier choice
						// is hidden.
						rankLow.SetActive(false);
						levelloadName = "Magmir - Level 1";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 9){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Zirgonian Mega Star Ship - Level 1";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 10){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Black Hole - Level 1";
						//select options accordingly
						OpenDifficultyPopup();
					}
				}
				else if(Input.GetButton("Select") & !MapCameraAnimation.isPlaying & !Fader.enabled & MapZoomed & !selectHit & !selectHit & !autoSelecting){
					myAudio[3].Play();
				}
			}
			else if(LevelSelected == 2){
				// Rows 2 to 5 repeat row 1's logic with their own labels, thresholds, highlight Y
				// and powerRank column.
				if(level2Message.text != " " & level2Message.text != "[00ffff]Unlocked!"){
					StarPulse.SetActive (true);
				}
				else{
					StarPulse.SetActive (false);
				}
				if(GameStartup.WorldScoreTotalLevel2[LocationSelected] > 0){
					BestScore2.text = GameStartup.WorldScoreTotalLevel2[LocationSelected].ToString();

					string seconds = (Mathf.Round(GameStartup.WorldTimeTotalLevel2[LocationSelected] * 1000f) / 1000f % 60).ToString();
					if ((Mathf.Round(GameStartup.WorldTimeTotalLevel2[LocationSelected] * 1000f) / 1000f % 60) < 10) {
						seconds = "0" + seconds;
					}
					float minutes = Mathf.Floor(GameStartup.WorldTimeTotalLevel2[LocationSelected] / 60);
					if (minutes != 0) {
						BestTime2.text = minutes + ":" + seconds;
					} else {
						BestTime2.text = seconds;
					}
				}

				LevelSelectYposition = 18.009f;
				if(Input.GetButton("Select") & !MapCameraAnimation.isPlaying & StarsNeededLevel2[LocationSelected] <= totalStars & !Fader.enabled & !selectHit & !autoSelecting){
					selectHit = true;
					int powerRank = 2;
					if(LocationSelected == 0){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Terradomus - Level 2";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 1){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Katora - Level 2";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 2){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Debris Field - Level 2";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 3){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Eremos - Level 2";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 4){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Telma - Level 2";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 5){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Nimbulos - Level 2";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 6){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Glacia - Level 2";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 7){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Plousia - Level 2";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 8){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Magmir - Level 2";
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 9){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Zirgonian Mega Star Ship - Level 2";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 10){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Black Hole - Level 2";
						//select options accordingly
						OpenDifficultyPopup();
					}
	
				}
				else if(Input.GetButton("Select") & !MapCameraAnimation.isPlaying & !Fader.enabled & MapZoomed & !selectHit & !autoSelecting){
					myAudio[3].Play();
				}
			}
			else if(LevelSelected == 3){
				if(level3Message.text != " " & level3Message.text != "[00ffff]Unlocked!"){
					StarPulse.SetActive (true);
				}
				else{
					StarPulse.SetActive (false);
				}
				if(GameStartup.WorldScoreTotalLevel3[LocationSelected] > 0){
					BestScore3.text = GameStartup.WorldScoreTotalLevel3[LocationSelected].ToString();

					string seconds = (Mathf.Round(GameStartup.WorldTimeTotalLevel3[LocationSelected] * 1000f) / 1000f % 60).ToString();
					if ((Mathf.Round(GameStartup.WorldTimeTotalLevel3[LocationSelected] * 1000f) / 1000f % 60) < 10) {
						seconds = "0" + seconds;
					}
					float minutes = Mathf.Floor(GameStartup.WorldTimeTotalLevel3[LocationSelected] / 60);
					if (minutes != 0) {
						BestTime3.text = minutes + ":" + seconds;
					} else {
						BestTime3.text = seconds;
					}
				}

				LevelSelectYposition = 17.840f;
				if(Input.GetButton("Select") & !MapCameraAnimation.isPlaying & StarsNeededLevel3[LocationSelected] <= totalStars & !Fader.enabled & !selectHit & !autoSelecting){
					selectHit = true;
					int powerRank = 3;
					if(LocationSelected == 0){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Terradomus - Level 3";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 1){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Katora - Level 3";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 2){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Debris Field - Level 3";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 3){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Eremos - Level 3";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 4){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Telma - Level 3";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 5){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Nimbulos - Level 3";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 6){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Glacia - Level 3";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 7){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Plousia - Level 3";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 8){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Magmir - Level 3";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 9){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Zirgonian Mega Star Ship - Level 3";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 10){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Black Hole - Level 3";
						//select options accordingly
						OpenDifficultyPopup();
					}
				}
				else if(Input.GetButton("Select") & !MapCameraAnimation.isPlaying & !Fader.enabled & MapZoomed & !selectHit & !autoSelecting){
					myAudio[3].Play();
				}
			}
			else if(LevelSelected == 4){
				if(level4Message.text != " " & level4Message.text != "[00ffff]Unlocked!"){
					StarPulse.SetActive (true);
				}
				else{
					StarPulse.SetActive (false);
				}
				if(GameStartup.WorldScoreTotalLevel4[LocationSelected] > 0){
					BestScore4.text = GameStartup.WorldScoreTotalLevel4[LocationSelected].ToString();

					string seconds = (Mathf.Round(GameStartup.WorldTimeTotalLevel4[LocationSelected] * 1000f) / 1000f % 60).ToString();
					if ((Mathf.Round(GameStartup.WorldTimeTotalLevel4[LocationSelected] * 1000f) / 1000f % 60) < 10) {
						seconds = "0" + seconds;
					}
					float minutes = Mathf.Floor(GameStartup.WorldTimeTotalLevel4[LocationSelected] / 60);
					if (minutes != 0) {
						BestTime4.text = minutes + ":" + seconds;
					} else {
						BestTime4.text = seconds;
					}
				}

				LevelSelectYposition = 17.671f;
				if(Input.GetButton("Select") & !MapCameraAnimation.isPlaying & StarsNeededLevel4[LocationSelected] <= totalStars & !Fader.enabled & !selectHit & !autoSelecting){
					selectHit = true;
					int powerRank = 4;
					if(LocationSelected == 0){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Terradomus - Level 4";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 1){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Katora - Level 4";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 2){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Debris Field - Level 4";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 3){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Eremos - Level 4";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 4){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Telma - Level 4";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 5){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Nimbulos - Level 4";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 6){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Glacia - Level 4";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 7){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Plousia - Level 4";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 8){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Magmir - Level 4";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 9){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Zirgonian Mega Star Ship - Level 4";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 10){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Black Hole - Level 4";
						//select options accordingly
						OpenDifficultyPopup();
					}
				}
				else if(Input.GetButton("Select") & !MapCameraAnimation.isPlaying & !Fader.enabled & MapZoomed & !selectHit & !autoSelecting){
					myAudio[3].Play();
				}
			}
			else if(LevelSelected == 5){
				if(level5Message.text != " " & level5Message.text != "[00ffff]Unlocked!"){
					StarPulse.SetActive (true);
				}
				else{
					StarPulse.SetActive (false);
				}
				if(GameStartup.WorldScoreTotalLevel5[LocationSelected] > 0){
					BestScore5.text = GameStartup.WorldScoreTotalLevel5[LocationSelected].ToString();

					string seconds = (Mathf.Round(GameStartup.WorldTimeTotalLevel5[LocationSelected] * 1000f) / 1000f % 60).ToString();
					if ((Mathf.Round(GameStartup.WorldTimeTotalLevel5[LocationSelected] * 1000f) / 1000f % 60) < 10) {
						seconds = "0" + seconds;
					}
					float minutes = Mathf.Floor(GameStartup.WorldTimeTotalLevel5[LocationSelected] / 60);
					if (minutes != 0) {
						BestTime5.text = minutes + ":" + seconds;
					} else {
						BestTime5.text = seconds;
					}
				}

				LevelSelectYposition = 17.502f;
				if(Input.GetButton("Select") & !MapCameraAnimation.isPlaying & StarsNeededLevel5[LocationSelected] <= totalStars & !Fader.enabled & !selectHit & !autoSelecting){
					selectHit = true;
					// Row 5 stores each world's Boss scene name.
					int powerRank = 5;
					if(LocationSelected == 0){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Terradomus - Boss";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 1){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Katora - Boss";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 2){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Debris Field - Boss";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 3){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Eremos - Boss";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 4){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Telma - Boss";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 5){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Nimbulos - Boss";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 6){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Glacia - Boss";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 7){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Plousia - Boss";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 8){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Magmir - Boss";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 9){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Zirgonian Mega Star Ship - Boss";
						//select options accordingly
						OpenDifficultyPopup();
					}
					else if(LocationSelected == 10){
						
						if(powerRankings[LocationSelected, powerRank] > PlayerSetup.shipRank){
							rankLow.SetActive(true);
						}
						else{
							rankLow.SetActive(false);
						}
						
						levelloadName = "Black Hole - Boss";
						//select options accordingly
						OpenDifficultyPopup();
					}
				}
				else if(Input.GetButton("Select") & !MapCameraAnimation.isPlaying & !Fader.enabled & MapZoomed & !selectHit & !autoSelecting){
					myAudio[3].Play();
				}
			}
			// Eases toward the target by moving 20 × deltaTime of the remaining gap each frame.
			// For example, going from 18.176 to 18.009 at 0.016 s per frame, the first step is
			// about −0.053. The running value is written back as Y, so it matches the current Y
			// after each frame.
			LevelSelectYpositionActual += (LevelSelectYposition - HighlightTransform.position.y) * Time.deltaTime * 20;
			HighlightTransform.position = new Vector3(HighlightTransform.position.x,	LevelSelectYpositionActual,	HighlightTransform.position.z);
		}
		else {
			// When unzoomed, this disarms the Yes/No popup, hides the row visuals, and parks the
			// highlight on row 1 so the next zoom starts there.
			beatLevelCanPopup = false;
			StarPulse.SetActive (false);
			SelectALabel.text = "Select a world.";
			HighlightTween.PlayReverse();
			LevelSelected = 1;
			LevelSelectYpositionActual = 18.176f;
			
			BestLabel1.PlayReverse ();
			BestLabel2.PlayReverse ();
			BestLabel3.PlayReverse ();
			BestLabel4.PlayReverse ();
			BestLabel5.PlayReverse ();
		}
		
		//Gets World Name
		if (LocationSelected == 0){
			worldName.text = "Terradomus";
		}
		else if (LocationSelected == 1){
			worldName.text = "Katora";
		}
		else if (LocationSelected == 2){
			worldName.text = "Debris Field";
		}
		else if (LocationSelected == 3){
			worldName.text = "Eremos";
		}
		else if (LocationSelected == 4){
			worldName.text = "Telma";
		}
		else if (LocationSelected == 5){
			worldName.text = "Nimbulos";
		}
		else if (LocationSelected == 6){
			worldName.text = "Glacia";
		}
		else if (LocationSelected == 7){
			worldName.text = "Plousia";
		}
		else if (LocationSelected == 8){
			worldName.text = "Magmir";
		}
		else if (LocationSelected == 9){
			worldName.text = "Zirgonia";
		}
		else if (LocationSelected == 10){
			worldName.text = "Black Hole";
		}
		
		// These counters drop every frame, and the navigation code below resets them.
		hitCooldownVert --;
		hitCooldownHori --;
		disableAxis --;
		
		// While zoomed, if the world's camera clip has stopped, it restarts at time 1 at normal
		// speed and crossfades in over 0.5 s. This holds the camera at time 1, the point zoomOut
		// rewinds from.
		if(!MapCameraAnimation.IsPlaying(animationNames[LocationSelected]) & MapZoomed){
			MapCameraAnimation[animationNames[LocationSelected]].speed = 1f;
			MapCameraAnimation[animationNames[LocationSelected]].time = 1f;
			MapCameraAnimation.CrossFade(animationNames[LocationSelected], .5f);	
		}
		
		if (MapZoomed) {
			// While zoomed, lines shrink by 1 per second from 0.5 and go fully transparent once
			// the width reaches 0 or below. While unzoomed, they grow by 0.6 per second back to
			// 0.5, which takes about 0.83 s from zero.
			if (lineWidth > 0) {
				lineWidth -= Time.deltaTime;
				for (int i = 0; i < 14; i++) {
					lineRenderers [i].SetWidth (lineWidth, lineWidth);
				}
			} else {
				for (int i = 0; i < 14; i++) {
					lineRenderers [i].SetColors (new Color (0, 1, 0, 0), new Color (0, 1, 0, 0));	
				}
			}
		} else {
			if (lineWidth < 0.5f) {
				lineWidth += Time.deltaTime * .6f;
				for (int i = 0; i < 14; i++) {
					lineRenderers [i].SetWidth (lineWidth, lineWidth);
				}
			}
		}

		if (!MapZoomed) {
			for (int i = 0; i < 14; i ++) {
				// A line touching the selected world is lit solid once disableAxis reaches −20;
				// before that it shows only every fourth frame, so it blinks right after a move.
				// All other lines are transparent.
				if(locations[LocationSelected].transform.position == lineRendererLocations[i*2] || 
						locations[LocationSelected].transform.position == 
						lineRendererLocations[i*2+1]){
					if(disableAxis <= -20 || Time.frameCount % 4 == 0 || MapZoomed){
						lineRenderers[i].SetColors(new Color(1, 0, 1, 1), new Color(1, 0, 1, 1));
					}
					else{
						lineRenderers[i].SetColors(new Color(1, 0, 1, 0), new Color(1, 0, 1, 0));
					}
				}
				else{
					lineRenderers[i].SetColors(new Color(1, 0, 1, 0), new Color(1, 0, 1, 0));
				}
			}
		}
		
		// Fast-forwards the particle systems started by zoomIn by 100 seconds so the field appears
		// already filled. The flag clears in the same frame, so this runs once per zoom-in.
		if(buildPsys){
			psysBuildTime = 100;
			if(LocationSelected == 2){
				debrisPsys.Simulate(psysBuildTime);
			}
			else if(LocationSelected == 7){
				plousiaPsys1.Simulate(psysBuildTime);
				plousiaPsys2.Simulate(psysBuildTime);
				plousiaPsys3.Simulate(psysBuildTime);
				plousiaPsys4.Simulate(psysBuildTime);
				plousiaPsys5.Simulate(psysBuildTime);
			}
			else if(LocationSelected == 9){
				mssPsys.Simulate(psysBuildTime);
			}
			
			if(psysBuildTime >= 100){
				psysBuildTime = 0;
				buildPsys = false;
			}
		}
		
			// The auto-select zoom waits until the zoom-out clip has finished.
			if (!MapZoomed) {
				if (!MapCameraAnimation.isPlaying) {
					if (autoSelectZoomPending) {
						autoSelectZoomPending = false;
						zoomIn ();
					}
				}
			}
		
		// A new Select on the unzoomed map zooms into the current world, once the camera is still.
		if (Input.GetButton ("Select") & !MapZoomed & !MapCameraAnimation.isPlaying & !autoSelecting) {		
			if (Input.GetButton ("Select") & !selectHit) {
				selectHit = true; 
				zoomIn();
			}
		}
		else if (Input.GetButton ("Select") & MapZoomed & !selectHit & !autoSelecting) {		
			selectHit = true;
			MapCameraAnimation[animationNames[LocationSelected]].speed += Time.deltaTime * 3;
			if(LocationSelected != 10){
				locations [LocationSelected].animation["Select Scale"].speed += -.2f * (Time.deltaTime * 3);
			}
		}
		// Back while zoomed zooms out. Back on the unzoomed map pushes the camera clip backward
		// faster and, once the clip has stopped, fades out and loads "Menu". Keeping Back held
		// after a zoom-out therefore leads on to the menu load in the following frames.
		if (Input.GetButton ("Back") & MapZoomed & !backHit & !autoSelecting) {
			zoomOut();
		}
		else if (Input.GetButton ("Back") & !MapZoomed & !autoSelecting) {	
			MapCameraAnimation[animationNames[LocationSelected]].speed -= Time.deltaTime * 3;
			if(LocationSelected != 10){
				locations [LocationSelected].animation["Select Scale"].speed -= -.2f * (Time.deltaTime * 3);
			}
			if(!MapCameraAnimation.isPlaying){
				levelloadName = "Menu";
				StartCoroutine (LoadLevelAfterFade ());
			}
		}
		
		//Intro animation
		if(LocationSelected != 10){
			if(!MapZoomed && locations [LocationSelected].animation["Select Scale"].time <= 0 && MapCameraAnimation[animationNames[LocationSelected]].time <= 0){
				locations [LocationSelected].animation["Select Scale"].time = 0;
				locations [LocationSelected].animation["Select Scale"].speed = 1;
				locations [LocationSelected].animation.Play ("Select Scale");
			}
		}
		else if(lensFlare.brightness == 0.54f){
			lensFlare.brightness = 0.58f;
		}
		
		//Select ALL
		if(!MapZoomed){
			// Worlds other than the selected one whose scale animation is past 0.2 are played
			// backward from 0.2. World 10's flare drops back to 0.54 when it is not selected.
			for(int i = 0; i <= 10; i ++){	
				if(i != 10){
					if(locations[i].animation["Select Scale"].time > .2f && LocationSelected != i){
						locations[i].animation["Select Scale"].time = .2f;
						locations[i].animation["Select Scale"].speed = -1f;
						locations[i].animation.Play("Select Scale");
					}
				}
				else if(lensFlare.brightness == 0.58f && LocationSelected != 10){
						lensFlare.brightness = 0.54f;
				}
			}
		}
		
		locationSelectedBefore = LocationSelected;
		//Player World select
		if(!MapCameraAnimation.isPlaying){
			if(!autoSelecting){
				
				// Horizontal neighbours. Right: 0→2, 1→3, 2→4, 3→10, 5→7, 6→8, 7→9, 10→6. Left:
				// 2→0, 3→1, 4→2, 6→10, 7→5, 8→6, 9→7, 10→3. Other worlds stay where they are,
				// though the sound settings are still changed.
				if(Input.GetAxis("Horizontal") > .5 || Input.GetAxis("Horizontal") < -.5){
					if(disableAxis <= 0){
						if(Input.GetAxis("Horizontal") > .5 && hitCooldownHori <= 0){
							myAudio[1].volume = .22f;
							myAudio[1].pitch = 1.1f;
							if(LocationSelected == 0){
								LocationSelected = 2;
								myAudio[1].Play();
							}
							else if(LocationSelected == 1){
								LocationSelected = 3;
								myAudio[1].Play();
							}
							else if(LocationSelected == 2){
								LocationSelected = 4;
								myAudio[1].Play();
							}
							else if(LocationSelected == 3){
								LocationSelected = 10;
								myAudio[1].Play();
							}
							else if(LocationSelected == 5){
								LocationSelected = 7;
								myAudio[1].Play();
							}
							else if(LocationSelected == 6){
								LocationSelected = 8;
								myAudio[1].Play();
							}
							else if(LocationSelected == 7){
								LocationSelected = 9;
								myAudio[1].Play();
							}
							else if(LocationSelected == 10){
								LocationSelected = 6;
								myAudio[1].Play();
							}
						}
						else if(Input.GetAxis("Horizontal") < -.5 && hitCooldownHori <= 0){
							myAudio[1].volume = .22f;
							myAudio[1].pitch = 1.1f;
							if(LocationSelected == 2){
								LocationSelected = 0;
								myAudio[1].Play();
							}
							else if(LocationSelected == 3){
								LocationSelected = 1;
								myAudio[1].Play();
							}
							else if(LocationSelected == 4){
								LocationSelected = 2;
								myAudio[1].Play();
							}
							else if(LocationSelected == 6){
								LocationSelected = 10;
								myAudio[1].Play();
							}
							else if(LocationSelected == 7){
								LocationSelected = 5;
								myAudio[1].Play();
							}
							else if(LocationSelected == 8){
								LocationSelected = 6;
								myAudio[1].Play();
							}
							else if(LocationSelected == 9){
								LocationSelected = 7;
								myAudio[1].Play();
							}
							else if(LocationSelected == 10){
								LocationSelected = 3;
								myAudio[1].Play();
							}
						}
					}
					hitCooldownHori = 2;
				}
				// A horizontal move sets disableAxis here, which blocks a vertical move in the
				// same frame.
				if(LocationSelected != locationSelectedBefore){
					disableAxis = 5;
				}
				
				// Vertical neighbours. Up: 0→1, 2→3, 3→5, 4→6, 6→7, 8→9. Down reverses each of
				// these.
				if(Input.GetAxis("Vertical") > .5 || Input.GetAxis("Vertical") < -.5){
					if(disableAxis <= 0){
						if(Input.GetAxis("Vertical") > .5 && hitCooldownVert <= 0){
							myAudio[1].volume = .22f;
							myAudio[1].pitch = 1.1f;
						if(LocationSelected == 0){
							LocationSelected = 1;
							myAudio[1].Play();
						}
						else if(LocationSelected == 2){
							LocationSelected = 3;
							myAudio[1].Play();
						}
						else if(LocationSelected == 3){
							LocationSelected = 5;
							myAudio[1].Play();
						}
						else if(LocationSelected == 4){
							LocationSelected = 6;
							myAudio[1].Play();
						}
						else if(LocationSelected == 6){
							LocationSelected = 7;
							myAudio[1].Play();
						}
						else if(LocationSelected == 8){
							LocationSelected = 9;
							myAudio[1].Play();
						}
					}
					else if(Input.GetAxis("Vertical") < -.5 && hitCooldownVert <= 0){
						myAudio[1].volume = .22f;
						myAudio[1].pitch = 1.1f;
						if(LocationSelected == 1){
							LocationSelected = 0;
							myAudio[1].Play();
						}
						else if(LocationSelected == 3){
							LocationSelected = 2;
							myAudio[1].Play();
						}
						else if(LocationSelected == 5){
							LocationSelected = 3;
							myAudio[1].Play();
						}
						else if(LocationSelected == 6){
							LocationSelected = 4;
							myAudio[1].Play();
						}
						else if(LocationSelected == 7){
							LocationSelected = 6;
							myAudio[1].Play();
						}
						else if(LocationSelected == 9){
							LocationSelected = 8;
							myAudio[1].Play();
						}
					}
					}
					hitCooldownVert = 2;
				}
				
				// Compared with the value from before both blocks, so UpdateStars runs after
				// either a horizontal or a vertical change.
				if(LocationSelected != locationSelectedBefore){
					disableAxis = 5;
					UpdateStars();
				}
			}
				//Automatically when gotten all stars
				else if(!autoSelectStarted){
					// Auto-select, reached once the Yes choice has zoomed out and the camera clip
					// has stopped. It jumps to world 1, rebuilds that world's rows, and lets
					// AutoSelecting request the zoom-in.
					autoSelectStarted = true;
					myAudio[1].volume = .22f;
					myAudio[1].pitch = 1.1f;
					LocationSelected = 1;
					UpdateStars();
					myAudio[1].Play ();
					StartCoroutine(AutoSelecting ());
				}
			}
		}
		else{
			// Difficulty popup. Any difficulty other than 1 or 2 is shown and stored as 0. Left
			// and right step it within 0 to 2, one step per push.
			if(!beatLevelIsPoppedUp){
				popUpWindow.PlayForward();
				if(PlayerSetup.difficulty != 1 & PlayerSetup.difficulty != 2){
					popUpWindowDesc.text = "Minimal scoring potential";
					PlayerSetup.difficulty = 0;
					highlightEasy.PlayForward();
					highlightMedium.PlayReverse();
					highlightHard.PlayReverse();
				}
				
				if(PlayerSetup.difficulty == 1){
					popUpWindowDesc.text = "Low scoring potential";
					highlightEasy.PlayReverse();
					highlightMedium.PlayForward();
					highlightHard.PlayReverse();
				}
				else if(PlayerSetup.difficulty == 2){
					popUpWindowDesc.text = "High scoring potential";
					highlightEasy.PlayReverse();
					highlightMedium.PlayReverse();
					highlightHard.PlayForward();
				}
				
				if(Input.GetAxis("Horizontal") > .5 & !horiPressed){
					horiPressed = true;
					if(PlayerSetup.difficulty != 2){
						myAudio[1].Play ();
						PlayerSetup.difficulty ++;
					}
				}
				else if(Input.GetAxis("Horizontal") < -.5 & !horiPressed){
					horiPressed = true;
					if(PlayerSetup.difficulty != 0){
						myAudio[1].Play ();
						PlayerSetup.difficulty --;
					}
				}
				
				// Back closes the popup and returns to the level list.
				if(Input.GetButton("Back") & !backHit & !autoSelecting){
					backHit = true;
					popUpWindow.PlayReverse();
					popUpWindowOn = false;
				}
				// Confirms the difficulty and starts the fade and load for levelloadName.
				if (Input.GetButton ("Select") & !selectHit & !autoSelecting) {	
					selectHit = true;
					myAudio[2].Play ();
					//Fade out
					StartCoroutine (LoadLevelAfterFade());
				}
		}
			else{
				// Yes/No popup. Left picks Yes and right picks No, with Yes as the default.
				beatLevelFocusObject.SetActive(true);
				beatLevelPopup.PlayForward();
				beatLevelFocus.PlayForward();
				
				if(Input.GetAxis("Horizontal") > .5 & !horiPressed){
					horiPressed = true;
					if(beatLevelYesSelected){
						myAudio[1].Play ();
						beatLevelYesSelected = false;
					}
				}
				else if(Input.GetAxis("Horizontal") < -.5 & !horiPressed){
					horiPressed = true;
					if(!beatLevelYesSelected){
						myAudio[1].Play ();
						beatLevelYesSelected = true;
					}
				}
				
				if(beatLevelYesSelected){
					beatLevelHighlightYes.PlayForward();
					beatLevelHighlightNo.PlayReverse();
				}
				else{
					beatLevelHighlightYes.PlayReverse();
					beatLevelHighlightNo.PlayForward();
				}
				
				// & binds tighter than ||, so either a new Back, or a new Select outside
				// auto-select, closes the popup. The popup cannot return in this scene afterwards,
				// and a Yes choice zooms out and starts auto-select.
				if(Input.GetButton("Back") & !backHit || Input.GetButton ("Select") & !selectHit & !autoSelecting){
					backHit = true;
					selectHit = true;
					beatLevelIsPoppedUp = false;
					beatLevelPopup.PlayReverse();
					beatLevelFocus.PlayReverse();
					beatLevelCanPopup = false;
					popUpWindowOn = false;
					myAudio[2].Play ();
					if(beatLevelYesSelected){
						StartCoroutine (ZoomOutAfterDelay());
						autoSelecting = true;
					}
				}
			}
			if(Input.GetAxis("Horizontal") > -.5 & Input.GetAxis("Horizontal") < .5){
				horiPressed = false;
			}
		}
		
		//Hit button
		if(!Input.GetButton("Select")){
			// The latches clear only when the button is up, after every check this frame, so a
			// held button is handled once per press.
			selectHit = false;
		}
		if(!Input.GetButton("Back")){
			backHit = false;
		}
	}
	
	/// <summary>
	/// Switches to the level list for LocationSelected. It hides the new markers, plays the zoom
	/// sounds, raises the music and sets MapZoomed. It then starts the world's particles from time
	/// 0 for the next Update to fast-forward, plays the camera clip forward from no earlier than 0,
	/// and plays the world's scale animation backward from 0.2.
	/// </summary>
	void zoomIn(){	
		NewLabelShrink ();
		hitBackText.text = "Hit 'Back' to return to the galaxy map.";
		myAudio[0].pitch = 1f;
		myAudio[0].time = 0f;
		myAudio[0].Play();
		myAudio[2].Play();
		Music.MakeIntense(0.01f);
		MapZoomed = true;
		// Runs after MapZoomed is set, because NewLabelOnBack only acts while zoomed.
		NewLabelOnBack ();
		
		//Particle Systems
		buildPsys = true;
		if(LocationSelected == 2){
			debrisPsys.Play();
			debrisPsys.time = 0;
		}
		else if(LocationSelected == 7){
			plousiaPsys5.Play();
			plousiaPsys2.Play();
			plousiaPsys3.Play();
			plousiaPsys4.Play();
			plousiaPsys1.Play();
			plousiaPsys1.time = 0;
			plousiaPsys2.time = 0;
			plousiaPsys3.time = 0;
			plousiaPsys4.time = 0;
			plousiaPsys5.time = 0;
		}
		else if(LocationSelected == 9){
			mssPsys.Play();
			mssPsys.time = 0;
		}
		
		if(MapCameraAnimation[animationNames[LocationSelected]].time < 0f){
			MapCameraAnimation[animationNames[LocationSelected]].time = 0f;
		}
		MapCameraAnimation[animationNames[LocationSelected]].speed = 1f;
		MapCameraAnimation.Play(animationNames[LocationSelected]);
		if(LocationSelected != 10){
			locations [LocationSelected].animation["Select Scale"].time = .2f;
			locations [LocationSelected].animation["Select Scale"].speed = -.2f;
			locations [LocationSelected].animation.Play ("Select Scale");
		}
	}
	
	/// <summary>
	/// Reverses zoomIn: it restores the markers and hint, plays the zoom sound backward from its
	/// end using negative pitch, and calms the music. It stops and clears the world's particles,
	/// then runs the camera clip backward from no later than 1 while the scale animation plays
	/// forward at 0.2 speed.
	/// </summary>
	void zoomOut(){
		NewLabelRefresh ();
		hitBackText.text = "Hit 'Back' to return to the upgrades menu.";
		myAudio[0].pitch = -1.3f;
		myAudio[0].time = myAudio[0].clip.length;
		myAudio[0].Play();
		Music.MakeNormal(0.01f);
		MapZoomed = false;
		newOnBack.SetActive (false);
				
		// The new-levels hint tween is rewound and disabled so NewLabelOnBack can start it fresh
		// on the next zoom.
		newLevelLabelTween.PlayReverse ();
		newLevelLabelTween.ResetToBeginning ();
		newLevelLabelTween.enabled = false;
		
		hitBackText.color = new Color(1,1,1,1);
		
		//Particle Systems
		if(LocationSelected == 2){
			debrisPsys.Stop ();
			debrisPsys.Clear ();
		}
		else if(LocationSelected == 7){
			plousiaPsys1.Stop ();
			plousiaPsys1.Clear ();
			plousiaPsys2.Stop ();
			plousiaPsys2.Clear ();
			plousiaPsys3.Stop ();
			plousiaPsys3.Clear ();
			plousiaPsys4.Stop ();
			plousiaPsys4.Clear ();
			plousiaPsys5.Stop ();
			plousiaPsys5.Clear ();
		}
		else if(LocationSelected == 9){
			mssPsys.Stop ();
			mssPsys.Clear ();
		}
		
		if(MapCameraAnimation[animationNames[LocationSelected]].time > 1f){
			MapCameraAnimation[animationNames[LocationSelected]].time = 1f;
		}
		MapCameraAnimation[animationNames[LocationSelected]].speed = -1f;
		if(LocationSelected != 10){	
			if(locations [LocationSelected].animation["Select Scale"].time < 0f){
				locations [LocationSelected].animation["Select Scale"].time = 0f;
			}
			locations[LocationSelected].animation["Select Scale"].speed = .2f;
			locations[LocationSelected].animation.Play ("Select Scale");
		}
	}
}
