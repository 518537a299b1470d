/*
 * Runs the root menu: a four-entry list (map, equipment, projectiles, ghost option) that is moved
 * through with the Vertical axis, confirmed with Select, and left with Back. Start hides every
 * popup and highlight, applies a one-time discount to the shared item prices and fills in the
 * login label. Update works as a state machine over shared flags: cursorEnabled gates the main
 * list, verifyingGhost freezes all menu input while a username check is in flight, and the
 * selectHit/backHit/directionHit latches make each press act only once until it is released. Scene
 * changes go through coroutines that fade out for 0.9 seconds before loading. The ghost entry
 * opens a sub-popup, and that can open a username entry whose text WaitForRequest posts to a
 * server.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Fields are shared between Update, the fade coroutines and WaitForRequest, so changing one flag's
/// meaning affects every branch that tests it.
/// </summary>
public class RootMenu : MonoBehaviour 
{
    public UITweener popUp;
    public UITweener popUpBg;
    /// <summary>
    /// True while the starting-money popup is shown; the any-key block near the end of Update
    /// closes it.
    /// </summary>
    private bool popUpVisible = false;
	/// <summary>
	/// Set when the popup opens so the same held Select press is not taken as the "any key" that
	/// closes it; cleared only on a frame with no key held.
	/// </summary>
	private bool anykeyHit = false;
	public PlayerShipMenuScreen ship;
	public UILabel loggedIn;
	public UILabel backLabel;
	private int totalStars = 0;
	public Rigidbody myRigidbody;
	public UITweener MapHighlight;
	public UITweener EquipmentHighlight;
	public UITweener ProjectileHighlight;
	public UITweener GhostHighlight;
	public UITweener GhostPopup;
	public UITweener GhostPopupBg;
	public UITweener fader;

	public AudioSource cursor;
	public AudioSource select;
	/// <summary>
	/// Press latches: each is set when its input acts and cleared at the end of Update only once
	/// that input is released, so holding a button triggers it once.
	/// </summary>
	private bool selectHit = false;
	private bool backHit = false;
	private bool directionHit = false;
	
	
	/// <summary>
	/// Force magnitude for the bobbing body; it is halved at every turn, so it decays 1, 0.5, 0.25
	/// and so on.
	/// </summary>
	private float speed = 1f;
	private bool goUp = true;
	/// <summary>
	/// Main-list selection in the range 1 to 4, wrapping at both ends.
	/// </summary>
	private int ActiveButton = 1;
	
	/// <summary>
	/// Starts false so input is ignored until Update enables it on frame 31.
	/// </summary>
	private bool cursorEnabled = false;

	public LoadBridge myLoadBridge;
	private int frameCounter = 0;

	public UITweener highlightDontShow;
	public UITweener highlightFollowAnother;
	public UITweener highlightFollowMy;
	public UITweener highlightFollowWR;
	
	public UILabel GhostSubLabel;

	public UITweener usernamePopup;
	private bool usernameIsPoppedUp = false;
	public UIInput usernameInput;
	public UILabel usernameLabel;
	/// <summary>
	/// Static, so it survives scene reloads; WaitForRequest sets it on a Warning or Success reply.
	/// </summary>
	public static bool usernameVerified = false;
	/// <summary>
	/// True only between a successful check and the next frame where the main cursor is active.
	/// </summary>
	private bool usernameJustVerified=false;
	
	public UILabel usernameVerify;
	public UITweener usernameVerifyPopup;
	public static string verifyUsernameURL = "http://data.ghostruns.example/api/check_user_runs.php";
	/// <summary>
	/// While true, Update skips all menu input handling; WaitForRequest sets it and either its
	/// Success path or waitToUnpop clears it.
	/// </summary>
	public bool verifyingGhost = false;
	
	public static int timeToUpgrade = 0;

	void Start () 
	{
		// Reset to zero each time this menu starts.
		timeToUpgrade = 0;
		
		// Option 3 follows another player's ship and needs a stored name; without one it falls
		// back to option 1, and an unset option 0 is also moved to 1.
		if(PlayerSetup.GhostOptionSelected == 3 && PlayerSetup.GhostUsername == string.Empty)
		{
			PlayerSetup.GhostOptionSelected = 1;
		}
		// Tweeners are played in reverse here so every popup starts in its hidden state.
		usernameVerifyPopup.PlayReverse();
		if(PlayerSetup.GhostOptionSelected == 0)
		{
			PlayerSetup.GhostOptionSelected =1;
		}
		fader.PlayReverse();
		usernamePopup.PlayReverse();
		// Pre-fills the entry field with the stored ghost name so reopening it shows the current
		// choice.
		usernameInput.value = PlayerSetup.GhostUsername;
		usernameLabel.multiLine = false;
		
		Map.MapZoomed = false;
		
		// givenDiscount is static and set before scaling, so the prices are discounted once per
		// run; without the flag each return to this scene would compound it. For example, a price
		// of 1000 with a factor of 0.8 becomes 800, and a second pass would give 640.
		// Mathf.RoundToInt sends .5 to the even integer, so 125 times 0.5 gives 62.
		if(!ItemCosts.givenDiscount)
		{
			ItemCosts.givenDiscount = true;
			ItemCosts.BlastFuser1 = Mathf.RoundToInt(ItemCosts.BlastFuser1 * ItemCosts.discount);
			ItemCosts.BlastFuser2 = Mathf.RoundToInt(ItemCosts.BlastFuser2 * ItemCosts.discount);
			ItemCosts.BlastFuser3 = Mathf.RoundToInt(ItemCosts.BlastFuser3 * ItemCosts.discount);
			ItemCosts.BlasterForward1 = Mathf.RoundToInt(ItemCosts.BlasterForward1  * ItemCosts.discount);
			ItemCosts.BlasterForward2 = Mathf.RoundToInt(ItemCosts.BlasterForward2 * ItemCosts.discount);
			ItemCosts.BlasterRear1 = Mathf.RoundToInt(ItemCosts.BlasterRear1 * ItemCosts.discount);
			ItemCosts.BlasterRear2 = Mathf.RoundToInt(ItemCosts.BlasterRear2 * ItemCosts.discount);
			ItemCosts.BoostManagement1 = Mathf.RoundToInt(ItemCosts.BoostManagement1 * ItemCosts.discount);
			ItemCosts.BoostManagement2 = Mathf.RoundToInt(ItemCosts.BoostManagement2 * ItemCosts.discount);
			ItemCosts.BoostManagement3 = Mathf.RoundToInt(ItemCosts.BoostManagement3 * ItemCosts.discount);
			ItemCosts.BoostRecovery1 = Mathf.RoundToInt(ItemCosts.BoostRecovery1 * ItemCosts.discount);
			ItemCosts.BoostRecovery2 = Mathf.RoundToInt(ItemCosts.BoostRecovery2 * ItemCosts.discount);
			ItemCosts.BoostRecovery3 = Mathf.RoundToInt(ItemCosts.BoostRecovery3 * ItemCosts.discount);
			ItemCosts.CoolantPump1 = Mathf.RoundToInt(ItemCosts.CoolantPump1 * ItemCosts.discount);
			ItemCosts.CoolantPump2 = Mathf.RoundToInt(ItemCosts.CoolantPump2 * ItemCosts.discount);
			ItemCosts.CoolantPump3 = Mathf.RoundToInt(ItemCosts.CoolantPump3 * ItemCosts.discount);
			ItemCosts.EnergyTransferShell1 = Mathf.RoundToInt(ItemCosts.EnergyTransferShell1 * ItemCosts.discount);
			ItemCosts.EnergyTransferShell2 = Mathf.RoundToInt(ItemCosts.EnergyTransferShell2 * ItemCosts.discount);
			ItemCosts.EnergyTransferShell3 = Mathf.RoundToInt(ItemCosts.EnergyTransferShell3 * ItemCosts.discount);
			ItemCosts.FuelSystemShielding = Mathf.RoundToInt(ItemCosts.FuelSystemShielding * ItemCosts.discount);
			ItemCosts.GravityDrive1 = Mathf.RoundToInt(ItemCosts.GravityDrive1 * ItemCosts.discount);
			ItemCosts.GravityDrive2 = Mathf.RoundToInt(ItemCosts.GravityDrive2 * ItemCosts.discount);
			ItemCosts.GravityDrive3 = Mathf.RoundToInt(ItemCosts.GravityDrive3 * ItemCosts.discount);
			ItemCosts.HyperThruster1 = Mathf.RoundToInt(ItemCosts.HyperThruster1 * ItemCosts.discount);
			ItemCosts.HyperThruster2 = Mathf.RoundToInt(ItemCosts.HyperThruster2 * ItemCosts.discount);
			ItemCosts.HyperThruster3 = Mathf.RoundToInt(ItemCosts.HyperThruster3 * ItemCosts.discount);
			ItemCosts.MissileForward1 = Mathf.RoundToInt(ItemCosts.MissileForward1 * ItemCosts.discount);
			ItemCosts.MissileForward2 = Mathf.RoundToInt(ItemCosts.MissileForward2 * ItemCosts.discount);
			ItemCosts.MissileRear1 = Mathf.RoundToInt(ItemCosts.MissileRear1 * ItemCosts.discount);
			ItemCosts.MissileRear2 = Mathf.RoundToInt(ItemCosts.MissileRear2 * ItemCosts.discount);
			ItemCosts.OverheatRecover1 = Mathf.RoundToInt(ItemCosts.OverheatRecover1 * ItemCosts.discount);
			ItemCosts.OverheatRecover2 = Mathf.RoundToInt(ItemCosts.OverheatRecover2 * ItemCosts.discount);
			ItemCosts.OverheatRecover3 = Mathf.RoundToInt(ItemCosts.OverheatRecover3 * ItemCosts.discount);
			ItemCosts.PrimaryWingShielding = Mathf.RoundToInt(ItemCosts.PrimaryWingShielding * ItemCosts.discount);
			ItemCosts.SecondaryWingShielding = Mathf.RoundToInt(ItemCosts.SecondaryWingShielding * ItemCosts.discount);
			ItemCosts.ShockPhaseInverter1 = Mathf.RoundToInt(ItemCosts.ShockPhaseInverter1 * ItemCosts.discount);
			ItemCosts.ShockPhaseInverter2 = Mathf.RoundToInt(ItemCosts.ShockPhaseInverter2 * ItemCosts.discount);
			ItemCosts.ShockPhaseInverter3 = Mathf.RoundToInt(ItemCosts.ShockPhaseInverter3 * ItemCosts.discount);
			ItemCosts.SparkBlast = Mathf.RoundToInt(ItemCosts.SparkBlast * ItemCosts.discount);
			ItemCosts.FireBallGamma = Mathf.RoundToInt(ItemCosts.FireBallGamma * ItemCosts.discount);
			ItemCosts.FusionBlastGamma = Mathf.RoundToInt(ItemCosts.FusionBlastGamma * ItemCosts.discount);
			ItemCosts.NitroWaveGamma = Mathf.RoundToInt(ItemCosts.NitroWaveGamma * ItemCosts.discount);
			ItemCosts.SynthesisShotGamma = Mathf.RoundToInt(ItemCosts.SynthesisShotGamma * ItemCosts.discount);
			ItemCosts.FlameThrowerBeta = Mathf.RoundToInt(ItemCosts.FlameThrowerBeta * ItemCosts.discount);
			ItemCosts.FusionBlastBeta = Mathf.RoundToInt(ItemCosts.FusionBlastBeta * ItemCosts.discount);
			ItemCosts.FireBallBeta = Mathf.RoundToInt(ItemCosts.FireBallBeta * ItemCosts.discount);
			ItemCosts.NitroWaveBeta = Mathf.RoundToInt(ItemCosts.NitroWaveBeta * ItemCosts.discount);
			ItemCosts.NeutronBeamGamma = Mathf.RoundToInt(ItemCosts.NeutronBeamGamma * ItemCosts.discount);
			ItemCosts.AetherBlastGamma = Mathf.RoundToInt(ItemCosts.AetherBlastGamma * ItemCosts.discount);
			ItemCosts.SynthesisShotBeta = Mathf.RoundToInt(ItemCosts.SynthesisShotBeta * ItemCosts.discount);
			ItemCosts.SunShotGamma = Mathf.RoundToInt(ItemCosts.SunShotGamma * ItemCosts.discount);
			ItemCosts.IonFoamGamma = Mathf.RoundToInt(ItemCosts.IonFoamGamma * ItemCosts.discount);
			ItemCosts.BlueFlameThrowerBeta = Mathf.RoundToInt(ItemCosts.BlueFlameThrowerBeta * ItemCosts.discount);
			
			ItemCosts.NeutronBeamBeta = Mathf.RoundToInt(ItemCosts.NeutronBeamBeta * ItemCosts.discount);
			ItemCosts.PlasmaBeamBeta = Mathf.RoundToInt(ItemCosts.PlasmaBeamBeta * ItemCosts.discount);
			ItemCosts.FusionBlastAlpha = Mathf.RoundToInt(ItemCosts.FusionBlastAlpha * ItemCosts.discount);
			ItemCosts.FireBallAlpha = Mathf.RoundToInt(ItemCosts.FireBallAlpha * ItemCosts.discount);
			ItemCosts.NitroWaveAlpha  = Mathf.RoundToInt(ItemCosts.NitroWaveAlpha  * ItemCosts.discount);
			ItemCosts.CompoundShotGamma = Mathf.RoundToInt(ItemCosts.CompoundShotGamma * ItemCosts.discount);
			ItemCosts.BoltStormBeta = Mathf.RoundToInt(ItemCosts.BoltStormBeta * ItemCosts.discount);
			ItemCosts.FlameThrowerAlpha = Mathf.RoundToInt(ItemCosts.FlameThrowerAlpha * ItemCosts.discount);
			ItemCosts.AetherBlastBeta = Mathf.RoundToInt(ItemCosts.AetherBlastBeta * ItemCosts.discount);
			ItemCosts.SunShotBeta = Mathf.RoundToInt(ItemCosts.SunShotBeta * ItemCosts.discount);
			ItemCosts.FlashWaveBeta = Mathf.RoundToInt(ItemCosts.FlashWaveBeta * ItemCosts.discount);
			
			ItemCosts.CompoundShotBeta = Mathf.RoundToInt(ItemCosts.CompoundShotBeta * ItemCosts.discount);
			ItemCosts.IonFoamBeta = Mathf.RoundToInt(ItemCosts.IonFoamBeta * ItemCosts.discount);
			ItemCosts.SynthesisShotAlpha = Mathf.RoundToInt(ItemCosts.SynthesisShotAlpha * ItemCosts.discount);
			ItemCosts.NeutronBeamAlpha = Mathf.RoundToInt(ItemCosts.NeutronBeamAlpha * ItemCosts.discount);
			ItemCosts.BoltStormAlpha = Mathf.RoundToInt(ItemCosts.BoltStormAlpha * ItemCosts.discount);
			ItemCosts.BlueFlameThrowerAlpha = Mathf.RoundToInt(ItemCosts.BlueFlameThrowerAlpha * ItemCosts.discount);
			ItemCosts.SunShotAlpha = Mathf.RoundToInt(ItemCosts.SunShotAlpha * ItemCosts.discount);
			
			ItemCosts.SparkBurst = Mathf.RoundToInt(ItemCosts.SparkBurst * ItemCosts.discount);
			ItemCosts.CompoundShotAlpha = Mathf.RoundToInt(ItemCosts.CompoundShotAlpha * ItemCosts.discount);
			ItemCosts.IonFoamAlpha = Mathf.RoundToInt(ItemCosts.IonFoamAlpha * ItemCosts.discount);
			ItemCosts.PlasmaBeamAlpha = Mathf.RoundToInt(ItemCosts.PlasmaBeamAlpha * ItemCosts.discount);
			ItemCosts.AetherBlastAlpha = Mathf.RoundToInt(ItemCosts.AetherBlastAlpha * ItemCosts.discount);
			ItemCosts.FlashWaveAlpha = Mathf.RoundToInt(ItemCosts.FlashWaveAlpha * ItemCosts.discount);
			
			ItemCosts.TacticalMissileClass1 = Mathf.RoundToInt(ItemCosts.TacticalMissileClass1 * ItemCosts.discount);
			ItemCosts.BallisticMissileClass1 = Mathf.RoundToInt(ItemCosts.BallisticMissileClass1 * ItemCosts.discount);
			ItemCosts.ShockMissileClass1 = Mathf.RoundToInt(ItemCosts.ShockMissileClass1 * ItemCosts.discount);
			ItemCosts.TacticalMissileClass2 = Mathf.RoundToInt(ItemCosts.TacticalMissileClass2 * ItemCosts.discount);
			ItemCosts.BallisticMissileClass2 = Mathf.RoundToInt(ItemCosts.BallisticMissileClass2 * ItemCosts.discount);
			ItemCosts.ShockMissileClass2 = Mathf.RoundToInt(ItemCosts.ShockMissileClass2 * ItemCosts.discount);
			ItemCosts.GuidedMissile = Mathf.RoundToInt(ItemCosts.GuidedMissile * ItemCosts.discount);
			ItemCosts.GuidedShockMissile = Mathf.RoundToInt(ItemCosts.GuidedShockMissile * ItemCosts.discount);
			ItemCosts.GuidedMissilePrime = Mathf.RoundToInt(ItemCosts.GuidedMissilePrime * ItemCosts.discount);
			ItemCosts.GuidedShockMissilePrime = Mathf.RoundToInt(ItemCosts.GuidedShockMissilePrime * ItemCosts.discount);
			
			ItemCosts.TacticalMissileClass3 = Mathf.RoundToInt(ItemCosts.TacticalMissileClass3 * ItemCosts.discount);
			ItemCosts.BallisticMissileClass3 = Mathf.RoundToInt(ItemCosts.BallisticMissileClass3 * ItemCosts.discount);
			ItemCosts.ShockMissileClass3 = Mathf.RoundToInt(ItemCosts.ShockMissileClass3 * ItemCosts.discount);
			
			ItemCosts.HomingMissile = Mathf.RoundToInt(ItemCosts.HomingMissile * ItemCosts.discount);
			ItemCosts.HomingShockMissile = Mathf.RoundToInt(ItemCosts.HomingShockMissile * ItemCosts.discount);
			ItemCosts.HomingMissilePrime = Mathf.RoundToInt(ItemCosts.HomingMissilePrime * ItemCosts.discount);
			ItemCosts.HomingShockMissilePrime = Mathf.RoundToInt(ItemCosts.HomingShockMissilePrime * ItemCosts.discount);
			
		}

		// Hides the starting-money popup and its background until a first map Select opens them.
		popUp.PlayReverse();
		popUpBg.PlayReverse();
		// Resets the global listener volume to full on entering the menu.
		AudioListener.volume = 1f;
		
		backLabel.text = "Hit 'Back' to Return to Start";
		
		// In offline mode the label warns that scores are not eligible for the leaderboard;
		// otherwise it shows the account name.
		if(StatKeeper.offlineMode)
		{
			loggedIn.text = "Anonymous Mode\nScores are not eligible for the leaderboard.";
		}
		else
		{
			loggedIn.text = "Logged in as " + StatKeeper.username;
		}
		
		// With no delay, the fade-in started each frame by Update and the fade-out in the load
		// coroutines begin at once.
		fader.delay = 0;
		
		// MapHighlight is left alone because ActiveButton starts at 1 and Update plays it forward.
		EquipmentHighlight.PlayReverse();
		ProjectileHighlight.PlayReverse();
		GhostHighlight.PlayReverse();
		
		GhostPopup.PlayReverse();
		GhostPopupBg.PlayReverse();
		
	}
	
	/// <summary>
	/// Pushes the body up or down on every physics step depending on goUp; Update flips goUp at the
	/// 0.9 and 0.7 heights, which gives the bobbing motion.
	/// </summary>
	void FixedUpdate () 
	{
		if(goUp)
		{
			myRigidbody.AddForce(0,speed,0);
		}
		else
		{
			myRigidbody.AddForce(0,speed * -1f,0);
		}
		
	}
	
	
	/// <summary>
	/// Sets the music fade flag, reverses the fader to fade out, and waits 0.9 seconds so the fade
	/// ends before the Map scene loads.
	/// </summary>
	IEnumerator LoadMapAfterFade()
	{
	    MusicGeneralFadeLoop.fade = true;
		fader.PlayReverse();
	    yield return new WaitForSeconds(0.9f);
		cursorEnabled = true;
	    Application.LoadLevel("Map");
	}
	
	/// <summary>
	/// Same fade-then-load pattern, but the music is not faded and the load is handed to
	/// LoadBridge.
	/// </summary>
	IEnumerator LoadEquipAfterFade()
	{
		fader.PlayReverse();
	    yield return new WaitForSeconds(0.9f);
		cursorEnabled = true;
		myLoadBridge.LoadEquipment();
	}
	
	/// <summary>
	/// Saves the game data before going back to the Start scene, so changes made in this menu
	/// persist.
	/// </summary>
	IEnumerator LoadStartAfterFade()
	{
	    MusicGeneralFadeLoop.fade = true;
		fader.PlayReverse();
	    yield return new WaitForSeconds(0.9f);
		cursorEnabled = true;
		DataManagement.Save();	
	    Application.LoadLevel("Start");
	}
	
	IEnumerator LoadProjectileAfterFade()
	{
		// Turns the ship to a 90 degree yaw and locks its rotation before fading, so it faces the
		// projectile view during the transition.
		ship.targetRotation = Quaternion.Euler(0,90,0);
		ship.lockRotate = true;
		fader.PlayReverse();
	    yield return new WaitForSeconds(0.9f);
		cursorEnabled = true;
		myLoadBridge.LoadProjectile();
	}
	
	void Update () 
	{
		// The counter equals 31 on just one frame, so this re-enables the cursor once, about half
		// a second after load at 60 fps.
		frameCounter++;
		if(frameCounter == 31)
		{
			cursorEnabled = true;
		}
		
		// Re-applies the ghost highlights every frame from the stored option, so exactly one of
		// the four is played forward for options 1 to 4.
		if(PlayerSetup.GhostOptionSelected == 1)
		{
			highlightDontShow.PlayReverse();
			highlightFollowAnother.PlayReverse();
			highlightFollowMy.PlayForward();
			highlightFollowWR.PlayReverse();
			GhostSubLabel.text = "Showing your own ship";
		}
		else if (PlayerSetup.GhostOptionSelected == 2)
		{
			highlightDontShow.PlayReverse();
			highlightFollowAnother.PlayReverse();
			highlightFollowMy.PlayReverse();
			highlightFollowWR.PlayForward();
			GhostSubLabel.text = "Showing world record ship";
		}
		else if (PlayerSetup.GhostOptionSelected == 3)
		{
			highlightDontShow.PlayReverse();
			highlightFollowAnother.PlayForward();
			highlightFollowMy.PlayReverse();
			highlightFollowWR.PlayReverse();
			// Without a stored name a generic label is shown; otherwise the label names the
			// followed player.
			if(PlayerSetup.GhostUsername == string.Empty)
			{
				GhostSubLabel.text = "Showing another player's ship";
			}
			else
			{
				GhostSubLabel.text = PlayerSetup.GhostUsername + "'s ship";
			}
		}
		else if (PlayerSetup.GhostOptionSelected == 4)
		{
			highlightDontShow.PlayForward();
			highlightFollowAnother.PlayReverse();
			highlightFollowMy.PlayReverse();
			highlightFollowWR.PlayReverse();
			GhostSubLabel.text = "Not showing any runs";
		}
		
		// Turns the bob at the top and bottom bounds. Starting at speed 1, the first peak above
		// 0.9 gives 0.5 downward, and the next trough below 0.7 gives 0.25 upward.
		if(myRigidbody.position.y > 0.9f && goUp)
		{
			speed = speed *0.5f;
			goUp = false;
		}
		
		if(myRigidbody.position.y < 0.7f && !goUp)
		{
			speed = speed *0.5f;
			goUp = true;
		}
		
		
		
		// Keeps exactly one main-list highlight forward, matching ActiveButton.
		if(ActiveButton == 1)
		{
			MapHighlight.PlayForward();
			EquipmentHighlight.PlayReverse();
			ProjectileHighlight.PlayReverse();
			GhostHighlight.PlayReverse();
		}
		else if (ActiveButton == 2)
		{
			MapHighlight.PlayReverse();
			EquipmentHighlight.PlayForward();
			ProjectileHighlight.PlayReverse();
			GhostHighlight.PlayReverse();
		}
		else if (ActiveButton == 3)
		{
			MapHighlight.PlayReverse();
			EquipmentHighlight.PlayReverse();
			ProjectileHighlight.PlayForward();
			GhostHighlight.PlayReverse();
		}
		else if(ActiveButton == 4)
		{
			MapHighlight.PlayReverse();
			EquipmentHighlight.PlayReverse();
			ProjectileHighlight.PlayReverse();
			GhostHighlight.PlayForward();
		}
		
		// All input handling is skipped while a username check is pending; the latch resets after
		// this block still run.
		if(!verifyingGhost)
		{
			if(cursorEnabled)
			{
				// usernameJustVerified marks a fresh successful check. It is cleared whenever the main
				// cursor is active, so the close-down block below runs once per verification, not on
				// every later frame.
				usernameJustVerified = false;
				
				// Fading in every frame while the cursor is active; the load coroutines clear
				// cursorEnabled first, so their reverse play is not overridden.
				fader.PlayForward();
				if(Input.GetButton("Back") && !backHit)
				{
					select.Play();
					backHit = true;
					cursorEnabled = false;
					StartCoroutine(LoadStartAfterFade());
					
				}
				
				// On the map entry, a player who has not spent the starting money gets the popup
				// instead of the map.
				if(Input.GetButton("Select") && !selectHit)
				{	
					select.Play();
					selectHit = true;
					
					if(ActiveButton == 1)
					{
						cursorEnabled = false;
						
						if(PlayerSetup.HasSpentStartingMoney)
						{
							StartCoroutine(LoadMapAfterFade());	
						}
						else
						{
							// Blocks the popup from closing on this same press; it reopens for
							// input once every key has been released.
							anykeyHit = true;
							
							cursorEnabled = false;
							
							popUp.PlayForward();
							popUpBg.PlayForward();
							
							popUpVisible = true;
							
						}
					}
					else if(ActiveButton == 2)
					{
						cursorEnabled = false;
						StartCoroutine(LoadEquipAfterFade());
					}
					else if (ActiveButton == 3)
					{
						cursorEnabled = false;
						StartCoroutine(LoadProjectileAfterFade());
					}
					else if (ActiveButton == 4)
					{
						// The ghost entry keeps ActiveButton at 4 and hands input to the
						// ghost-popup block below by disabling the main cursor.
						cursorEnabled = false;
						GhostPopup.PlayForward();
						GhostPopupBg.PlayForward();
					}
				}
				
				// Up moves the selection toward entry 1 and wraps from 1 to 4; down does the
				// reverse, wrapping from 4 to 1.
				if(Input.GetAxis("Vertical") >= 0.5f && !directionHit)
				{
					directionHit = true;
					cursor.Play();
					if(ActiveButton == 1)
					{
						ActiveButton = 4;
					}
					else
					{
						ActiveButton--;
					}
				}
				if(Input.GetAxis("Vertical") <= -0.5f && !directionHit)
				{
					directionHit = true;
					cursor.Play();
					if(ActiveButton == 4)
					{
						ActiveButton = 1;
					}
					else
					{
						ActiveButton++;
					}
				}
			
			}
			
			
			
			// Runs whenever entry 4 is selected; since the main block runs first and sets the
			// latches, a press it handled is not acted on again here in the same frame.
			if(ActiveButton == 4) //ghost popup
			{
				if(!usernameIsPoppedUp)
				{
					if(Input.GetButton("Back") && !backHit)
					{
						backHit = true;
						cursorEnabled = true;
						GhostPopup.PlayReverse();
						GhostPopupBg.PlayReverse();
						// Leaving the ghost popup with option 3 but no verified name falls back to
						// option 1.
						if(PlayerSetup.GhostOptionSelected == 3 && !usernameVerified)
						{
							PlayerSetup.GhostOptionSelected = 1;
						}
					}
					
					
					if(Input.GetButton("Select") && !selectHit)
					{	
						selectHit = true;
						select.Play();
						// Option 3 opens the username entry and sends OnSelectEvent to focus the
						// input field; any other option is accepted and the popup closes.
						if(PlayerSetup.GhostOptionSelected == 3)
						{
							usernamePopup.PlayForward();
							usernameIsPoppedUp = true;
							usernameInput.gameObject.SendMessage("OnSelectEvent");
						}
						else
						{
							cursorEnabled = true;
							GhostPopup.PlayReverse();
							GhostPopupBg.PlayReverse();
						}
					
					}	
					
					// Up and down cycle the ghost options 1 to 4 with the same wrapping as the
					// main list.
					if(Input.GetAxis("Vertical") >= 0.5f && !directionHit)
					{
						directionHit = true;
						cursor.Play();
						if(PlayerSetup.GhostOptionSelected == 1)
						{
							PlayerSetup.GhostOptionSelected = 4;
						}
						else
						{
							PlayerSetup.GhostOptionSelected--;
						}
					}
					
					if(Input.GetAxis("Vertical") <= -0.5f && !directionHit)
					{
						directionHit = true;
						cursor.Play();
						if(PlayerSetup.GhostOptionSelected == 4)
						{
							PlayerSetup.GhostOptionSelected = 1;
						}
						else
						{
							PlayerSetup.GhostOptionSelected++;
						}
					}
				}
				else
				{
					// Back closes the username entry and sends OnDeselectEvent to unfocus the
					// field.
					if(Input.GetButton("Back") && !backHit)
					{
						backHit = true;
						usernameInput.gameObject.SendMessage("OnDeselectEvent");
						usernamePopup.PlayReverse();
						usernameIsPoppedUp = false;
						// With a verified name or another option, the field is reset to the stored
						// name, dropping the unconfirmed edit.
						if(PlayerSetup.GhostOptionSelected == 3 && !usernameVerified)
						{
							PlayerSetup.GhostOptionSelected = 3;
						}
						else
						{
							usernameInput.value = PlayerSetup.GhostUsername;
						}
					}
					
					if(Input.GetButton("Select") && !selectHit)
					{	
						selectHit = true;
						select.Play();
						
						// Posts the field's text as "user"; with Auth.noDataConnection set, the
						// reply is not awaited and an error is shown for 3.5 seconds.
						WWWForm form = new WWWForm();
						form.AddField("user", usernameInput.value);
						WWW www = new WWW(verifyUsernameURL,form);
						if(!Auth.noDataConnection)
						{
							StartCoroutine(WaitForRequest(www));
						}
						else
						{
							usernameVerify.text = "Connectivity Error";
							usernameVerifyPopup.PlayForward();
							StartCoroutine(waitToUnpop());
						}
					}
				}
				
				// Applies a successful check: the name is taken from usernameLabel, both popups
				// close and the cursor returns. On a Warning reply this waits until waitToUnpop
				// clears verifyingGhost, and the next frame with the cursor active clears
				// usernameJustVerified.
				if(usernameVerified && usernameJustVerified)
				{
					PlayerSetup.GhostUsername = usernameLabel.text;
					usernameInput.gameObject.SendMessage("OnDeselectEvent");
					usernamePopup.PlayReverse();
					usernameIsPoppedUp = false;
					cursorEnabled = true;
					GhostPopup.PlayReverse();
					GhostPopupBg.PlayReverse();
				}
			}
			
			
			
			// Any key closes the starting-money popup once anykeyHit has been released. Setting
			// the select and back latches stops the closing key from also acting on the menu, and
			// marking the money as spent lets the next map Select load the map.
			if(popUpVisible && Input.anyKey && !anykeyHit)
			{
				selectHit = true;
				backHit = true;
				cursorEnabled = true;
				
				popUp.PlayReverse();
				popUpBg.PlayReverse();
				
				popUpVisible = false;
				PlayerSetup.HasSpentStartingMoney = true;
			}
		}
		
		if(!Input.anyKey)
		{
			anykeyHit=false;
		}
		
		if(!Input.GetButton("Select"))
		{
			selectHit = false;
		}
		
		if(!Input.GetButton("Back"))
		{
			backHit = false;
		}
		
		// directionHit clears only when both axes are inside the ±0.5 dead zone, so a diagonal
		// hold does not repeat moves.
		if(Input.GetAxis("Vertical") <= 0.5f && Input.GetAxis("Vertical") >= -0.5f && (Input.GetAxis("Horizontal") <= 0.5f && Input.GetAxis("Horizontal") >= -0.5f))
		{
			directionHit = false;
		}
	}
	/// <summary>
	/// Blocks menu input and shows the verifying popup, then waits for the request to finish. The
	/// reply is checked for markers in this order: Error shows the text in red and does not verify;
	/// Warning shows the text and verifies; Success hides the popup at once and verifies; anything
	/// else reports a server problem. A body with more than one marker is handled by the first
	/// matching check.
	/// </summary>
	IEnumerator WaitForRequest(WWW www)
	{
		usernameVerified = false;
		verifyingGhost=true;
		usernameVerifyPopup.PlayForward();
		usernameVerify.text = "Verifying Username...";
		
		yield return www;
		
		if (www.error == null)
        {
			if(www.text.Contains("[!!]Error"))
			{
				// The [FF2222] prefix is an NGUI label colour tag, and the marker itself is
				// removed before display.
				usernameVerify.text = "[FF2222]" +  www.text.Replace("[!!]Error",string.Empty);
				StartCoroutine(waitToUnpop());
			}	
			else if (www.text.Contains("[!!]Warning"))
			{
				usernameVerify.text = www.text.Replace("[!!]Warning",string.Empty);
				usernameVerified = true;
				usernameJustVerified = true;
				StartCoroutine(waitToUnpop());
				
			}
			else if (www.text.Contains("[!!]Success"))
			{
				usernameVerifyPopup.PlayReverse();
				usernameVerified = true;
				usernameJustVerified = true;
				// Only Success unblocks input directly; every other path leaves verifyingGhost set
				// until waitToUnpop runs.
				verifyingGhost = false;
				
			}
			else
			{
				usernameVerify.text = "[ff0000]Server Problems :(";
				StartCoroutine(waitToUnpop());
			}
        }
        else
        {
            usernameVerify.text = "Connectivity Error";
			usernameVerifyPopup.PlayForward();
			StartCoroutine(waitToUnpop());
        }
		
	}
	
	/// <summary>
	/// Keeps the message visible for 3.5 seconds, then hides it and lets Update take input again.
	/// </summary>
	IEnumerator waitToUnpop()
	{
		yield return new WaitForSeconds(3.5f);
		usernameVerifyPopup.PlayReverse();
		verifyingGhost=false;
	}
}
