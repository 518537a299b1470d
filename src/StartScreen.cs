/*
 * Runs the title screen. Start turns effects off by quality level, loads saved data and may log in
 * automatically with stored credentials. Update then runs a per-frame menu state machine whose
 * flags decide which panel owns input, in this order: the feedback box, the clear-save confirm
 * popup, the settings window, the sign-in verification overlay, then the main menu with its
 * offline/login warning and sign-in window. Each panel and highlight is driven by playing its
 * UITweener forward or in reverse every frame. Direction and Select latches make one press act
 * once, and every exit goes through a fade and the LoadAfterFade or waitForFade coroutines.
 */
using UnityEngine;
using System.Collections;
using System;

public class StartScreen : MonoBehaviour {
	
	
	/// <summary>
	/// Endpoint that Update posts the feedback form to when Escape is pressed with text in the box.
	/// </summary>
	public static string feedbackURL = "http://data.game-feedback.example/api/feedback.php";
	
	
	
	/// <summary>
	/// Main menu cursor, 1 to 4: 1 Start/Continue, 2 tutorial, 3 settings (DataTween highlight), 4
	/// feedback box (ExitTween highlight); it wraps at both ends.
	/// </summary>
	private int selected = 1;
	
	/// <summary>
	/// Sign-in cursor: 1 username field, 2 password field, 3 submit, 4 cancel; 3 and 4 sit side by
	/// side and are switched with the horizontal axis.
	/// </summary>
	private int signInSelected = 1;
	/// <summary>
	/// Settings cursor: 1 clear save, 2 log in or out, 3 close; it wraps 3 to 1 and 1 to 3.
	/// </summary>
	private int settingSelected = 1;
	
	public UITweener popupWindow;
	public UITweener popupYesHighlight;
	public UITweener popupNoHighlight;
	/// <summary>
	/// True while Yes is highlighted in the clear-save popup; left picks Yes, right picks No.
	/// </summary>
	private bool popupYesSelected;
	
	public MusicGeneralFadeLoop music;
	public UILabel startContinue;
	public AmplifyColorEffect AmpColEFfect;
	
	public FastBloom fastBloom;
	public DepthOfField34 depthField;
	public Vignetting vignett;
	
	public AudioSource cursorSound;
	public AudioSource selectSound;
	public UITweener StartTween;
	public UITweener TutorialTween;
	public UITweener DataTween;
	public UITweener ExitTween;
	public UITweener Fader;
	
	/// <summary>
	/// Set on the first frame a vertical push is read, so holding the stick moves a cursor only one
	/// step; it is cleared once the axis is back inside -0.1..0.1.
	/// </summary>
	private bool directionHit;
	/// <summary>
	/// Horizontal counterpart of directionHit; outside the clear-save popup it is not cleared while
	/// Tab is held.
	/// </summary>
	private bool directionHitHori;
	
	/// <summary>
	/// Scene name that LoadAfterFade loads, "Menu" or "Tutorial".
	/// </summary>
	private string LoadThis;
	/// <summary>
	/// Set once a scene load starts, so Start and Tutorial ignore any further Select presses.
	/// </summary>
	public bool loading;
	
	public Auth myAuth;
	public UILabel login;
	
	public UITweener Warning;
	private bool WarningUp;
	private bool offlineSelected;
	public UITweener loginHighlight;
	public UITweener offlineHighlight;
	
	public UITweener signInSubmitHighlight;
	public UITweener signInCancelHighlight;
	public UITweener signInUsernameHighlight;
	public UITweener signInPasswordHighlight;
	private bool signInWindowUp;
	public UITweener signInWindowTween;
	/// <summary>
	/// Select latch: set when a press is consumed and cleared only when the button is released, so
	/// a panel opened by a press does not act on that same press in the next frame.
	/// </summary>
	private bool selectHit;
	
	public UIInput usernameInput;
	public UILabel usernameLabel;
	public UIInput passwordInput;
	public UILabel passwordLabel;
	/// <summary>
	/// Stored credentials captured when the sign-in window opens; Cancel writes them back to
	/// PlayerPrefs, undoing whatever Submit saved in the meantime.
	/// </summary>
	string tempUsername;
	string tempPassword;
	
	public UITweener verification;
	/// <summary>
	/// True while a sign-in request is pending or its result is on screen; the verification overlay
	/// owns input meanwhile.
	/// </summary>
	private bool verifying;
	public UILabel verificationText;
	
