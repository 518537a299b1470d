/*
 * Runs the in-level HUD and menus on NGUI widgets. Each frame, Update reads player state and
 * static flags set elsewhere: health, boost, gun heat, score, money, pop-up and talk-window
 * requests, and star rating. It eases those values into bar anchors and alphas, and drives the
 * weapon pop-ups, pause menu, talk window and results screen. FixedUpdate samples the ship
 * position every second physics step. CreateStringAndSendStats turns those samples into a
 * ghost-run string, may keep it as the level's best run, and posts queued stats before the next
 * scene loads. Start must run first, because Update relies on the components and transforms it
 * caches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class UIController : MonoBehaviour
{

	/// <summary>
	/// Scene objects assigned in the inspector; Start pulls the UISprite and UILabel components off
	/// them into the private fields below.
	/// </summary>
	public GameObject WeaponCool;
	public GameObject WeaponHot;
	public GameObject HealthBar;
	public GameObject BoostBar;
	public GameObject BoostBarDisable;
	public GameObject ScoreText;
	public GameObject MoneyText;
	public GameObject WeaponSet;
	public GameObject EndMessage;
	public GameObject TimeMessage;
	public GameObject ScoreMultiBar;
	public GameObject ProgressBar;
	public GameObject BossBar;
	public GameObject TalkWindow;
	private UISprite WeaponCoolSprite;
	private UISprite WeaponHotSprite;
	private UISprite HealthBarSprite;
	private UISprite BoostBarSprite;
	private UISprite BoostBarDisableSprite;
	private UISprite WeaponSetSprite;
	private UISprite ScoreMultiSprite;
	private UISprite Progress;
	private UILabel ScoreLabel;
	private UILabel MoneyLabel;
	private UILabel EndMessageLabel;
	private UILabel TimeMessageLabel;
		public UILabel PauseMessage;
	public UILabel WindowText;

	public int localscore;

	public UITweener ConintuePrompt;

	public GameObject ContinuePromotObject;

	/// <summary>
	/// Results-screen choice: 1 loads "Menu" with the equip highlight, 2 loads "Map", 3 reloads the
	/// current level; starts on 2.
	/// </summary>
	private int ContinueOptionSelected = 2;

	/// <summary>
	/// Smoothed right anchor of the progress bar in pixels; -559 is the empty bar, see the formula
	/// in Update.
	/// </summary>
	private float RightAnchorProgress = -559.0f;

	/// <summary>
	/// Alphas of the boost bar and its disabled overlay; they cross-fade between 1/0 and 0.4/0.4 as
	/// boosting is blocked and restored.
	/// </summary>
	private float BoostBarAlpha = 1;
	private float BoostBarDisableAlpha = 0;

	public UITweener highlightMap;
	public UITweener highlightEquip;
	public UITweener highlightRetry;

	/// <summary>
	/// Pause choice: 1 exit, 2 equip, 3 resume; starts on resume.
	/// </summary>
	private int pauseSelection = 3;

	private float continueTimer = 0;

	/// <summary>
	/// True while a pop-up is still slowing time down, false while time ramps back to normal.
	/// </summary>
	private bool SlowTime = true;

	private FinishLine myFinishLine;

	public GameObject BonusCoins;
	public UILabel BonusCoinTotal;
	private float BonusCoinTimer = 0;
	private bool givenCoins = false;

	private GameObject playerShip;
	private Player myPlayer;

	/// <summary>
	/// One sample per two FixedUpdate steps, stored at index counter / 2, so counter values up to
	/// 8998 fill slots 1 to 4499.
	/// </summary>
	private float[] xPos = new float[4500];
	private float[] yPos = new float[4500];

	public static string sendStatsURL = "http://stats.example/api/receive_006.php";

	/// <summary>
	/// Eased right anchors of the boost and health bars, kept as floats so the per-frame 10% easing
	/// isn't lost to rounding.
	/// </summary>
	private float boostRightFloat;
	private float healthRightFloat;

	/// <summary>
	/// Any non-empty value shows the talk window with this text; setting it back to "" tweens the
	/// window out and hides it.
	/// </summary>
	public static string windowText;

	private GameObject FinishLineObject;

	private float FinishLineXpos;

	private Transform playerShipTransform;

	public GameObject ProgressBarParent;

	public UITweener windowTween;
	public UITweener myScreenFade;
	/// <summary>
	/// Static copy of myScreenFade so other code can start or check the fade.
	/// </summary>
	public static UITweener ScreenFade;

	public UITweener PauseWindow;
	public UITweener PauseWindowTween;
	public UITweener PauseHighlightYes;
	public UITweener PauseHighlightNo;
	public UITweener PauseHighlightEquip;

	/// <summary>
	/// Set when resume is chosen; the pause window stays up while time ramps back and closes once
	/// timeScale passes 1.
	/// </summary>
	private bool Unpause = false;

	/// <summary>
	/// Edge flag: stays set until Select is released, so holding the button fires one action.
	/// </summary>
	private bool selectHit;

	public AudioSource cursor;
	public AudioSource select;

	public string LoadThisMap;

	public bool didSlowIntro = false;

	/// <summary>
	/// Counts the first 30 frames, during which the ghost is hidden and the fade is held at its
	/// start.
	/// </summary>
	private int frameCounter = 0;

	public UILabel PointsNeeded2;
	public UILabel PointsNeeded3;

	private UITweener PointsNeeded2Tween;
	private UITweener PointsNeeded3Tween;

	/// <summary>
	/// Edge flag for the stick: one step per push, cleared when the axis returns inside ±0.5.
	/// </summary>
	private bool horizontalHit;

	public UISprite OverHeat;

	public GameObject OverHeatObject;

	private float OverHeatAlpha;

	public AudioSource OverHeatError;

	public GameObject Thermometer;

	public UITweener PopUpBG;
	public UITweener PopUpWindow;
	public GameObject PopUpBlaster;
	public GameObject PopUpMissile;
	public GameObject PopUpOrb;
	public GameObject PopUp;
	/// <summary>
	/// Set by other code to request a weapon pop-up; Update clears each flag once its slow-motion
	/// sequence has finished.
	/// </summary>
	public static bool popUpBlaster = false;
	public static bool popUpMissile = false;
	public static bool popUpOrb = false;
	/// <summary>
	/// PopUpTimer is set while time is held at 0.001; popupTime accumulates scaled time for that
	/// hold.
	/// </summary>
	private bool PopUpTimer;

	private float popupTime;

	public GameObject EquipButtonObject;

	public UILabel yesLabel;
	public UILabel noLabel;

	/// <summary>
	/// Guards the results screen so only one LoadThis coroutine is started.
	/// </summary>
	private bool sendingExitData;

	public UITweener OneStarPop;

	/// <summary>
	/// ghostFrameCounter counts FixedUpdate steps; ghostFrameCounterForWrite sets how many samples
	/// get written; setting createStringFromRecording makes the next Update write and send them.
	/// </summary>
	public static int ghostFrameCounter;
	public static int ghostFrameCounterForWrite;
	public static bool createStringFromRecording;

	public static bool recordOnlyFinishes;

	public UILabel ghostLabel;
	public UILabel ghostTime;
	public UISprite ghostSprite;
	public GameObject ghost;

	public UITweener ghostTween;

	private GhostShip myGhostShip;
	private Transform ghostShipTransform;

	/// <summary>
	/// When set, the stats send path loads loadThisLevelPublic (or "Start" from Tutorial2) once it
	/// completes.
	/// </summary>
	private bool loadLevel;

	private string loadThisLevelPublic;

	/// <summary>
	/// Set in tutorials or when no "!Ghost" object exists; Update then skips the ghost label tween.
	/// </summary>
	private bool dontLoadGhost;

	public GameObject timeToUpgradePopup;

	/// <summary>
	/// Caches components and scene objects, resets static per-level state, and sets up the ghost
	/// label and the opening fade.
	/// </summary>
	void Start ()
	{
		// Without ghost data, the ghost gets zero-filled 4500-slot position buffers and the label
		// shows why.
		if (GhostShip.noConnection) {
			ghostLabel.text = GhostShip.ghostName;
			GhostShip.xPos = new int[4500];
			GhostShip.yPos = new int[4500];
			ghostTime.text = "[FF0000]No Connection";
		} else if (GhostShip.noRun) {
			ghostLabel.text = GhostShip.ghostName;
			GhostShip.xPos = new int[4500];
			GhostShip.yPos = new int[4500];
			ghostTime.text = "No Run";
		} else {
			ghostLabel.text = GhostShip.ghostName;
			ghostTime.text = GhostShip.ghostTime;
		}

		// Clears any recording left from a previous level.
		StatKeeper.ghostrecording = "";

		OneStarPop.PlayReverse ();

		ghostFrameCounter = 0;

		createStringFromRecording = false;

		StatKeeper.usingkeyboard = "0";
		highlightEquip.PlayReverse ();

		ContinuePromotObject.SetActive (false);
		PopUp.SetActive (false);
		popUpBlaster = false;
		popUpMissile = false;
		popUpOrb = false;
		OverHeat.color = new Color (1, 0, 0, 0);
		OverHeatObject.SetActive (false);
		// Money snapshot at level start; the results screen derives the star bonus from money
		// earned since this point.
		GameStartup.PlayerOneMoneyAtStartOfLevel = GameStartup.PlayerOneMoney;

		PointsNeeded2Tween = PointsNeeded2.GetComponent<UITweener> ();
		PointsNeeded3Tween = PointsNeeded3.GetComponent<UITweener> ();

		PointsNeeded2.enabled = false;
		PointsNeeded3.enabled = false;

		PointsNeeded2Tween.enabled = false;
		PointsNeeded3Tween.enabled = false;

		// Tutorials have no ghost and hide the equip button, so pause selection skips option 2 and
		// exit returns to the "Start" scene.
		if (Application.loadedLevelName == "Tutorial" |
			Application.loadedLevelName == "Tutorial2") {
			dontLoadGhost = true;
			PauseMessage.text = "Exit to start menu?";
			EquipButtonObject.SetActive (false);
			yesLabel.text = "Yes";
			noLabel.text = "No";
			LoadThisMap = "Start";
		} else {
			PauseMessage.text = "Exit the level?";
			LoadThisMap = "Map";
		}


		// Plays forward after 0.5 s; Update resets it during the first 30 frames and replays it on
		// frame 29.
		ScreenFade = myScreenFade;
		ScreenFade.enabled = true;
		ScreenFade.delay = 0.5f;
		ScreenFade.PlayForward ();

		windowText = "";

		// Start depends on a scene object named "_FinishLine"; its x position is the 100% mark of
		// the progress bar.
		FinishLineObject = GameObject.Find ("_FinishLine");
		FinishLineXpos = FinishLineObject.transform.position.x;

		myFinishLine = FinishLineObject.GetComponent<FinishLine> ();

		PointsNeeded2.text = "Score\n" + myFinishLine.TwoStarScore.ToString ();
		PointsNeeded3.text = "Score\n" + myFinishLine.ThreeStarScore.ToString ();

		WeaponCoolSprite = WeaponCool.GetComponent<UISprite> ();
		WeaponHotSprite = WeaponHot.GetComponent<UISprite> ();
		HealthBarSprite = HealthBar.GetComponent<UISprite> ();
		BoostBarSprite = BoostBar.GetComponent<UISprite> ();
		BoostBarDisableSprite = BoostBarDisable.GetComponent<UISprite> ();
		ScoreMultiSprite = ScoreMultiBar.GetComponent<UISprite> ();
		ScoreLabel = ScoreText.GetComponent<UILabel> ();
		MoneyLabel = MoneyText.GetComponent<UILabel> ();
		EndMessageLabel = EndMessage.GetComponent<UILabel> ();
		TimeMessageLabel = TimeMessage.GetComponent<UILabel> ();
		WeaponSetSprite = WeaponSet.GetComponent<UISprite> ();
		Progress = ProgressBar.GetComponent<UISprite> ();

		playerShip = GameObject.FindGameObjectWithTag ("Player");
		myPlayer = playerShip.GetComponent<Player> ();
		playerShipTransform = playerShip.transform;

		// Anchors the thermometer sprite to the player ship so it follows it.
		Thermometer.GetComponent<UISprite> ().SetAnchor (playerShipTransform);

		if (Application.loadedLevelName != "Tutorial" &
			Application.loadedLevelName != "Tutorial2") {
			GameObject ghostGO = GameObject.Find ("!Ghost");

			if (ghostGO != null) {
				myGhostShip = ghostGO.GetComponent<GhostShip> ();

				ghostSprite.SetAnchor (ghostGO);

				ghostShipTransform = ghostGO.transform;
			} else {
				dontLoadGhost = true;
			}
			ghostSprite.spriteName = "none";
		} else {
			ghostSprite.enabled = false;
		}

		// Reset so the switch at the end of Update keeps the results text empty until FinishLine
		// sets a rating.
		FinishLine.starRating = 0;

		EndMessageLabel.text = "";
		EndMessageLabel.gameObject.SetActive (false);
		BoostBarDisableSprite.color = new Color (1, 1, 1, BoostBarDisableAlpha);



	}

	/// <summary>
	/// Turns the fade off 2.5 s after it starts; pause exit and the results prompt only start a new
	/// fade while it is disabled.
	/// </summary>
	IEnumerator DisableFader ()
	{

		yield return new WaitForSeconds (2.5f);

		ScreenFade.enabled = false;
	}

	/// <summary>
	/// Waits for the reverse window tween before deactivating the window.
	/// </summary>
	IEnumerator windowHide ()
	{

		yield return new WaitForSeconds (0.4f);

		TalkWindow.SetActive (false);
	}

	private bool okTofadeNow;

	/// <summary>
	/// okTofadeNow makes Update fade the audio out. WaitForSeconds counts scaled time, so at the
	/// 0.01 timeScale set by the pause menu the 0.005 s wait lasts about 0.5 real seconds.
	/// </summary>
	IEnumerator LoadMap (string goToThis)
	{
		okTofadeNow = true;

		yield return new WaitForSeconds (0.005f);
		Time.timeScale = 1;

		// Only "Map" is replaced by the requested target; in tutorials LoadThisMap stays "Start".
		if (LoadThisMap == "Map") {
			LoadThisMap = goToThis;
		}

		Application.LoadLevel (LoadThisMap);
	}

	/// <summary>
	/// After a 0.5 s wait, marks a load as pending and sends stats; the send path performs the
	/// scene change.
	/// </summary>
	IEnumerator LoadThis (string thisLevel)
	{
	
		yield return new WaitForSeconds (0.5f);

		// The tick count was snapshot at the finish line, so samples taken on the results screen
		// and during the wait don't lengthen the written run.

		loadThisLevelPublic = thisLevel;
		loadLevel = true;

		CreateStringAndSendStats ();
	}

	/// <summary>
	/// ghostFrameCounter starts at 0, so the first write is counter 2 into slot 1; slot 0 is never
	/// written, and the string builder starts at 1.
	/// </summary>
	void FixedUpdate ()
	{
		ghostFrameCounter++;

		if (ghostFrameCounter % 2 == 0 &
		    ghostFrameCounter < 9000) {
			xPos [ghostFrameCounter / 2] = playerShipTransform.position.x;
			yPos [ghostFrameCounter / 2] = playerShipTransform.position.y;
		}
	}

	/// <summary>
	/// Fallback: if the stats request hasn't finished within 4 s, the pending load happens anyway.
	/// </summary>
	IEnumerator timeOut ()
	{
		yield return new WaitForSeconds (4.0f);

		if (loadLevel) {
			// From Tutorial2 the map selection is set to location 99, level 2 and the "Start"
			// scene loads instead of the chosen target.
			if (Application.loadedLevelName == "Tutorial2") {
				Map.LocationSelected = 99;
				Map.LevelSelected = 2;
				Application.LoadLevel ("Start");
			} else {
				Application.LoadLevel (loadThisLevelPublic);
			}
		}	
	}

	/// <summary>
	/// Waits for the POST, logs success or error, then loads the pending scene whether or not it
	/// failed.
	/// </summary>
	IEnumerator WaitForRequest (WWW www)
	{
		StartCoroutine (timeOut ());

		yield return www;

		Debug.Log (www.text);

		if (www.error == null) {

			Debug.Log ("Success Logging");

		} else {

			Debug.Log (www.error);
		}

		if (loadLevel) {
			if (Application.loadedLevelName == "Tutorial2") {
				Map.LocationSelected = 99;
				Map.LevelSelected = 2;
				Application.LoadLevel ("Start");
			} else {
				Application.LoadLevel (loadThisLevelPublic);
			}
		}
	}

	/// <summary>
	/// Each sample becomes "x,y;" with both coordinates times 10 and rounded, e.g. (12.34, -5.06)
	/// gives "123,-51;".
	/// </summary>
	private void CreateStringAndSendStats ()
	{
		StatKeeper.ghostrecording = "";
		if (!recordOnlyFinishes || myPlayer.vunerable == false) {
			// Loops to ghostFrameCounterForWrite / 2 + 1 inclusive; the length check drops indexes
			// past the 4500-slot buffer.
			for (int index = 1; index <= ghostFrameCounterForWrite / 2 + 1; index++) {
				if (xPos.Length > index && yPos.Length > index) {
					StatKeeper.ghostrecording += Mathf.Round (xPos [index] * 10f).ToString () + "," + Mathf.Round (yPos [index] * 10f).ToString () + ";";
				} 
			}

			// A stored best run is kept per location and level when the ghost option isn't 3,
			// myPlayer.vunerable is false, and the indexes are at most 10 and 5.
			if (PlayerSetup.GhostOptionSelected != 3 &
				myPlayer.vunerable == false &
				Map.LocationSelected <= 10 &
				Map.LevelSelected <= 5) {

				if (PlayerSetup.GhostRun [Map.LocationSelected, Map.LevelSelected] == null) {
					PlayerSetup.GhostRun [Map.LocationSelected, Map.LevelSelected] = StatKeeper.ghostrecording;
				} else {
					string oldStringNoSemicolons = PlayerSetup.GhostRun [Map.LocationSelected, Map.LevelSelected].Replace (";", "");
					string newStringNoSemicolons = StatKeeper.ghostrecording.Replace (";", "");
					// Counting ";" counts samples, so a recording with fewer samples replaces the
					// stored one; e.g. a stored run of 1200 samples is replaced by one of 1100.
					if ((PlayerSetup.GhostRun [Map.LocationSelected, Map.LevelSelected].Length -
					    oldStringNoSemicolons.Length) >
					    (StatKeeper.ghostrecording.Length -
					    newStringNoSemicolons.Length)) {
						PlayerSetup.GhostRun [Map.LocationSelected, Map.LevelSelected] = StatKeeper.ghostrecording;
					}
				}
			}
		} else {
			// Runs that aren't recorded still send a single "0,0;" sample.
			StatKeeper.ghostrecording += "0,0;";
		}

		StatKeeper.sendStats ();

		// After StatKeeper.sendStats, a non-null queue is posted unless Auth.noDataConnection;
		// otherwise a pending load happens right here.
		if (StatKeeper.sendQueue != null & !Auth.noDataConnection) {
			WWW sendStatsForm = new WWW (sendStatsURL, StatKeeper.sendQueue);
			StatKeeper.sendQueueSent = StatKeeper.sendQueue;
			StartCoroutine (WaitForRequest (sendStatsForm));
		} else {
			if (loadLevel) {
				if (Application.loadedLevelName == "Tutorial2") {
					Map.LocationSelected = 99;
					Map.LevelSelected = 2;
					Application.LoadLevel ("Start");
				} else {
					Application.LoadLevel (loadThisLevelPublic);
				}
			}
		}
	}

	void Update ()
	{
		// Handled once per request; the flag is cleared before the send starts.
		if (createStringFromRecording) {
			createStringFromRecording = false;
			CreateStringAndSendStats ();
		}

		// The ghost tween plays forward while the ghost isn't playing or is still at x ≤ 30, and
		// reverses once it passes x = 30.
		if (!dontLoadGhost) {

			if (myGhostShip.playIt == false) {
				ghostTween.PlayForward ();
			} else if (ghostShipTransform.position.x > 30f) {
				ghostTween.PlayReverse ();
			} else {
				ghostTween.PlayForward ();
			}
		}

		if (Input.GetKey (KeyCode.Space)) {
			StatKeeper.usingkeyboard = "1";
		}



		// The three pop-up branches differ only in which icon is shown. Time drops by 10 × scaled
		// deltaTime per frame until it reaches 0.1, then holds at 0.001. At 60 fps that hold adds
		// about 0.0000167 per frame, so 0.003 takes about 3 real seconds. Time then ramps back up
		// by 4 × deltaTime per frame to 1.
		if (popUpBlaster == true) {
			PopUp.SetActive (true);
			PopUpWindow.PlayForward ();
			PopUpBG.PlayForward ();
			PopUpBlaster.SetActive (true);
			PopUpMissile.SetActive (false);
			PopUpOrb.SetActive (false);
			if (Time.timeScale > 0.1f & SlowTime == true) {
				Time.timeScale -= Time.deltaTime * 10f;
			}
			if (Time.timeScale <= 0.1f) {
				PopUpTimer = true;
				Time.timeScale = 0.001f;
			}
			if (PopUpTimer == true) {
				popupTime += Time.deltaTime;
				if (popupTime > 0.003f) {
					Time.timeScale = 0.1f;
					SlowTime = false;
					PopUpTimer = false;
					popupTime = 0f;
				}
			}

			if (SlowTime == false) {
				PopUpWindow.PlayReverse ();
				PopUpBG.PlayReverse ();
				if (Time.timeScale < 1) {
						Time.timeScale += Time.deltaTime * 4;
				} else {
					Time.timeScale = 1;
					SlowTime = true;
					popUpBlaster = false;
				}			
			}
		//End of Blaster PopUp
		} else if (popUpMissile == true) {
			PopUp.SetActive (true);
			PopUpWindow.PlayForward ();
			PopUpBG.PlayForward ();
			PopUpBlaster.SetActive (false);
			PopUpMissile.SetActive (true);
			PopUpOrb.SetActive (false);
			if (Time.timeScale > 0.1f & SlowTime == true) {
				Time.timeScale -= Time.deltaTime * 10f;
			}
			if (Time.timeScale <= 0.1f) {
				PopUpTimer = true;
				Time.timeScale = 0.001f;
			}
			if (PopUpTimer == true) {
				popupTime += Time.deltaTime;
				if (popupTime > 0.003f) {
					Time.timeScale = 0.1f;
					SlowTime = false;
					PopUpTimer = false;
					popupTime = 0f;
				}
			}

			if (SlowTime == false) {
				PopUpWindow.PlayReverse ();
				PopUpBG.PlayReverse ();
				if (Time.timeScale < 1) {
					Time.timeScale += Time.deltaTime * 4;
				} else {
					Time.timeScale = 1;
					SlowTime = true;
					popUpMissile = false;
				}			
			}
		//end of missile pop up
		} else if (popUpOrb == true) {
			PopUp.SetActive (true);
			PopUpWindow.PlayForward ();
			PopUpBG.PlayForward ();
			PopUpBlaster.SetActive (false);
			PopUpMissile.SetActive (false);
			PopUpOrb.SetActive (true);
			if (Time.timeScale > 0.1f & SlowTime == true) {
				// This branch clamps at 0 instead of subtracting past it.
				if (Time.timeScale - Time.deltaTime * 10 > 0) {
					Time.timeScale -= Time.deltaTime * 10f;
				} else {
					Time.timeScale = 0;
				}
			}
			if (Time.timeScale <= 0.1f) {
				PopUpTimer = true;
				Time.timeScale = 0.001f;
			}
			if (PopUpTimer == true) {
				popupTime += Time.deltaTime;
				if (popupTime > 0.003f) {
					Time.timeScale = 0.1f;
					SlowTime = false;
					PopUpTimer = false;
					popupTime = 0f;
				}
			}

			if (SlowTime == false) {
				PopUpWindow.PlayReverse ();
				PopUpBG.PlayReverse ();
				if (Time.timeScale < 1) {
					Time.timeScale += Time.deltaTime * 4;
				} else {
					Time.timeScale = 1;
					SlowTime = true;
					popUpOrb = false;
				}			
			}
		}

		// For 30 frames the ghost stays hidden and the fade is held at its start; on frame 29 the
		// ghost appears for ghost options 2 or 3.
		if (frameCounter < 30) {
			ghost.SetActive (false);

			if (frameCounter == 29) {
				if (PlayerSetup.GhostOptionSelected == 2 | PlayerSetup.GhostOptionSelected == 3) {
					ghost.SetActive (true);
				}
				ScreenFade.PlayForward ();
				StartCoroutine (DisableFader ());
			}

			frameCounter++;
			ScreenFade.ResetToBeginning ();
		}




		// & binds tighter than |, which binds tighter than &&, so this reads ((fade on and
		// keepScore false) or okTofadeNow) and volume above 0.
		if (ScreenFade.enabled & GameStartup.keepScore == false | okTofadeNow == true && AudioListener.volume > 0) {
			AudioListener.volume -= Time.deltaTime * 300f;
		}

		// Any pause key pauses, but only while time runs, myPlayer.vunerable is true, no blaster
		// or missile pop-up is up, and none of Select, Boost, Start or Fire1 is held.
		if (Input.GetButton ("Back") | Input.GetKey (KeyCode.Escape) | Input.GetKey (KeyCode.Pause) | Input.GetKey (KeyCode.P) && Input.GetButton ("Select") == false && Input.GetButton ("Boost") == false && Input.GetButton ("Start") == false && Input.GetButton ("Fire1") == false && Time.timeScale != 0 && myPlayer.vunerable == true && popUpBlaster == false && popUpMissile == false) {

			if (Input.GetButton ("Select")) {
				selectHit = true;
			}

			Unpause = false;

			// Near-zero rather than zero, so the pause menu's own timing keeps moving.
			Time.timeScale = 0.001f;

			PauseWindow.gameObject.SetActive (true);

			MusicGeneralFadeLoop.fade = true;

			PauseWindowTween.PlayForward ();

			PauseWindow.PlayForward ();

		}

		if (PauseWindow.gameObject.activeSelf) {
			// Selection moves between 1 and 3 without wrapping, skipping 2 when the equip button
			// is hidden: from 3 a left push goes to 2 and then straight to 1.
			if (Input.GetAxis ("Horizontal") < -0.5 && horizontalHit == false && Unpause == false) {
				horizontalHit = true;
				if (pauseSelection != 1) {
					cursor.Play ();
					pauseSelection--;
					if (pauseSelection == 2 && EquipButtonObject.activeSelf == false) {
						pauseSelection = 1;
					}
				}
			}

			if (Input.GetAxis ("Horizontal") > 0.5 && horizontalHit == false && Unpause == false) {
				horizontalHit = true;
				if (pauseSelection != 3) {
					cursor.Play ();
					pauseSelection++;
					if (pauseSelection == 2 && EquipButtonObject.activeSelf == false) {
						pauseSelection = 3;
					}
				}
			}

			if (Unpause == false) {
				if (pauseSelection == 1) {
					PauseHighlightYes.gameObject.SetActive (true);
					PauseHighlightYes.PlayForward ();
					PauseHighlightNo.PlayReverse ();
					PauseHighlightEquip.PlayReverse ();
				} else if (pauseSelection == 2) {
					PauseHighlightEquip.gameObject.SetActive (true);
					PauseHighlightYes.PlayReverse ();
					PauseHighlightNo.PlayReverse ();
					PauseHighlightEquip.PlayForward ();
				} else if (pauseSelection == 3) {
					PauseHighlightYes.PlayReverse ();
					PauseHighlightNo.PlayForward ();
					PauseHighlightEquip.PlayReverse ();
				}
			}

			if (Input.GetButton ("Select") && selectHit == false) {
				selectHit = true;
				if (pauseSelection == 1 && Unpause == false) {

					// Exit is ignored while a fade is still running.
					if (ScreenFade.enabled == false) {
						select.Play ();


						Time.timeScale = 0.01f;

						PauseWindow.PlayReverse ();

						ScreenFade.enabled = true;
						ScreenFade.delay = 0f;
						ScreenFade.PlayReverse ();

						StartCoroutine (LoadMap ("Map"));
					}
				
				} else if (pauseSelection == 2 && Unpause == false) {
					select.Play ();
					Time.timeScale = 0.01f;

					PauseWindow.PlayReverse ();

					ScreenFade.enabled = true;
					ScreenFade.delay = 0f;
					ScreenFade.PlayReverse ();

					StartCoroutine (LoadMap ("Menu"));

				} else if (Unpause == false) {
					select.Play ();
					Unpause = true;

					MusicGeneralFadeLoop.fade = false;

					PauseWindowTween.PlayReverse ();

					PauseWindow.PlayReverse ();
				}
			}

			if (Unpause == true) {
				// Each frame adds deltaTime × (1 − timeScale) × 2 + 0.01; the constant keeps the
				// ramp moving when deltaTime is tiny at 0.001 scale.
				Time.timeScale += Time.deltaTime * (1.0f - Time.timeScale) * 2 + 0.01f;
				if (Time.timeScale > 1) {
					Time.timeScale = 1;
					PauseWindow.gameObject.SetActive (false);
				}
			}

			// Re-arms stick and Select edge detection once they are released.
			if (Input.GetAxis ("Horizontal") <= 0.5f && Input.GetAxis ("Horizontal") >= -0.5f) {
				horizontalHit = false;
			}

			if (Input.GetButton ("Select") == false) {
				selectHit = false;
			}

		} else if (didSlowIntro == false) {
			if (MainPosition.myTransform.position.x < 1.5f) {
				Time.timeScale = 0.3f;
			} else {
				didSlowIntro = true;
				Time.timeScale = 1f;
			}
		}

		if (windowText != "") {
			WindowText.text = windowText;
			if (TalkWindow.activeSelf == false) {
				TalkWindow.SetActive (true);
				windowTween.PlayForward ();
			}
		} else if (TalkWindow.activeSelf == true) {
			windowTween.PlayReverse ();
			StartCoroutine (windowHide ());
		}


		if (playerShipTransform.position.x < 0f) {
			RightAnchorProgress = -559.0f;
		} else if (myPlayer.hitpoints > 0f) {
			// Target anchor is x / FinishLineXpos × 463 − 559, eased 10% per frame. Halfway gives
			// 50 × 4.63 − 559 = −327.5, rounded to −328. The bar freezes once hitpoints reach 0
			// and resets when x < 0.
			RightAnchorProgress += (Mathf.RoundToInt (playerShipTransform.position.x * (100.0f / FinishLineXpos) * 4.63f - 559f) - RightAnchorProgress) * 0.1f;
		}

		Progress.rightAnchor.absolute = Mathf.RoundToInt (RightAnchorProgress);

		// Hidden past the finish while alive or during a boss; shown again only while MainPosition
		// is below x = 1.
		if ((playerShipTransform.position.x >= FinishLineXpos & myPlayer.hitpoints > 0f) | (BossBar.activeSelf == true)) {
			ProgressBarParent.SetActive (false);
		} else if (MainPosition.myTransform.position.x < 1f) {
			ProgressBarParent.SetActive (true);
		}

		if (Player.WeaponASelected) {
			WeaponSetSprite.spriteName = "WeaponA";
			WeaponSetSprite.MarkAsChanged ();
		} else {
			WeaponSetSprite.spriteName = "WeaponB";
			WeaponSetSprite.MarkAsChanged ();
		}

        // Eases 5% per frame toward (heat − 1.5) × 0.667, which is positive only above heat 1.5
        // and about 1 at heat 3.
        OverHeatAlpha += ((myPlayer.gunHeat - 1.5f) * 0.667f - OverHeatAlpha) * 0.05f;

		if (OverHeatAlpha > 0f) {
			OverHeat.color = new Color (1, 0, 0, OverHeatAlpha);
			OverHeatObject.SetActive (true);
		} else {
			OverHeatObject.SetActive (false);
			Thermometer.SetActive (false);
		}

		if (myPlayer.gunHeat > 1.5f) {
			// The cool sprite fades from 1 to 0 as heat goes from 1.5 to 3, while the hot sprite
			// fades in over heat 0 to 1.5.
			WeaponCoolSprite.color = new Color (1, 1, 1, 1 - ((myPlayer.gunHeat - 1.5f) / 1.5f));

			// Above 2.9 heat the error clip plays from 0.1 s and is cut at 0.3 s, giving repeated
			// short beeps.
			if (OverHeatError.time > 0.3f) {
				OverHeatError.Stop ();
			}

			if (myPlayer.gunHeat > 2.9f && OverHeatError.isPlaying == false) {
				OverHeatError.Play ();
				OverHeatError.time = 0.1f;
				Thermometer.SetActive (true);
			}
		} else {
			WeaponCoolSprite.color = new Color (1, 1, 1, 1);
		}

		if (myPlayer.gunHeat <= 1.5f) {
			WeaponHotSprite.color = new Color (1, 1, 1, myPlayer.gunHeat / 1.5f);
		} else {
			WeaponHotSprite.color = new Color (1, 1, 1, 1);
		}

		// Target is −431 + boost × 4.28, e.g. boost 100 gives −3; the anchor is capped at −3.
		boostRightFloat += ((-431 + (Player.boost * 4.28f)) - boostRightFloat) * 0.1f;
		int boostAnchor = Mathf.RoundToInt (boostRightFloat);
		if (boostAnchor > -3) {
			boostAnchor = -3;
		}
		BoostBarSprite.rightAnchor.absolute = boostAnchor;

		// While boosting is blocked, the bar fades to 0.4 and the overlay rises to 0.4; once
		// allowed again they fade back until the overlay can be deactivated.
		if (myPlayer.canBoost == false) {
			BoostBarDisable.SetActive (true);
			if (BoostBarAlpha > 0.4) {
				BoostBarAlpha -= Time.deltaTime;
				BoostBarSprite.color = new Color (1, 1, 1, BoostBarAlpha);
			}
			if (BoostBarDisableAlpha < 0.4) {
				BoostBarDisableAlpha += Time.deltaTime;
				BoostBarDisableSprite.color = new Color (1, 1, 1, BoostBarDisableAlpha);
			}
			int boostDisableAnchor = Mathf.RoundToInt (boostRightFloat);
			if (boostDisableAnchor > -3) {
				boostDisableAnchor = -3;
			}
			BoostBarDisableSprite.rightAnchor.absolute = boostDisableAnchor;
		} else if (BoostBarAlpha >= 1f & BoostBarDisableAlpha <= 0) {
			BoostBarAlpha = 1;
			BoostBarDisableAlpha = 0;
			BoostBarDisable.SetActive (false);
		} else {
			if (BoostBarAlpha < 1f) {
				BoostBarAlpha += Time.deltaTime;
				BoostBarSprite.color = new Color (1, 1, 1, BoostBarAlpha);
			}
			if (BoostBarDisableAlpha > 0f) {
				BoostBarDisableAlpha -= Time.deltaTime;
				BoostBarDisableSprite.color = new Color (1, 1, 1, BoostBarDisableAlpha);
			}
			int boostDisableAnchor = Mathf.RoundToInt (boostRightFloat);
			if (boostDisableAnchor > -3) {
				boostDisableAnchor = -3;
			}
			BoostBarDisableSprite.rightAnchor.absolute = boostDisableAnchor;
		}

		// At boost ≤ 1 both alphas are scaled by boost, so the bar fades out near empty; this
		// overrides the colors set above.
		if (Player.boost <= 1f) {
			BoostBarSprite.color = new Color (1, 1, 1, BoostBarAlpha * Player.boost);
			BoostBarDisableSprite.color = new Color (1, 1, 1, BoostBarDisableAlpha * Player.boost);
		} else {
			BoostBarSprite.color = new Color (1, 1, 1, BoostBarAlpha);
			BoostBarDisableSprite.color = new Color (1, 1, 1, BoostBarDisableAlpha);
		}

		// Anchor is (6 − multiplier) × 33, clamped to 0..165: multiplier 6 or more gives 0, 3
		// gives 99, 1 gives 165.
		int multiplierAnchor = (int)((GameStartup.scoreMultiplier - 6) * 33 * -1);
		if (multiplierAnchor < 0) {
			multiplierAnchor = 0;
		}
		if (multiplierAnchor > 165) {
			multiplierAnchor = 165;
		}

		ScoreMultiSprite.leftAnchor.absolute = multiplierAnchor;

		if (myPlayer.hitpoints <= 1f) {
			HealthBarSprite.color = new Color (1, 1, 1, myPlayer.hitpoints);
		} else {
			HealthBarSprite.color = new Color (1, 1, 1, 1);
		}

		// Same mapping and −3 cap as the boost bar, using hitpoints.
		healthRightFloat += (-431 + (myPlayer.hitpoints * 4.28f) - healthRightFloat) * 0.1f;
		int healthAnchor = Mathf.RoundToInt (healthRightFloat);
		if (healthAnchor > -3) {
			healthAnchor = -3;
		}
		HealthBarSprite.rightAnchor.absolute = healthAnchor;
		ScoreLabel.text = GameStartup.score.ToString ();
		MoneyLabel.text = "$" + GameStartup.PlayerOneMoney.ToString ();
		// The text comes from the star-rating switch at the end of Update, so the results screen
		// appears the frame after the rating is set.
		if (EndMessageLabel.text != "") {
			EndMessageLabel.gameObject.SetActive (true);
			if (EndMessageLabel.text == "Good Job!") {
				OneStarPop.PlayForward ();
			}

			continueTimer += Time.deltaTime;
			// The prompt appears after 1.5 s of scaled time, or immediately in Tutorial2.
			if (continueTimer > 1.5f | Application.loadedLevelName == "Tutorial2") {
				if (RootMenu.timeToUpgrade >= 2) {
					timeToUpgradePopup.SetActive (true);
				}

				if (Application.loadedLevelName != "Tutorial2") {
					ContinuePromotObject.SetActive (true);
				
					if (Input.GetAxis ("Horizontal") > 0.5 && horizontalHit == false) {
						horizontalHit = true;
						if (ContinueOptionSelected != 3) {
							cursor.Play ();
							ContinueOptionSelected++;
						}
					}
					if (Input.GetAxis ("Horizontal") < -0.5 && horizontalHit == false) {
						horizontalHit = true;
						if (ContinueOptionSelected != 1) {
							cursor.Play ();
							ContinueOptionSelected--;
						}
					}
					if (ContinueOptionSelected == 1) {
						highlightEquip.PlayForward ();
						highlightMap.PlayReverse ();
						highlightRetry.PlayReverse ();
					} else if (ContinueOptionSelected == 2) {
						highlightEquip.PlayReverse ();
						highlightMap.PlayForward ();
						highlightRetry.PlayReverse ();
					} else if (ContinueOptionSelected == 3) {
						highlightEquip.PlayReverse ();
						highlightMap.PlayReverse ();
						highlightRetry.PlayForward ();
					}
					if (Input.GetAxis ("Horizontal") > -0.5 && Input.GetAxis ("Horizontal") < 0.5) {
						horizontalHit = false;
					}
				}
				// Any key confirms, but only with both axes centred within ±0.1 and no fade
				// running, so a stick move doesn't also confirm.
				if (Input.anyKey &
				    ScreenFade.enabled == false &&
				    Input.GetAxis ("Horizontal") < 0.1 &&
				    Input.GetAxis ("Horizontal") > -0.1 &&
				    Input.GetAxis ("Vertical") < 0.1 &&
				    Input.GetAxis ("Vertical") > -0.1) {

					ScreenFade.enabled = true;
					ScreenFade.delay = 0;
					ScreenFade.PlayReverse ();

					loadLevel = true;

					if (ContinueOptionSelected == 1) {

						if (sendingExitData == false) {
							sendingExitData = true;
							StartCoroutine (LoadThis ("Menu"));
						}
					} else if (ContinueOptionSelected == 2) {

						if (sendingExitData == false) {
							sendingExitData = true;
							StartCoroutine (LoadThis ("Map"));
						}
					} else if (ContinueOptionSelected == 3) {

						if (sendingExitData == false) {
							sendingExitData = true;
							StartCoroutine (LoadThis (Application.loadedLevelName));
						}
					}

				}
			}
		
			// LevelTime is rounded to milliseconds and split into minutes and seconds: 83.4567
			// gives "1:23.457", and 65.2 gives "1:05.2" through the zero pad.
			string secondsString = ((Mathf.Round (FinishLine.LevelTime * 1000f) / 1000f) % 60.0f).ToString ();
			if (((Mathf.Round (FinishLine.LevelTime * 1000f) / 1000f) % 60.0f) < 10) {
				secondsString = "0" + secondsString;
			}
			float minutes = Mathf.Floor (FinishLine.LevelTime / 60);
			TimeMessageLabel.text = minutes.ToString () + ":" + secondsString;

			// Shows the score needed for each star level not yet reached.
			if(GameStartup.score < myFinishLine.TwoStarScore){
				PointsNeeded2.enabled = true;
				PointsNeeded2Tween.enabled = true;
			}
			if(GameStartup.score < myFinishLine.ThreeStarScore){
				PointsNeeded3.enabled = true;
				PointsNeeded3Tween.enabled = true;
			}

			int bonusCoins = 0;
			// Paid once: earnings since level start, times 1, 2 or 4 by rating. E.g. start money
			// 100, now 250, "Great Job!": bonus 300, money 550.
			if(givenCoins == false){
				givenCoins = true;
				if (EndMessageLabel.text == "Good Job!") {
					bonusCoins = GameStartup.PlayerOneMoney - GameStartup.PlayerOneMoneyAtStartOfLevel;
					GameStartup.PlayerOneMoney += bonusCoins;
				}

				if (EndMessageLabel.text == "Great Job!") {
					bonusCoins = (GameStartup.PlayerOneMoney - GameStartup.PlayerOneMoneyAtStartOfLevel) * 2;
					GameStartup.PlayerOneMoney += bonusCoins;
				}

				if (EndMessageLabel.text == "Fantastic!") {
					bonusCoins = (GameStartup.PlayerOneMoney - GameStartup.PlayerOneMoneyAtStartOfLevel) * 4;
					GameStartup.PlayerOneMoney += bonusCoins;
				}

				BonusCoinTotal.text = "$ +" + bonusCoins.ToString ();
			}

			// The bonus panel appears after 1 s of scaled time.
			BonusCoinTimer += Time.deltaTime;
			if (BonusCoinTimer > 1) {
				BonusCoins.SetActive (true);

			}
		}

        // Rating 0, as reset in Start, gives an empty text, which keeps the results screen hidden.
        switch (FinishLine.starRating)
        {
            case 1:
                EndMessageLabel.text = "Good Job!";
                break;
            case 2:
                EndMessageLabel.text = "Great Job!";
                break;
            case 3:
                EndMessageLabel.text = "Fantastic!";
                break;
            default:
                EndMessageLabel.text = "";
                break;
        }

	}
}