	public UITweener settingsWindow;
	public UILabel loginStatusSetting;
	public UITweener clearHighlight;
	public UITweener loginoutHighlight;
	public UITweener cancelSettingsHighlight;
	
	
	private bool settingsUp;
	/// <summary>
	/// Set when Start launches an automatic login and cleared on logout; while it is set, Update
	/// shows progress or failure instead of "not logged in".
	/// </summary>
	private bool attemptingLogin;
	
	
	
	/// <summary>
	/// Which field last received OnSelectEvent (1 username, 2 password, 0 none), so the event is
	/// sent once when the cursor arrives and not every frame.
	/// </summary>
	int fillinBoxActive;
	
	
	/// <summary>
	/// While true, the clear-save confirm popup owns input, ahead of settings and the main menu.
	/// </summary>
	bool clearSaveGame;
	
	
	
	
	public UITweener feedbackTween;
	public UIInput feedbackInput;
	/// <summary>
	/// While true, Update skips all menu handling and only watches for Escape and a lost data
	/// connection.
	/// </summary>
	private bool feedbackActive;
	public UILabel feedbackLabel;
	/// <summary>
	/// Escape latch for the feedback box, set on the first press so a held key does not send twice.
	/// </summary>
	private bool escHit;
	
	public GameObject messageSent;
	
	void Start () {
		
		// Every popup and highlight tween is played in reverse toward its start state here, so
		// only what Update plays forward is shown.
		feedbackTween.PlayReverse();
		
		// The quality string for stats is lodBias times four, e.g. lodBias 0.75 gives "3".
		StatKeeper.quality = (QualitySettings.lodBias * 4).ToString();
		
		popupWindow.PlayReverse();
		popupYesHighlight.PlayReverse();
		
		usernameLabel.multiLine = false;
		passwordLabel.multiLine = false;
		
		verification.PlayReverse();
		signInWindowTween.PlayReverse();
		Warning.PlayReverse();
		settingsWindow.PlayReverse();
		loginoutHighlight.PlayReverse();
		
		// With a saved username, either start a login with the saved pair and mark attemptingLogin
		// for the status text or, if Auth is already logged in, only copy the pair and publish the
		// username.
		if(PlayerPrefs.GetString("username") != String.Empty) {
			if(!Auth.logged_in) {
				myAuth.username = PlayerPrefs.GetString("username");
				myAuth.password = PlayerPrefs.GetString("password");
			
				attemptingLogin = true;
			
				myAuth.sendToApi();
			} else {
				myAuth.username = PlayerPrefs.GetString("username");
				myAuth.password = PlayerPrefs.GetString("password");
				StatKeeper.username = myAuth.username;
			}
		}
		
		// Effects drop off in a cascade as lodBias falls: below 1 bloom goes, below 0.75 depth of
		// field, below 0.5 vignetting, below 0.25 colour grading. For example, lodBias 0.6
		// disables bloom and depth of field but keeps the other two.
		if(QualitySettings.lodBias < 1.0f) {
			fastBloom.enabled = false;
			
			if(QualitySettings.lodBias < 0.75f) {
				depthField.enabled = false;
				
				if(QualitySettings.lodBias < 0.5f) {
					vignett.enabled = false;
					
					if(QualitySettings.lodBias < 0.25) {
						AmpColEFfect.enabled = false;
					}
				}
			}
		}
		
		
		// Saved data must load before the checks below read PlayerSetup.playerId and
		// GameStartup.Level1Visted.
		DataManagement.Load();
		
		
		// A zero id counts as unset. A new one joins month, day and a random 0..9998 as digit
		// strings and parses the result; e.g. "7", "4" and "321" give 74321. The largest,
		// "12"+"31"+"9998", is 12319998, well within int range.
		if(PlayerSetup.playerId == 0) {
		
			string myId = DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + UnityEngine.Random.Range(0, 9999).ToString();
			PlayerSetup.playerId = int.Parse(myId);
		}
		
		
		// The first Level1Visted entry decides the label; clearing the save resets it and sets the
		// label back to "Start".
		if(GameStartup.Level1Visted[0] == true) {
			startContinue.text = "Continue";
		} else {
			startContinue.text = "Start";
		}
		
		AudioListener.volume = 1.0f;
		
		TutorialTween.PlayReverse();
		DataTween.PlayReverse();
		ExitTween.PlayReverse();
	}
	
	/// <summary>
	/// Every scene change goes through here. For the tutorial it first presets the map selection
	/// (location 99, level 1). It then plays the select sound, raises the static music fade flag
	/// and waits one second, the same duration callers give the Fader, before loading the LoadThis
	/// scene by name.
	/// </summary>
	IEnumerator LoadAfterFade () {
		
		
		if(LoadThis == "Tutorial") {
			Map.LocationSelected = 99;
			Map.LevelSelected = 1;
		}
		selectSound.Play();
		MusicGeneralFadeLoop.fade = true;
		yield return new WaitForSeconds (1);
		Application.LoadLevel(LoadThis);
	}
	
	
	/// <summary>
	/// Runs one frame of the menu: status text first, then one panel handles input by priority,
	/// then the direction and Select latches are released once input is back at rest.
	/// </summary>
	void Update () {
		
		
		
		// Status text is rebuilt every frame from Auth's static logged_in flag and this Auth's
		// failed and noconnection flags; the failure message is written last, so it wins over "no
		// connection" or "logging in...".
		if(feedbackActive == false) {
			if(Auth.logged_in) {
				login.text = "logged in as " + myAuth.username;
				StatKeeper.username = myAuth.username;
				
				loginStatusSetting.text = "Log out";
				
			} else {
				
				if(attemptingLogin) {
					if(myAuth.noconnection) {
						login.text = "no connection";
					} else {
						login.text = "logging in...";
					}
					
					if(myAuth.failed) {
						login.text = "incorrect login info";
					}
				} else {
					login.text = "not logged in";
				}
				
				loginStatusSetting.text = "Log in";
			}
			
			if(clearSaveGame == false)
			{
				if(settingsUp == false) {
			
			
					if(verifying == false) {
			
				
						if(WarningUp == false && signInWindowUp == false)
						{
							
								
							// Start/Continue: when logged out, the press only raises the
							// offline-or-login warning, which takes over from the next frame; when
							// logged in, it goes online and fades to the Menu scene.
							if(selected == 1) {
								StartTween.PlayForward();
								TutorialTween.PlayReverse();
								DataTween.PlayReverse();
								ExitTween.PlayReverse();
								
								if(Auth.logged_in == false) {
									if(Input.GetButton("Select") && loading == false && selectHit == false) {
										
										selectHit = true;
										selectSound.Play();
										WarningUp = true;
									}
								} else {
									if(Input.GetButton("Select") && loading == false && selectHit == false) {
										StatKeeper.offlineMode = false;
										selectHit = true;
										selectSound.Play();
										Warning.PlayReverse();
										WarningUp = false;
								
								
										loading = true;
										LoadThis = "Menu";
										Fader.delay = 0;
										Fader.duration = 1;
										Fader.PlayReverse();
										StartCoroutine(LoadAfterFade());
									}
								}
							} else if(selected == 2) {
								// Tutorial starts the one-second fade and loads the Tutorial
								// scene; its select sound comes from LoadAfterFade.
								if(Input.GetButton("Select") && loading == false && selectHit == false) {
									selectHit = true;
									loading = true;
									LoadThis = "Tutorial";
									Fader.delay = 0;
									Fader.duration = 1;
									Fader.PlayReverse();
									StartCoroutine(LoadAfterFade());
								}
								StartTween.PlayReverse();
								TutorialTween.PlayForward();
								DataTween.PlayReverse();
								ExitTween.PlayReverse();
							} else if(selected == 3) {
								// Opens settings; settingsUp hands input to the settings branch
								// from the next frame.
								if(Input.GetButton("Select") && selectHit == false) {
									selectHit = true;
									selectSound.Play();
									settingsUp = true;
					
									settingsWindow.duration = 0.4f;
									settingsWindow.PlayForward();
								}
								
								StartTween.PlayReverse();
								TutorialTween.PlayReverse();
								DataTween.PlayForward();
								ExitTween.PlayReverse();
							} else if(selected == 4) {
								// Opens the feedback box and focuses its input; from the next
								// frame Update runs only the feedback handling.
								if(Input.GetButton("Select") && selectHit == false) {
									selectHit = true;
									feedbackActive = true;
									feedbackTween.PlayForward();
									feedbackInput.gameObject.SendMessage("OnSelectEvent");
								}
								
								StartTween.PlayReverse();
								TutorialTween.PlayReverse();
								DataTween.PlayReverse();
								ExitTween.PlayForward();
							}
							
							
							// Down steps to the next entry, with 4 wrapping to 1; up steps back,
							// e.g. up on 1 gives 0, which becomes 4.
							if(Input.GetAxis("Vertical") < -0.5f && directionHit == false) {
								cursorSound.Play();
								directionHit = true;
								selected += 1;
								if(selected == 5) {
									selected = 1;
								}
							}
							if(Input.GetAxis("Vertical") > 0.5f && directionHit == false) {
								cursorSound.Play();
								directionHit = true;
								selected -= 1;
								if(selected == 0) {
									selected = 4;
								}
							}
							
						} else if(signInWindowUp == false) {
							
							
							// Warning panel, reached by choosing Start while logged out. Right
							// selects offline and left selects login. Select then either plays
							// offline under an anonymous name built from playerId, or closes the
							// warning and raises the sign-in window.
							Warning.duration = 0.5f;
							Warning.PlayForward();
							
							if(offlineSelected) {
								offlineHighlight.PlayForward();
								loginHighlight.PlayReverse();
							} else {
								offlineHighlight.PlayReverse();
								loginHighlight.PlayForward();
							}
							
							if(Input.GetAxis("Horizontal") > 0.1f && directionHitHori == false) {
								directionHitHori = true;
								
								cursorSound.Play();
								offlineSelected = true;
							}
							if(Input.GetAxis("Horizontal") < -0.1f && directionHitHori == false) {
								directionHitHori = true;
								
								cursorSound.Play();
								offlineSelected = false;
							}
							
							if(Input.GetButton("Select") && selectHit == false) {
								selectHit = true;
								
								if(offlineSelected) {
									StatKeeper.offlineMode = true;
									StatKeeper.username = ("anonymous" + PlayerSetup.playerId.ToString());
									Warning.PlayReverse();
									WarningUp = false;
								
									loading = true;
									LoadThis = "Menu";
									Fader.delay = 0;
									Fader.duration = 1;
									Fader.PlayReverse();
									StartCoroutine(LoadAfterFade());
								} else {
									
									// Before the window opens, the stored pair is kept for Cancel
									// and used to prefill the username label and the password
									// input.
									tempUsername = PlayerPrefs.GetString("username");
									tempPassword = PlayerPrefs.GetString("password");
									usernameLabel.text = tempUsername;
									passwordInput.value = tempPassword;
								
									Warning.duration = 0.2f;
									Warning.PlayReverse();
									WarningUp = false;
								
									// Only the timing is set here: with signInWindowUp true and
									// WarningUp false, the sign-in branch plays the window forward
									// from the next frame.
									signInWindowTween.delay = 0.2f;
									signInWindowTween.duration = 0.5f;
									signInWindowUp = true;
									selectSound.Play();
								}
								
								
							}
						} else {
							
							// Sign-in window branch, which runs while signInWindowUp is set and
							// WarningUp is clear.
							signInWindowTween.delay = 0.2f;
							signInWindowTween.duration = 0.5f;
							
							signInWindowTween.PlayForward();
							
							
							
							
							// Down or Tab steps 1 to 2 to 3, and from either button (3 or 4) back
							// to 1. Up steps 3 to 2 to 1, 1 wraps to 3, and cancel (4) goes up to
							// password (2).
							if((Input.GetAxis("Vertical") < -0.1 || Input.GetKeyDown(KeyCode.Tab)) && directionHit == false) {			
								
								
								cursorSound.Play();
								directionHit = true;
								if(signInSelected == 3 || signInSelected == 4) {
									signInSelected = 1;
								}
								else {
									signInSelected += 1;
								}
							}
							if(Input.GetAxis("Vertical") > 0.1f && directionHit == false) {
								cursorSound.Play();
								directionHit = true;
								if(signInSelected == 1) {
									signInSelected = 3;
								} else if(signInSelected == 4) {
									signInSelected = 2;
								} else {
									signInSelected -= 1;
								}
							}
							
							// Left and right move only between submit (3) and cancel (4).
							if(Input.GetAxis("Horizontal") > 0.1f && directionHitHori == false && signInSelected == 3) {
								directionHitHori = true;
								signInSelected = 4;
								cursorSound.Play();
							}
							if(Input.GetAxis("Horizontal") < -0.1f && directionHitHori == false && signInSelected == 4) {
								directionHitHori = true;
								signInSelected = 3;
								cursorSound.Play();
							}
							
							
							
							
							
							// Select on a field focuses it, or advances if it is already focused:
							// username to password, password to submit. Focusing the username
							// fills it with Auth's current username.
							if(Input.GetButton("Select") && selectHit == false) {
								selectHit = true;
								
								
								if(signInSelected == 1) {
									if(usernameInput.isSelected) {
										signInSelected = 2;
										passwordInput.gameObject.SendMessage("OnSelectEvent");
									} else {
										usernameInput.value = myAuth.username;
										usernameInput.gameObject.SendMessage("OnSelectEvent");
									}
								} else if(signInSelected == 2) {
									if(passwordInput.isSelected) {
										signInSelected = 3;
									} else {
										passwordLabel.multiLine = false;
										passwordInput.gameObject.SendMessage("OnSelectEvent");
									}
								} else if(signInSelected == 3) {
									
									
									// Submit saves the typed pair to PlayerPrefs and loads it into
									// Auth. It clears the logged-in and failed flags so stale
									// results are not read, then starts the request; verifying
									// hands input to the verification overlay.
									selectSound.Play();
									
									PlayerPrefs.SetString("username", usernameInput.value);
									PlayerPrefs.SetString("password", passwordInput.value);
									myAuth.username = PlayerPrefs.GetString("username");
									myAuth.password = PlayerPrefs.GetString("password");
									Auth.logged_in = false;
									myAuth.failed = false;
									verificationText.text = "Signing in. Please Wait.";
									
									verifying = true;
									
									myAuth.sendToApi(); 
								}
								else if(signInSelected == 4) {
									// Cancel closes the window faster and restores the credentials
									// stored when it opened.
									selectSound.Play();
									
									signInWindowTween.delay = 0;
									signInWindowTween.duration = 0.3f;
									signInWindowTween.PlayReverse();
									signInWindowUp = false;
									
									PlayerPrefs.SetString("username", tempUsername);
									PlayerPrefs.SetString("password", tempPassword);
								}
							}
						
							// A field loses focus once the cursor leaves it, and fillinBoxActive
							// makes OnSelectEvent fire only when the cursor first lands on a
							// field; exactly one of the four highlights plays forward.
							if(usernameInput.isSelected && signInSelected != 1) {
								usernameInput.gameObject.SendMessage("OnDeselectEvent");
							}
							if(passwordInput.isSelected && signInSelected != 2) {
								passwordInput.gameObject.SendMessage("OnDeselectEvent");
							}
							if(signInSelected == 1) {
								if(fillinBoxActive != 1) {
									fillinBoxActive = 1;
									usernameInput.gameObject.SendMessage("OnSelectEvent");
								}
								
								signInUsernameHighlight.PlayForward();
								signInPasswordHighlight.PlayReverse();
								signInSubmitHighlight.PlayReverse();
								signInCancelHighlight.PlayReverse();
							} else if(signInSelected == 2) {
								if(fillinBoxActive != 2) {
									fillinBoxActive = 2;
									passwordLabel.multiLine = false;
									passwordInput.gameObject.SendMessage("OnSelectEvent");
								}
								
								signInUsernameHighlight.PlayReverse();
								signInPasswordHighlight.PlayForward();
								signInSubmitHighlight.PlayReverse();
								signInCancelHighlight.PlayReverse();
							} else if(signInSelected == 3) {
								fillinBoxActive = 0;
								signInUsernameHighlight.PlayReverse();
								signInPasswordHighlight.PlayReverse();
								signInSubmitHighlight.PlayForward();
								signInCancelHighlight.PlayReverse();
							} else if(signInSelected == 4) {
								fillinBoxActive = 0;
								signInUsernameHighlight.PlayReverse();
								signInPasswordHighlight.PlayReverse();
								signInSubmitHighlight.PlayReverse();
								signInCancelHighlight.PlayForward();
							}
						}
					} else {
						// Verification overlay: closes the sign-in and warning panels and waits
						// for Auth. Back stops Auth's coroutine named WaitForRequest and closes
						// the overlay, and a successful login closes it too; failure or no
						// connection only change its text.
						verification.delay = 0.2f;
						verification.PlayForward();
						
						signInWindowTween.duration = 0.2f;
						signInWindowTween.PlayReverse();
						Warning.duration = 0.2f;
						Warning.PlayReverse();
						WarningUp = false;
						signInWindowUp = false;
						
						if(Input.GetButton("Back")) {
							myAuth.StopCoroutine("WaitForRequest");
							verification.PlayReverse();
							verifying = false;
						}
						
						if(Auth.logged_in) {
							verification.PlayReverse();
							verifying = false;
						}
						if(myAuth.failed) {
							verificationText.text = "Incorrect username or password.";
						}
						
						if(myAuth.noconnection) {
							verificationText.text = "Connectivity error";
						}
					}
				} else {
				
					// Settings window: the cursor wraps over 1..3 and one highlight follows it.
					if(Input.GetAxis("Vertical") < -0.1f && directionHit == false) {
						cursorSound.Play();
						directionHit = true;
						settingSelected += 1;
						if(settingSelected == 4) {
							settingSelected = 1;
						}
					}
					if(Input.GetAxis("Vertical") > 0.1f && directionHit == false) {
						cursorSound.Play();
						directionHit = true;
						settingSelected -= 1;
						if(settingSelected == 0) {
							settingSelected = 3;
						}
					}
				
					if(settingSelected == 1) {
						clearHighlight.PlayForward();
						loginoutHighlight.PlayReverse();
						cancelSettingsHighlight.PlayReverse();
					} else if(settingSelected == 2) {
						clearHighlight.PlayReverse();
						loginoutHighlight.PlayForward();
						cancelSettingsHighlight.PlayReverse();
					} else if(settingSelected == 3) {
						clearHighlight.PlayReverse();
						loginoutHighlight.PlayReverse();
						cancelSettingsHighlight.PlayForward();
					}
				
					if(Input.GetButton("Select") && selectHit == false) {
						selectHit = true;
					
						if(settingSelected == 1)			// clear game save
						{
							// Only raises the confirm popup; nothing is cleared until Yes is
							// chosen there.
							clearSaveGame = true;
							selectSound.Play();
						} else if(settingSelected == 2) {	// log in/out
							selectSound.Play();
							// Logging out wipes the stored and in-memory credentials and Auth's
							// flags, and replaces GhostRun with a fresh 11 by 6 array. Logging in
							// reuses the sign-in window, with the stored pair kept for Cancel.
							if(Auth.logged_in) {
								
								PlayerPrefs.SetString("username", String.Empty);
								PlayerPrefs.SetString("password", String.Empty);
								myAuth.username = String.Empty;
								myAuth.password = String.Empty;
								StatKeeper.username = String.Empty;
								Auth.logged_in = false;
								myAuth.failed = false;
								myAuth.noconnection = false;
								
								attemptingLogin = false;
								
								PlayerSetup.GhostRun = new string[11,6];
								
							} else {
								tempUsername = PlayerPrefs.GetString("username");
								tempPassword = PlayerPrefs.GetString("password");
								signInWindowUp = true;
							}
							
							// Both log in and log out close settings; for log in, the sign-in
							// window then takes input.
							settingsWindow.duration = 0.3f;
							settingsWindow.PlayReverse();
							settingsUp = false;
						} else if(settingSelected == 3) {	// close menu
							selectSound.Play();
							settingsWindow.duration = 0.3f;
							settingsWindow.PlayReverse();
							settingsUp = false;
						}
					}
				
				}
			} else {								//confirm clear game data
				// Confirm popup, shown while clearSaveGame is set.
				popupWindow.PlayForward();
				if(Input.GetAxis("Horizontal") <= -0.5 && directionHitHori == false) {
					directionHitHori = true;
					cursorSound.Play();
					popupYesSelected = true;
					popupYesHighlight.PlayForward();
					popupNoHighlight.PlayReverse();
				}
				if(Input.GetAxis("Horizontal") >= 0.5 && directionHitHori == false) {
					directionHitHori = true;
					cursorSound.Play();
					popupYesSelected = false;
					popupYesHighlight.PlayReverse();
					popupNoHighlight.PlayForward();
				}
			
				if(popupYesSelected && Input.GetButton("Select") && selectHit == false) {
				
					selectHit = true;
				
					clearSaveGame = false; // inside if so that it doesnt happen if they quit out using back or selecting no
				
					selectSound.Play();
				
					// i runs from 0 to 10 inclusive, so eleven entries of each of the fifteen
					// score, time and visited arrays are reset.
					for (int i = 0; i <= 10; i++) {
						GameStartup.WorldScoreTotalLevel1[i] = 0;
						GameStartup.WorldScoreTotalLevel2[i] = 0;
						GameStartup.WorldScoreTotalLevel3[i] = 0;
						GameStartup.WorldScoreTotalLevel4[i] = 0;
						GameStartup.WorldScoreTotalLevel5[i] = 0;
						
						GameStartup.WorldTimeTotalLevel1[i] = 0;
						GameStartup.WorldTimeTotalLevel2[i] = 0;
						GameStartup.WorldTimeTotalLevel3[i] = 0;
						GameStartup.WorldTimeTotalLevel4[i] = 0;
						GameStartup.WorldTimeTotalLevel5[i] = 0;
						
						GameStartup.Level1Visted[i] = false;
						GameStartup.Level2Visted[i] = false;
						GameStartup.Level3Visted[i] = false;
						GameStartup.Level4Visted[i] = false;
						GameStartup.Level5Visted[i] = false;
			
					}
				
					// Restores the starting loadout: 20 money, gravity drive at level 1, main,
					// front and back bullets at 1 and three SparkBlast, with most other upgrades,
					// weapons and missiles set to 0 or false.
					GameStartup.PlayerOneMoney = 20;
					
					PlayerSetup.BlastFuser = 0;
					PlayerSetup.BlasterForward = 0;
					PlayerSetup.BlasterRear = 0;
					PlayerSetup.BoostManagement = 0;
					PlayerSetup.BoostRecovery = 0;
					PlayerSetup.CoolantPump = 0;
					PlayerSetup.EnergyTransferShell = 0;
					PlayerSetup.FuelSystemShielding = false;
					PlayerSetup.GravityDrive = 1;
					PlayerSetup.HyperThruster = 0;
					PlayerSetup.MissileForward = 0;
					PlayerSetup.MissileRear = 0;
					PlayerSetup.OverheatRecovery = 0;
					PlayerSetup.PrimaryWingShielding = false;
					PlayerSetup.SecondaryWingShielding = false;
					PlayerSetup.ShockPhaseInverter = 0;
					
					PlayerSetup.FuelSystemShieldingOwned = false;
					PlayerSetup.PrimaryWingShieldingOwned = false;
					PlayerSetup.SecondaryWingShieldingOwned = false;
					PlayerSetup.GravityDriveOwnedLevel = 1;
					
					
					PlayerSetup.bulletMain = 1;
					PlayerSetup.bulletFront = 1;
					PlayerSetup.bulletBack = 1;
					PlayerSetup.missileFront = 0;
					PlayerSetup.missileBack = 0;
					PlayerSetup.SparkBlast = 3;
					
					PlayerSetup.FireBallGamma = 0;
					PlayerSetup.FusionBlastGamma = 0;
					PlayerSetup.NitroWaveGamma = 0;
					PlayerSetup.SynthesisShotGamma = 0;
					PlayerSetup.FlameThrowerBeta = 0;
					PlayerSetup.FusionBlastBeta = 0;
					PlayerSetup.FireBallBeta = 0;
					PlayerSetup.NitroWaveBeta = 0;
					PlayerSetup.NeutronBeamGamma = 0;
					PlayerSetup.AetherBlastGamma = 0;
					
					PlayerSetup.SynthesisShotBeta = 0;
					PlayerSetup.SunShotGamma = 0;
					PlayerSetup.IonFoamGamma = 0;
					PlayerSetup.BlueFlameThrowerBeta = 0;
					PlayerSetup.NeutronBeamBeta = 0;
					PlayerSetup.PlasmaBeamBeta = 0;
					PlayerSetup.FusionBlastAlpha = 0;
					PlayerSetup.FireBallAlpha = 0;
					PlayerSetup.NitroWaveAlpha = 0;
					PlayerSetup.CompoundShotGamma = 0;
					
					PlayerSetup.BoltStormBeta = 0;
					PlayerSetup.FlameThrowerAlpha = 0;
					PlayerSetup.AetherBlastBeta = 0;
					PlayerSetup.SunShotBeta = 0;
					PlayerSetup.FlashWaveBeta = 0;
					PlayerSetup.CompoundShotBeta = 0;
					PlayerSetup.IonFoamBeta = 0;
					PlayerSetup.SynthesisShotAlpha = 0;
					PlayerSetup.NeutronBeamAlpha = 0;
					PlayerSetup.BoltStormAlpha = 0;
					
					PlayerSetup.BlueFlameThrowerAlpha = 0;
					PlayerSetup.SunShotAlpha = 0;
					PlayerSetup.SparkBurst = 0;
					PlayerSetup.CompoundShotAlpha = 0;
					PlayerSetup.IonFoamAlpha = 0;
					PlayerSetup.PlasmaBeamAlpha = 0;
					PlayerSetup.AetherBlastAlpha = 0;
					PlayerSetup.FlashWaveAlpha = 0;
					
					PlayerSetup.TacticalMissileClass1 = 0;
					PlayerSetup.BallisticMissileClass1 = 0;
					PlayerSetup.ShockMissileClass1 = 0;
					PlayerSetup.TacticalMissileClass2 = 0;
					PlayerSetup.BallisticMissileClass2 = 0;
					PlayerSetup.ShockMissileClass2 = 0;
					PlayerSetup.GuidedMissile = 0;
					PlayerSetup.GuidedShockMissile = 0;
					PlayerSetup.GuidedMissilePrime = 0;
					PlayerSetup.GuidedShockMissilePrime = 0;
					
					PlayerSetup.TacticalMissileClass3 = 0;
					PlayerSetup.BallisticMissileClass3 = 0;
					PlayerSetup.ShockMissileClass3 = 0;
					PlayerSetup.HomingMissile = 0;
					PlayerSetup.HomingShockMissile = 0;
					PlayerSetup.HomingMissilePrime = 0;
					PlayerSetup.HomingShockMissilePrime = 0;
					
					PlayerSetup.popedUpBlaster = false;
					PlayerSetup.popedUpMissile = false;
					PlayerSetup.popedUpOrb = false;
					
					PlayerSetup.difficulty = 0;
					
					PlayerSetup.HasSpentStartingMoney = false;
					PlayerSetup.HasSeenSpeedScoringPopup = false;
					
					PlayerSetup.GhostOptionSelected = 1;
					
					PlayerSetup.GhostUsername = String.Empty;
					PlayerSetup.GhostRun = new string[11,6];
					RootMenu.usernameVerified = false;
					
					// The wiped state is saved right away, and the label returns to "Start"
					// because Level1Visted[0] is now false.
					DataManagement.Save();
				
					startContinue.text = "Start";
				
					settingsWindow.duration = 0.3f;
					settingsWindow.PlayReverse();
					settingsUp = false;
					clearSaveGame = false;
					popupWindow.PlayReverse();
				}
			
				// && binds tighter than ||, so Back closes the popup on its own even while
				// selectHit is set, while Select closes it only with No highlighted. Nothing is
				// reset on this path.
				if(popupYesSelected == false && Input.GetButton("Select") && selectHit == false
					|| Input.GetButton("Back"))
				{
					selectHit = true;
				
					clearSaveGame = false;
					if(Input.GetButton("Select")) {
						selectSound.Play();
					}
				
					popupWindow.PlayReverse();
				}
			}
		
		
			// Latches release only when input is back at rest: vertical inside -0.1..0.1;
			// horizontal likewise with Tab up, or regardless of Tab while the popup is open;
			// Select once released.
			if(Input.GetAxis("Vertical") > -0.1 && Input.GetAxis("Vertical") < 0.1) {
				directionHit = false;
			}
		
			if(Input.GetAxis("Horizontal") > -0.1 && Input.GetAxis("Horizontal") < 0.1 && Input.GetKey(KeyCode.Tab) == false) {
				directionHitHori = false;
			}
		
			if(Input.GetAxis("Horizontal") > -0.1 && Input.GetAxis("Horizontal") < 0.1 && clearSaveGame == true) {
				directionHitHori = false;
			}
		
			if(Input.GetButton("Select") == false) {
				selectHit = false;
			}
			
			
		} else {
			
			// Feedback mode: a lost data connection fades out and quits the application.
			if(Auth.noDataConnection)
			{
				
				
				Fader.duration = 0.5f;
				Fader.delay = 0;
				Fader.PlayReverse();
				
				StartCoroutine(waitForFade());
			}
			if(Input.GetKey(KeyCode.Escape) && escHit == false) { // exit out of feedback/report bug menu
				escHit = true;
				
				// Escape with an empty box fades out and quits. With text, it posts the username
				// and the text to feedbackURL, using the anonymous playerId name in offline mode.
				if(feedbackLabel.text == String.Empty) {				// if you havnt typed anything
					Debug.Log("no feedback");
					Fader.delay = 0;
					Fader.duration = .5f;
					Fader.PlayReverse();
					
					StartCoroutine(waitForFade());
				} else {												// if you have typed something, send the data to the appropriate databse location
					Debug.Log("feedbacking");
					WWWForm form = new WWWForm();
					
					string user;
					
					if(StatKeeper.offlineMode == true) {	// offline mode - report with numbered default username
						user = ("anonymous" + PlayerSetup.playerId.ToString());
					} else {								// online mode - so we send their username.
						user = (StatKeeper.username);
					}
					form.AddField("username", user);
					form.AddField("feedback", feedbackLabel.text);

					WWW www = new WWW(feedbackURL, form);
					// With no data connection, the request's result is not awaited and the
					// application fades out and quits.
					if(Auth.noDataConnection == false) {
						StartCoroutine(WaitForRequest(www));
					} else {
						Fader.duration = 0.5f;
						Fader.delay = 0;
						Fader.PlayReverse();
						StartCoroutine(waitForFade());
					}
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Waits out the 0.5 second fade, then quits; every exit from the feedback box ends here.
	/// </summary>
	IEnumerator waitForFade () {
		
		yield return new WaitForSeconds (0.5f);
		Application.Quit();
	}
	
	// sends feedback
	IEnumerator WaitForRequest(WWW www)
	{
		// Yields until the request finishes. A null error shows the sent message and delays the
		// fade by one second; an error fades at once. Either way the application then quits
		// through waitForFade.
		yield return www;
     
		// check for errors
		if (www.error == null) {
			Debug.Log("feedback sent!");
			messageSent.SetActive(true);
			Fader.delay = 1;
		} else {
			Debug.Log("error");
			Fader.delay = 0;
		}    
		Fader.duration = 0.5f;
		Fader.PlayReverse();
		StartCoroutine(waitForFade());
	}
	
	
}
