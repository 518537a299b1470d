/*
 * Runs the ship upgrade shop: a list of categories leading to armament, armor and accessory lists,
 * with purchases written straight into the static PlayerSetup levels and
 * GameStartup.PlayerOneMoney. Each frame Update redraws the texts, stat-bar previews and 3D
 * preview targets for the current ActiveMenu and ActiveSelection, then either moves the cursor or
 * drives the open popup. Confirming Yes deducts the price, raises the level and calls
 * UpdateLabels, UpdateParts and SetStats to refresh buttons, ship parts and bars. Coroutines
 * stagger row tweens between lists with input locked, FixedUpdate pushes the camera toward
 * Update's targets, and three latches turn held buttons into single presses.
 */
using UnityEngine;

/// <summary>
/// The private state works as a two-number cursor: ActiveMenu picks the list (1 categories, 2
/// armament, 3 armor, 4 accessories) and ActiveSelection the 1-based row in it. Everything on
/// screen is recomputed from that pair plus the PlayerSetup levels, so changing rows means changing
/// ActiveSelection and calling UpdateParts, while Update redraws texts and previews itself on the
/// next frame. The public fields are never assigned in this class, so they must be wired up in the
/// scene.
/// </summary>
public class EquipmentMenu : MonoBehaviour
{
	/// <summary>
	/// Sets up the first frame: the category list at row 1, the top-down camera angle and the
	/// button labels, while the popup is forced into its hidden state and list input waits for
	/// startAfterFade. UpdateParts is not called here, so the ship parts keep their scene state
	/// until the first cursor move or list change.
	/// </summary>
	private void Start ()
	{
		// Set as soon as this scene starts, before any purchase is made.
		PlayerSetup.HasSpentStartingMoney = true;
		// Removes any start delay from the fader tween, so the PlayForward calls Update makes once
		// input is allowed take effect at once.
		this.fader.delay = 0f;
		this.SetStats ();
		// The popup and its backdrop are activated and then played in reverse so they settle at
		// the start of their tweens, the hidden state that NegativeMenu and YesOrNoMenu later play
		// forward from.
		this.Popup.gameObject.SetActive (true);
		this.PopupBackdrop.gameObject.SetActive (true);
		this.Popup.PlayReverse ();
		this.PopupBackdrop.PlayReverse ();
		// Until this coroutine sets AllowCursorMovement, Update reads no list input, so
		// list navigation is off for about 1.2 seconds (1.1 s plus two 0.05 s steps).
		base.StartCoroutine (this.startAfterFade ());
		this.ActiveMenu = 1;
		this.ActiveSelection = 1;
		// Hidden until startAfterFade shows it, so the row description does not appear before the
		// category rows animate in.
		this.subLabel.gameObject.SetActive (false);
		// The same pitch Update uses for every top-down row, so the camera does not swing when
		// Update first sets its target.
		this.cameraTargetRotation = Quaternion.Euler (new Vector3 (20.67645f, 0f, 0f));
		// Fills every row's price text and button sprite from the current levels and money; after
		// this it only runs after a confirmed Yes or on entering a sub-list.
		this.UpdateLabels ();
	}
	
	/// <summary>
	/// Leaves the scene for the main menu: fades out, waits 0.7 s, then calls myLoadBridge. While
	/// it waits, AllowCursorMovement and allowLatchRelease are both false, so no list input is read
	/// and the press latches are not cleared, which keeps the still-held Back button from acting
	/// again.
	/// </summary>
	private System.Collections.IEnumerator LoadMainAfterFade ()
	{
		this.AllowCursorMovement = false;
		this.allowLatchRelease = false;
		// AllowCursorMovement must be cleared before this reverse play, because Update calls
		// fader.PlayForward every frame while it is true and would immediately undo the fade out.
		this.fader.PlayReverse ();
		// Gives the reverse fade 0.7 s to play before LoadMainMenu is called.
		yield return new WaitForSeconds (0.7f);
		this.AllowCursorMovement = true;
		this.myLoadBridge.LoadMainMenu ();
		this.allowLatchRelease = true;
	}
	
	/// <summary>
	/// Moves the camera and the contrast piece through physics rather than by setting transforms,
	/// so every target change Update makes becomes a motion. Only the y position of both bodies and
	/// the camera's rotation about x are driven; Update picks the targets for each row.
	/// </summary>
	private void FixedUpdate ()
	{
		// A spring force along y of 100 times the distance to the target. Example: contrastPiece
		// at -0.68 with target 0.42 gets an upward force of 110, which falls to zero as it reaches
		// the target.
		this.contrastPiece.AddForce (0f, (this.contrastPieceTargetY - this.contrastPiece.position.y) * 100f, 0f);
		this.mycamera.AddForce (0f, (this.cameraYtarget - this.mycamera.position.y) * 100f, 0f);
		// eulerAngles.x is read in the 0 to 360 range, so the raw difference can point the long
		// way round; these branches bring it into -180 to 180. Example: target 20.68 with the
		// camera at 350 gives a raw -329.32, below -180, so 360 is added to make 30.68, a short
		// turn instead of almost a full circle.
		if (this.cameraTargetRotation.eulerAngles.x - this.mycamera.rotation.eulerAngles.x > 180f) {
			this.mycamera.AddTorque ((this.cameraTargetRotation.eulerAngles.x - this.mycamera.rotation.eulerAngles.x - 360f) * 0.02f * 30f, 0f, 0f, ForceMode.VelocityChange);
		} else if (this.cameraTargetRotation.eulerAngles.x - this.mycamera.rotation.eulerAngles.x < -180f) {
			this.mycamera.AddTorque ((this.cameraTargetRotation.eulerAngles.x - this.mycamera.rotation.eulerAngles.x + 360f) * 0.02f * 30f, 0f, 0f, ForceMode.VelocityChange);
		} else {
			// Applied as a velocity change, so mass and inertia are ignored: each fixed step adds
			// 0.6 (0.02 times 30) times the angle gap to the angular velocity. With the 30.68 gap
			// from the example above that is about 18.4 per step.
			this.mycamera.AddTorque ((this.cameraTargetRotation.eulerAngles.x - this.mycamera.rotation.eulerAngles.x) * 0.02f * 30f, 0f, 0f, ForceMode.VelocityChange);
		}
	}
	
	/// <summary>
	/// Runs in three stages each frame: the ActiveMenu block rewrites texts, wraps ActiveSelection
	/// and sets preview markers plus camera, light and ship targets for the highlighted row; then
	/// either the list branch or, while a popup is up, the popup branch reads input, chosen by
	/// AllowCursorMovement; finally the latches are released once their inputs are. Because input is
	/// read after the display block, a cursor move shows on the next frame.
	/// </summary>
	private void Update ()
	{
		// Update the money indicator.
		this.money.text = GameStartup.PlayerOneMoney.ToString();
		
		// Turn off the bars.
		this.OffenseBarPreivewSprite.gameObject.SetActive(false);
		// Every preview marker starts the frame hidden and the row branches below re-enable only
		// those the highlighted row affects, so a marker disappears as soon as the cursor leaves
		// its row or the stat reaches its cap.
		this.DefenseBarPreivewSprite.gameObject.SetActive(false);
		this.SpeedBarPreivewSprite.gameObject.SetActive(false);
		
		// Open the map
		if (Input.GetKey("m"))
		{
			// Open the map
			Application.LoadLevel ("Map");
		}

		// Eases the light toward targetLightIntensity by a deltaTime share of the remaining gap
		// each frame. Example at 60 frames per second going from 0.67 to 2.31: the first frame
		// adds about 1.64 / 60, roughly 0.027, and later steps shrink as the gap closes. Armor and
		// accessory rows never set the target, so it keeps its last value there.
		this.shipLight.intensity += (this.targetLightIntensity - this.shipLight.intensity) * Time.deltaTime;

		// Category list: three rows, each showing the top-down view and playing only its own
		// category highlight forward.
		if (this.ActiveMenu == 1) {
			// Title, main text and back text are rewritten every frame from ActiveMenu, so the
			// popup branch's Cancel text lasts only while a popup stays open.
			this.title.text = "Equipment";
			this.mainLabel.text = "What would you like to upgrade on your ship?";
			this.backLabel.text = "Return to Main Menu";
			// Wraps the cursor so moving past either end loops round: 0 becomes 3 and 4 becomes 1.
			// The input code already called UpdateParts with the out-of-range value at the end of
			// the previous frame, which highlights nothing, so it is called again once the value
			// is valid.
			if (this.ActiveSelection < 1) {
				this.ActiveSelection = 3;
				this.UpdateParts ();
			} else if (this.ActiveSelection > 3) {
				this.ActiveSelection = 1;
				this.UpdateParts ();
			}
			// The top-down view shared by most rows: camera pitched to about 20.7 degrees at
			// height 1.62, ship at y 0, contrast piece at -0.68, bottom gradient played forward
			// and light 0.67. Category rows clear lockRotate and never set targetRotation.
			if (this.ActiveSelection == 1) {
				this.ShipParts.targetYposition = 0f;
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (20.67645f, 0f, 0f));
				this.cameraYtarget = 1.62f;
				this.ShipParts.lockRotate = false;
				// The top-down view plays bottomGrad forward and the underside view plays it in
				// reverse; nothing else in this class touches it.
				this.bottomGrad.PlayForward ();
				this.contrastPieceTargetY = -0.68f;
				this.targetLightIntensity = 0.67f;
				this.subLabel.text = "Upgrade weapon systems, allowing you to shoot multiple projectiles in different directions.";
				this.ArtilleryHighlight.PlayForward ();
				this.ArmorHighlight.PlayReverse ();
				this.AccessoriesHighlight.PlayReverse ();
			} else if (this.ActiveSelection == 2) {
				this.ShipParts.targetYposition = 0f;
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (20.67645f, 0f, 0f));
				this.cameraYtarget = 1.62f;
				this.ShipParts.lockRotate = false;
				this.bottomGrad.PlayForward ();
				this.contrastPieceTargetY = -0.68f;
				this.targetLightIntensity = 0.67f;
				this.subLabel.text = "Upgrade your ship's defense and become less vulnerable to enemy attacks and collisions.";
				this.ArtilleryHighlight.PlayReverse ();
				this.ArmorHighlight.PlayForward ();
				this.AccessoriesHighlight.PlayReverse ();
			} else if (this.ActiveSelection == 3) {
				this.ShipParts.targetYposition = 0f;
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (20.67645f, 0f, 0f));
				this.cameraYtarget = 1.62f;
				this.ShipParts.lockRotate = false;
				this.bottomGrad.PlayForward ();
				this.contrastPieceTargetY = -0.68f;
				this.targetLightIntensity = 0.67f;
				this.subLabel.text = "Upgrade various systems to improve your weapons and speed.";
				this.ArtilleryHighlight.PlayReverse ();
				this.ArmorHighlight.PlayReverse ();
				this.AccessoriesHighlight.PlayForward ();
			}
		} else if (this.ActiveMenu == 2) {
			this.title.text = "Armament";
			this.mainLabel.text = "Purchase or upgrade the ship's weapon systems.";
			this.backLabel.text = "Return to Equipment Menu";
			// Armament has four rows; the wrap works as in the category list, 0 becoming 4 and 5
			// becoming 1.
			if (this.ActiveSelection < 1) {
				this.ActiveSelection = 4;
				this.UpdateParts ();
			} else if (this.ActiveSelection > 4) {
				this.ActiveSelection = 1;
				this.UpdateParts ();
			}
			if (this.ActiveSelection == 1) {
				// Shows a gain marker one stat step past the offense bar unless this blaster is at
				// its top level 2 or the bar is nearly full (a full bar is 162 wide). Example:
				// Offense 1 gives width 49 in SetStats, so left = round(49 - 30 + 120 / 18) =
				// round(25.67) = 26 and right = 56, ending about one step beyond the bar's 49.
				if (this.OffenseBarSprite.width < 161 & !(PlayerSetup.BlasterForward == 2)) {
					this.OffenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.OffenseBarSprite.width - 30 + 120f / this.OffenseMax);
					this.OffenseBarPreivewSprite.rightAnchor.absolute = this.OffenseBarPreivewSprite.leftAnchor.absolute + 30;
					this.OffenseBarPreivewSprite.gameObject.SetActive (true);
					this.OffenseBarPreivewLabel.text = "-->";
				}
				this.ShipParts.targetYposition = 0f;
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (20.67645f, 0f, 0f));
				this.cameraYtarget = 1.62f;
				// Weapon rows set lockRotate and hand ShipParts a fixed yaw for each row: 215
				// here, 117 for the rear blaster, 218 and 290 for the two launchers.
				this.ShipParts.lockRotate = true;
				this.ShipParts.targetRotation = Quaternion.Euler (new Vector3 (0f, 215f, 0f));
				this.bottomGrad.PlayForward ();
				this.contrastPieceTargetY = -0.68f;
				this.targetLightIntensity = 0.67f;
				this.subLabel.text = "The Forward Blaster shoots projectiles with a forward bias.";
				// Set every frame, so the lit row always follows ActiveSelection, including right
				// after a wrap.
				this.ForwardBlasterHighlight.PlayForward ();
				this.RearBlasterHighlight.PlayReverse ();
				this.ForwardMissileLauncherHighlight.PlayReverse ();
				this.RearMissileLauncherHighlight.PlayReverse ();
			} else if (this.ActiveSelection == 2) {
				if (this.OffenseBarSprite.width < 161 & !(PlayerSetup.BlasterRear == 2)) {
					this.OffenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.OffenseBarSprite.width - 30 + 120f / this.OffenseMax);
					this.OffenseBarPreivewSprite.rightAnchor.absolute = this.OffenseBarPreivewSprite.leftAnchor.absolute + 30;
					this.OffenseBarPreivewSprite.gameObject.SetActive (true);
					this.OffenseBarPreivewLabel.text = "-->";
				}
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (20.67645f, 0f, 0f));
				this.ShipParts.targetYposition = 0f;
				this.cameraYtarget = 1.62f;
				this.ShipParts.lockRotate = true;
				this.ShipParts.targetRotation = Quaternion.Euler (new Vector3 (0f, 117f, 0f));
				this.bottomGrad.PlayForward ();
				this.contrastPieceTargetY = -0.68f;
				this.targetLightIntensity = 0.67f;
				this.subLabel.text = "The Rear Blaster shoots projectiles with a rear bias.";
				this.ForwardBlasterHighlight.PlayReverse ();
				this.RearBlasterHighlight.PlayForward ();
				this.ForwardMissileLauncherHighlight.PlayReverse ();
				this.RearMissileLauncherHighlight.PlayReverse ();
			} else if (this.ActiveSelection == 3) {
				if (this.OffenseBarSprite.width < 161 & !(PlayerSetup.MissileForward == 2)) {
					this.OffenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.OffenseBarSprite.width - 30 + 120f / this.OffenseMax);
					this.OffenseBarPreivewSprite.rightAnchor.absolute = this.OffenseBarPreivewSprite.leftAnchor.absolute + 30;
					this.OffenseBarPreivewSprite.gameObject.SetActive (true);
					this.OffenseBarPreivewLabel.text = "-->";
				}
				// The underside view, used by both missile launchers and two accessory rows:
				// camera pitched to 350 (10 degrees the other way) at height -0.36, ship raised to
				// 0.3, contrast piece moved up to 0.42, bottom gradient reversed and light raised
				// to 2.31.
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (350f, 0f, 0f));
				this.ShipParts.targetYposition = 0.3f;
				this.cameraYtarget = -0.36f;
				this.ShipParts.lockRotate = true;
				this.ShipParts.targetRotation = Quaternion.Euler (new Vector3 (0f, 218f, 0f));
				this.bottomGrad.PlayReverse ();
				this.contrastPieceTargetY = 0.42f;
				this.targetLightIntensity = 2.31f;
				this.subLabel.text = "The Forward Missile Launcher shoots missiles with a forward bias.";
				this.ForwardBlasterHighlight.PlayReverse ();
				this.RearBlasterHighlight.PlayReverse ();
				this.ForwardMissileLauncherHighlight.PlayForward ();
				this.RearMissileLauncherHighlight.PlayReverse ();
			} else if (this.ActiveSelection == 4) {
				if (this.OffenseBarSprite.width < 161 & !(PlayerSetup.MissileRear == 2)) {
					this.OffenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.OffenseBarSprite.width - 30 + 120f / this.OffenseMax);
					this.OffenseBarPreivewSprite.rightAnchor.absolute = this.OffenseBarPreivewSprite.leftAnchor.absolute + 30;
					this.OffenseBarPreivewSprite.gameObject.SetActive (true);
					this.OffenseBarPreivewLabel.text = "-->";
				}
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (350f, 0f, 0f));
				this.ShipParts.targetYposition = 0.3f;
				this.cameraYtarget = -0.36f;
				this.ShipParts.lockRotate = true;
				this.ShipParts.targetRotation = Quaternion.Euler (new Vector3 (0f, 290f, 0f));
				this.bottomGrad.PlayReverse ();
				this.contrastPieceTargetY = 0.42f;
				this.targetLightIntensity = 2.31f;
				this.subLabel.text = "The Rear Missile Launcher shoots missiles with a rear bias.";
				this.ForwardBlasterHighlight.PlayReverse ();
				this.RearBlasterHighlight.PlayReverse ();
				this.ForwardMissileLauncherHighlight.PlayReverse ();
				this.RearMissileLauncherHighlight.PlayForward ();
			}
		} else if (this.ActiveMenu == 3) {
			this.title.text = "Armor";
			this.mainLabel.text = "Upgrade your ship's defense and become less vulnerable.";
			this.backLabel.text = "Return to Equipment Menu";
			// Armor has five rows; 0 wraps to 5 and 6 wraps to 1.
			if (this.ActiveSelection < 1) {
				this.ActiveSelection = 5;
				this.UpdateParts ();
			} else if (this.ActiveSelection > 5) {
				this.ActiveSelection = 1;
				this.UpdateParts ();
			}
			if (this.ActiveSelection == 1) {
				// Shielding rows preview what pressing Select would do. While this shielding is
				// off, Select switches it on or buys it, so the preview is a defense gain (skipped
				// when the bar is nearly full) and a red speed loss, matching SetStats, which adds
				// 1 defense and takes 1 speed per active shielding.
				if (!PlayerSetup.PrimaryWingShielding) {
					if (this.DefenseBarSprite.width < 161) {
						this.DefenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.DefenseBarSprite.width - 30 + 120f / this.DefenseMax);
						this.DefenseBarPreivewSprite.rightAnchor.absolute = this.DefenseBarPreivewSprite.leftAnchor.absolute + 30;
						this.DefenseBarPreivewSprite.gameObject.SetActive (true);
						this.DefenseBarPreivewLabel.text = "-->";
					}
					// The loss marker sits one step left of the bar end. Example: Speed 3 gives
					// width 68, so left = round(68 - 30 - 120 / 14) = round(29.43) = 29 and right
					// = 59, about one step below 68. The red colour comes from the NGUI colour tag
					// in the label text.
					this.SpeedBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.SpeedBarSprite.width - 30 - 120f / this.SpeedMax);
					this.SpeedBarPreivewSprite.rightAnchor.absolute = this.SpeedBarPreivewSprite.leftAnchor.absolute + 30;
					this.SpeedBarPreivewSprite.gameObject.SetActive (true);
					this.SpeedBarPreivewLabel.text = "[ff0000]<--";
				} else {
					// While the shielding is on, Select offers to switch it off, so the preview is
					// reversed: a red defense loss and, if the speed bar has room, a speed gain.
					this.DefenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.DefenseBarSprite.width - 30 - 120f / this.DefenseMax);
					this.DefenseBarPreivewSprite.rightAnchor.absolute = this.DefenseBarPreivewSprite.leftAnchor.absolute + 30;
					this.DefenseBarPreivewSprite.gameObject.SetActive (true);
					this.DefenseBarPreivewLabel.text = "[ff0000]<--";
					if (this.SpeedBarSprite.width < 161) {
						this.SpeedBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.SpeedBarSprite.width - 30 + 120f / this.SpeedMax);
						this.SpeedBarPreivewSprite.rightAnchor.absolute = this.SpeedBarPreivewSprite.leftAnchor.absolute + 30;
						this.SpeedBarPreivewSprite.gameObject.SetActive (true);
						this.SpeedBarPreivewLabel.text = "-->";
					}
				}
				this.ShipParts.targetYposition = 0f;
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (20.67645f, 0f, 0f));
				this.cameraYtarget = 1.62f;
				this.ShipParts.lockRotate = false;
				this.bottomGrad.PlayForward ();
				this.contrastPieceTargetY = -0.68f;
				this.subLabel.text = "Primary Wing Shielding increases shielding at a small cost to handling.";
				this.PrimaryWingShieldingHighlight.PlayForward ();
				this.SecondaryWingShieldingHighlight.PlayReverse ();
				this.FuelSystemShieldingHighlight.PlayReverse ();
				this.ShockPhaseInverterHighlight.PlayReverse ();
				this.EnergyTransferShellHighlight.PlayReverse ();
			} else if (this.ActiveSelection == 2) {
				if (!PlayerSetup.SecondaryWingShielding) {
					if (this.DefenseBarSprite.width < 161) {
						this.DefenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.DefenseBarSprite.width - 30 + 120f / this.DefenseMax);
						this.DefenseBarPreivewSprite.rightAnchor.absolute = this.DefenseBarPreivewSprite.leftAnchor.absolute + 30;
						this.DefenseBarPreivewSprite.gameObject.SetActive (true);
						this.DefenseBarPreivewLabel.text = "-->";
					}
					this.SpeedBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.SpeedBarSprite.width - 30 - 120f / this.SpeedMax);
					this.SpeedBarPreivewSprite.rightAnchor.absolute = this.SpeedBarPreivewSprite.leftAnchor.absolute + 30;
					this.SpeedBarPreivewSprite.gameObject.SetActive (true);
					this.SpeedBarPreivewLabel.text = "[ff0000]<--";
				} else {
					this.DefenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.DefenseBarSprite.width - 30 - 120f / this.DefenseMax);
					this.DefenseBarPreivewSprite.rightAnchor.absolute = this.DefenseBarPreivewSprite.leftAnchor.absolute + 30;
					this.DefenseBarPreivewSprite.gameObject.SetActive (true);
					this.DefenseBarPreivewLabel.text = "[ff0000]<--";
					if (this.SpeedBarSprite.width < 161) {
						this.SpeedBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.SpeedBarSprite.width - 30 + 120f / this.SpeedMax);
						this.SpeedBarPreivewSprite.rightAnchor.absolute = this.SpeedBarPreivewSprite.leftAnchor.absolute + 30;
						this.SpeedBarPreivewSprite.gameObject.SetActive (true);
						this.SpeedBarPreivewLabel.text = "-->";
					}
				}
				this.ShipParts.targetYposition = 0f;
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (20.67645f, 0f, 0f));
				this.cameraYtarget = 1.62f;
				this.ShipParts.lockRotate = false;
				this.bottomGrad.PlayForward ();
				this.contrastPieceTargetY = -0.68f;
				this.subLabel.text = "Secondary Wing Shielding increases shielding at a small cost to acceleration.";
				this.PrimaryWingShieldingHighlight.PlayReverse ();
				this.SecondaryWingShieldingHighlight.PlayForward ();
				this.FuelSystemShieldingHighlight.PlayReverse ();
				this.ShockPhaseInverterHighlight.PlayReverse ();
				this.EnergyTransferShellHighlight.PlayReverse ();
			} else if (this.ActiveSelection == 3) {
				if (!PlayerSetup.FuelSystemShielding) {
					if (this.DefenseBarSprite.width < 161) {
						this.DefenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.DefenseBarSprite.width - 30 + 120f / this.DefenseMax);
						this.DefenseBarPreivewSprite.rightAnchor.absolute = this.DefenseBarPreivewSprite.leftAnchor.absolute + 30;
						this.DefenseBarPreivewSprite.gameObject.SetActive (true);
						this.DefenseBarPreivewLabel.text = "-->";
					}
					this.SpeedBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.SpeedBarSprite.width - 30 - 120f / this.SpeedMax);
					this.SpeedBarPreivewSprite.rightAnchor.absolute = this.SpeedBarPreivewSprite.leftAnchor.absolute + 30;
					this.SpeedBarPreivewSprite.gameObject.SetActive (true);
					this.SpeedBarPreivewLabel.text = "[ff0000]<--";
					// Fuel System Shielding also costs 1 offense in SetStats, so while it is off
					// an offense loss marker is added, and while it is on an offense gain marker
					// below.
					this.OffenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.OffenseBarSprite.width - 30 - 120f / this.OffenseMax);
					this.OffenseBarPreivewSprite.rightAnchor.absolute = this.OffenseBarPreivewSprite.leftAnchor.absolute + 30;
					this.OffenseBarPreivewSprite.gameObject.SetActive (true);
					this.OffenseBarPreivewLabel.text = "[ff0000]<--";
				} else {
					this.DefenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.DefenseBarSprite.width - 30 - 120f / this.DefenseMax);
					this.DefenseBarPreivewSprite.rightAnchor.absolute = this.DefenseBarPreivewSprite.leftAnchor.absolute + 30;
					this.DefenseBarPreivewSprite.gameObject.SetActive (true);
					this.DefenseBarPreivewLabel.text = "[ff0000]<--";
					if (this.SpeedBarSprite.width < 161) {
						this.SpeedBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.SpeedBarSprite.width - 30 + 120f / this.SpeedMax);
						this.SpeedBarPreivewSprite.rightAnchor.absolute = this.SpeedBarPreivewSprite.leftAnchor.absolute + 30;
						this.SpeedBarPreivewSprite.gameObject.SetActive (true);
						this.SpeedBarPreivewLabel.text = "-->";
					}
					if (this.OffenseBarSprite.width < 161) {
						this.OffenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.OffenseBarSprite.width - 30 + 120f / this.OffenseMax);
						this.OffenseBarPreivewSprite.rightAnchor.absolute = this.OffenseBarPreivewSprite.leftAnchor.absolute + 30;
						this.OffenseBarPreivewSprite.gameObject.SetActive (true);
						this.OffenseBarPreivewLabel.text = "-->";
					}
				}
				this.ShipParts.targetYposition = 0f;
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (20.67645f, 0f, 0f));
				this.cameraYtarget = 1.62f;
				this.ShipParts.lockRotate = true;
				this.ShipParts.targetRotation = Quaternion.Euler (new Vector3 (0f, 27f, 0f));
				this.bottomGrad.PlayForward ();
				this.contrastPieceTargetY = -0.68f;
				this.subLabel.text = "Fuel System Shielding increases shielding at a small cost to overheating recovery and acceleration.";
				this.PrimaryWingShieldingHighlight.PlayReverse ();
				this.SecondaryWingShieldingHighlight.PlayReverse ();
				this.FuelSystemShieldingHighlight.PlayForward ();
				this.ShockPhaseInverterHighlight.PlayReverse ();
				this.EnergyTransferShellHighlight.PlayReverse ();
			} else if (this.ActiveSelection == 4) {
				// The levelled armor items stop previewing at their top level 3; below that each
				// purchase adds 1 defense in SetStats.
				if (this.DefenseBarSprite.width < 161 & !(PlayerSetup.ShockPhaseInverter == 3)) {
					this.DefenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.DefenseBarSprite.width - 30 + 120f / this.DefenseMax);
					this.DefenseBarPreivewSprite.rightAnchor.absolute = this.DefenseBarPreivewSprite.leftAnchor.absolute + 30;
					this.DefenseBarPreivewSprite.gameObject.SetActive (true);
					this.DefenseBarPreivewLabel.text = "-->";
				}
				this.ShipParts.targetYposition = 0f;
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (20.67645f, 0f, 0f));
				this.cameraYtarget = 1.62f;
				this.ShipParts.lockRotate = false;
				this.bottomGrad.PlayForward ();
				this.contrastPieceTargetY = -0.68f;
				this.subLabel.text = "The Shock Phase Inverter stabilizes the shock from an impact reducing the damage done to the ship.";
				this.PrimaryWingShieldingHighlight.PlayReverse ();
				this.SecondaryWingShieldingHighlight.PlayReverse ();
				this.FuelSystemShieldingHighlight.PlayReverse ();
				this.ShockPhaseInverterHighlight.PlayForward ();
				this.EnergyTransferShellHighlight.PlayReverse ();
			} else if (this.ActiveSelection == 5) {
				if (this.DefenseBarSprite.width < 161 & !(PlayerSetup.EnergyTransferShell == 3)) {
					this.DefenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.DefenseBarSprite.width - 30 + 120f / this.DefenseMax);
					this.DefenseBarPreivewSprite.rightAnchor.absolute = this.DefenseBarPreivewSprite.leftAnchor.absolute + 30;
					this.DefenseBarPreivewSprite.gameObject.SetActive (true);
					this.DefenseBarPreivewLabel.text = "-->";
				}
				this.ShipParts.targetYposition = 0f;
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (20.67645f, 0f, 0f));
				this.cameraYtarget = 1.62f;
				this.ShipParts.lockRotate = true;
				this.ShipParts.targetRotation = Quaternion.Euler (new Vector3 (0f, 202f, 0f));
				this.bottomGrad.PlayForward ();
				this.contrastPieceTargetY = -0.68f;
				this.subLabel.text = "The Energy Transfer Shell reduces damage by harmlessly redirecting a percentage of the damage received.";
				this.PrimaryWingShieldingHighlight.PlayReverse ();
				this.SecondaryWingShieldingHighlight.PlayReverse ();
				this.FuelSystemShieldingHighlight.PlayReverse ();
				this.ShockPhaseInverterHighlight.PlayReverse ();
				this.EnergyTransferShellHighlight.PlayForward ();
			}
		} else if (this.ActiveMenu == 4) {
			this.title.text = "Accessories";
			this.mainLabel.text = "Upgrade various systems to improve weapons and speed.";
			this.backLabel.text = "Return to Equipment Menu";
			// Accessories have seven rows; 0 wraps to 7 and 8 wraps to 1.
			if (this.ActiveSelection < 1) {
				this.ActiveSelection = 7;
				this.UpdateParts ();
			} else if (this.ActiveSelection > 7) {
				this.ActiveSelection = 1;
				this.UpdateParts ();
			}
			if (this.ActiveSelection == 1) {
				// The first three accessories add to Offense in SetStats and the other four to
				// Speed, so rows 1 to 3 preview the offense bar and rows 4 to 7 the speed bar,
				// each until its level reaches 3.
				if (this.OffenseBarSprite.width < 161 & !(PlayerSetup.OverheatRecovery == 3)) {
					this.OffenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.OffenseBarSprite.width - 30 + 120f / this.OffenseMax);
					this.OffenseBarPreivewSprite.rightAnchor.absolute = this.OffenseBarPreivewSprite.leftAnchor.absolute + 30;
					this.OffenseBarPreivewSprite.gameObject.SetActive (true);
					this.OffenseBarPreivewLabel.text = "-->";
				}
				this.ShipParts.targetYposition = 0.3f;
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (350f, 0f, 0f));
				this.cameraYtarget = -0.36f;
				this.ShipParts.lockRotate = true;
				this.ShipParts.targetRotation = Quaternion.Euler (new Vector3 (0f, 172f, 0f));
				this.bottomGrad.PlayReverse ();
				this.contrastPieceTargetY = 0.42f;
				this.subLabel.text = "If your weapons are overheated this system will cool them down faster.";
				this.OverheatRecoveryHighlight.PlayForward ();
				this.CoolantPumpHighlight.PlayReverse ();
				this.BlastFuserHighlight.PlayReverse ();
				this.HyperThrustersHighlight.PlayReverse ();
				this.BoostRecoveryHighlight.PlayReverse ();
				this.BoostManagementHighlight.PlayReverse ();
				this.GravityDriveHighlight.PlayReverse ();
			} else if (this.ActiveSelection == 2) {
				if (this.OffenseBarSprite.width < 161 & !(PlayerSetup.CoolantPump == 3)) {
					this.OffenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.OffenseBarSprite.width - 30 + 120f / this.OffenseMax);
					this.OffenseBarPreivewSprite.rightAnchor.absolute = this.OffenseBarPreivewSprite.leftAnchor.absolute + 30;
					this.OffenseBarPreivewSprite.gameObject.SetActive (true);
					this.OffenseBarPreivewLabel.text = "-->";
				}
				this.ShipParts.targetYposition = 0f;
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (20.67645f, 0f, 0f));
				this.cameraYtarget = 1.62f;
				this.ShipParts.lockRotate = false;
				this.bottomGrad.PlayForward ();
				this.contrastPieceTargetY = -0.68f;
				this.subLabel.text = "The Coolant Pump keeps your weapon cool allowing you to shoot longer before overheating occurs.";
				this.OverheatRecoveryHighlight.PlayReverse ();
				this.CoolantPumpHighlight.PlayForward ();
				this.BlastFuserHighlight.PlayReverse ();
				this.HyperThrustersHighlight.PlayReverse ();
				this.BoostRecoveryHighlight.PlayReverse ();
				this.BoostManagementHighlight.PlayReverse ();
				this.GravityDriveHighlight.PlayReverse ();
			} else if (this.ActiveSelection == 3) {
				if (this.OffenseBarSprite.width < 161 & !(PlayerSetup.BlastFuser == 3)) {
					this.OffenseBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.OffenseBarSprite.width - 30 + 120f / this.OffenseMax);
					this.OffenseBarPreivewSprite.rightAnchor.absolute = this.OffenseBarPreivewSprite.leftAnchor.absolute + 30;
					this.OffenseBarPreivewSprite.gameObject.SetActive (true);
					this.OffenseBarPreivewLabel.text = "-->";
				}
				this.ShipParts.targetYposition = 0f;
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (20.67645f, 0f, 0f));
				this.cameraYtarget = 1.62f;
				this.ShipParts.lockRotate = true;
				this.ShipParts.targetRotation = Quaternion.Euler (new Vector3 (0f, 90f, 0f));
				this.bottomGrad.PlayForward ();
				this.contrastPieceTargetY = -0.68f;
				this.subLabel.text = "The Blast Fuser allows your gun to fire projectiles more quickly.";
				this.OverheatRecoveryHighlight.PlayReverse ();
				this.CoolantPumpHighlight.PlayReverse ();
				this.BlastFuserHighlight.PlayForward ();
				this.HyperThrustersHighlight.PlayReverse ();
				this.BoostRecoveryHighlight.PlayReverse ();
				this.BoostManagementHighlight.PlayReverse ();
				this.GravityDriveHighlight.PlayReverse ();
			} else if (this.ActiveSelection == 4) {
				if (this.SpeedBarSprite.width < 161 & !(PlayerSetup.HyperThruster == 3)) {
					this.SpeedBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.SpeedBarSprite.width - 30 + 120f / this.SpeedMax);
					this.SpeedBarPreivewSprite.rightAnchor.absolute = this.SpeedBarPreivewSprite.leftAnchor.absolute + 30;
					this.SpeedBarPreivewSprite.gameObject.SetActive (true);
					this.SpeedBarPreivewLabel.text = "-->";
				}
				this.ShipParts.targetYposition = 0f;
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (20.67645f, 0f, 0f));
				this.cameraYtarget = 1.62f;
				this.ShipParts.lockRotate = false;
				this.bottomGrad.PlayForward ();
				this.contrastPieceTargetY = -0.68f;
				this.subLabel.text = "Hyper Thrusters allow your ship to accelerate to speed faster.";
				this.OverheatRecoveryHighlight.PlayReverse ();
				this.CoolantPumpHighlight.PlayReverse ();
				this.BlastFuserHighlight.PlayReverse ();
				this.HyperThrustersHighlight.PlayForward ();
				this.BoostRecoveryHighlight.PlayReverse ();
				this.BoostManagementHighlight.PlayReverse ();
				this.GravityDriveHighlight.PlayReverse ();
			} else if (this.ActiveSelection == 5) {
				if (this.SpeedBarSprite.width < 161 & !(PlayerSetup.BoostRecovery == 3)) {
					this.SpeedBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.SpeedBarSprite.width - 30 + 120f / this.SpeedMax);
					this.SpeedBarPreivewSprite.rightAnchor.absolute = this.SpeedBarPreivewSprite.leftAnchor.absolute + 30;
					this.SpeedBarPreivewSprite.gameObject.SetActive (true);
					this.SpeedBarPreivewLabel.text = "-->";
				}
				this.ShipParts.targetYposition = 0.3f;
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (350f, 0f, 0f));
				this.cameraYtarget = -0.36f;
				this.ShipParts.lockRotate = true;
				this.ShipParts.targetRotation = Quaternion.Euler (new Vector3 (0f, 321f, 0f));
				this.bottomGrad.PlayReverse ();
				this.contrastPieceTargetY = 0.42f;
				this.subLabel.text = "The Boost Recovery System regenerates the ship's fuel level.";
				this.OverheatRecoveryHighlight.PlayReverse ();
				this.CoolantPumpHighlight.PlayReverse ();
				this.BlastFuserHighlight.PlayReverse ();
				this.HyperThrustersHighlight.PlayReverse ();
				this.BoostRecoveryHighlight.PlayForward ();
				this.BoostManagementHighlight.PlayReverse ();
				this.GravityDriveHighlight.PlayReverse ();
			} else if (this.ActiveSelection == 6) {
				if (this.SpeedBarSprite.width < 161 & !(PlayerSetup.BoostManagement == 3)) {
					this.SpeedBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.SpeedBarSprite.width - 30 + 120f / this.SpeedMax);
					this.SpeedBarPreivewSprite.rightAnchor.absolute = this.SpeedBarPreivewSprite.leftAnchor.absolute + 30;
					this.SpeedBarPreivewSprite.gameObject.SetActive (true);
					this.SpeedBarPreivewLabel.text = "-->";
				}
				this.ShipParts.targetYposition = 0f;
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (20.67645f, 0f, 0f));
				this.cameraYtarget = 1.62f;
				this.ShipParts.lockRotate = false;
				this.bottomGrad.PlayForward ();
				this.contrastPieceTargetY = -0.68f;
				this.subLabel.text = "More efficiently utilize your fuel for boosting decreasing consumption.";
				this.OverheatRecoveryHighlight.PlayReverse ();
				this.CoolantPumpHighlight.PlayReverse ();
				this.BlastFuserHighlight.PlayReverse ();
				this.HyperThrustersHighlight.PlayReverse ();
				this.BoostRecoveryHighlight.PlayReverse ();
				this.BoostManagementHighlight.PlayForward ();
				this.GravityDriveHighlight.PlayReverse ();
			} else if (this.ActiveSelection == 7) {
				// The cap test uses the active GravityDrive level rather than
				// GravityDriveOwnedLevel, so a drive switched below its owned level still shows a
				// speed gain.
				if (this.SpeedBarSprite.width < 161 & !(PlayerSetup.GravityDrive == 3)) {
					this.SpeedBarPreivewSprite.leftAnchor.absolute = Mathf.RoundToInt (this.SpeedBarSprite.width - 30 + 120f / this.SpeedMax);
					this.SpeedBarPreivewSprite.rightAnchor.absolute = this.SpeedBarPreivewSprite.leftAnchor.absolute + 30;
					this.SpeedBarPreivewSprite.gameObject.SetActive (true);
					this.SpeedBarPreivewLabel.text = "-->";
				}
				this.ShipParts.targetYposition = 0f;
				this.cameraTargetRotation = Quaternion.Euler (new Vector3 (20.67645f, 0f, 0f));
				this.cameraYtarget = 1.62f;
				this.ShipParts.lockRotate = false;
				this.bottomGrad.PlayForward ();
				this.contrastPieceTargetY = -0.68f;
				this.subLabel.text = "The Gravity Drive alters cosmic space friction allowing your ship to maneuver faster.";
				this.OverheatRecoveryHighlight.PlayReverse ();
				this.CoolantPumpHighlight.PlayReverse ();
				this.BlastFuserHighlight.PlayReverse ();
				this.HyperThrustersHighlight.PlayReverse ();
				this.BoostRecoveryHighlight.PlayReverse ();
				this.BoostManagementHighlight.PlayReverse ();
				this.GravityDriveHighlight.PlayForward ();
			}
		}
		// List mode. The fader is played forward every frame here, so it fades in once input is
		// first allowed and stays in; PopupIsUp is cleared because no popup is open while the list
		// has input.
		if (this.AllowCursorMovement) {
			this.fader.PlayForward ();
			this.PopupIsUp = false;
			// Pushing down (axis below -0.5) moves to the next row and pushing up moves back.
			// directionHit stays set until both axes return to the dead zone at the end of Update,
			// so a held stick moves only one row.
			if (Input.GetAxis ("Vertical") < -0.5f & !this.directionHit) {
				this.cursorSound.Play ();
				this.directionHit = true;
				this.ActiveSelection++;
				this.UpdateParts ();
			}
			if (Input.GetAxis ("Vertical") > 0.5f & !this.directionHit) {
				this.cursorSound.Play ();
				this.directionHit = true;
				this.ActiveSelection--;
				this.UpdateParts ();
			}
			// selectHit stays true until Select is released, so the press that opens a popup here
			// is not also read as a confirm by the popup branch on the following frames.
			if (Input.GetButton ("Select") & !this.selectHit) {
				this.selectHit = true;
				// In the category list Select starts the staggered transition into that category;
				// the coroutine clears AllowCursorMovement immediately, so further presses are not
				// read as list input.
				if (this.ActiveMenu == 1) {
					if (this.ActiveSelection == 1) {
						this.selectSound.Play ();
						base.StartCoroutine (this.transitionToArtillery ());
					} else if (this.ActiveSelection == 2) {
						this.selectSound.Play ();
						base.StartCoroutine (this.transitionToArmor ());
					} else if (this.ActiveSelection == 3) {
						this.selectSound.Play ();
						base.StartCoroutine (this.transitionToAccessories ());
					}
				} else if (this.ActiveMenu == 2) {
					if (this.ActiveSelection == 1) {
						// Two-level weapons: the current level picks the price of the next one,
						// level 0 buying level 1 and level 1 buying level 2. At level 2 neither
						// branch matches, so Select does nothing and no popup opens. Affordability
						// is tested here, before the prompt opens; the Yes branch later deducts on
						// the strength of this test.
						if (PlayerSetup.BlasterForward == 0) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.BlasterForward1) {
								this.YesOrNoMenu ("Would you like to purchase the Level 1 Forward Blaster?", ItemCosts.BlasterForward1);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.BlasterForward == 1) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.BlasterForward2) {
								this.YesOrNoMenu ("Would you like to purchase the Level 2 Forward Blaster?", ItemCosts.BlasterForward2);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						}
					} else if (this.ActiveSelection == 2) {
						if (PlayerSetup.BlasterRear == 0) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.BlasterRear1) {
								this.YesOrNoMenu ("Would you like to purchase the Level 1 Rear Blaster?", ItemCosts.BlasterRear1);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.BlasterRear == 1) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.BlasterRear2) {
								this.YesOrNoMenu ("Would you like to purchase the Level 2 Rear Blaster?", ItemCosts.BlasterRear2);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						}
					} else if (this.ActiveSelection == 3) {
						if (PlayerSetup.MissileForward == 0) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.MissileForward1) {
								this.YesOrNoMenu ("Would you like to purchase the Level 1 Forward Missile Launcher?", ItemCosts.MissileForward1);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.MissileForward == 1) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.MissileForward2) {
								this.YesOrNoMenu ("Would you like to purchase the Level 2 Forward Missile Launcher?", ItemCosts.MissileForward2);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						}
					} else if (this.ActiveSelection == 4) {
						if (PlayerSetup.MissileRear == 0) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.MissileRear1) {
								this.YesOrNoMenu ("Would you like to purchase the Level 1 Rear Missile Launcher?", ItemCosts.MissileRear1);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.MissileRear == 1) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.MissileRear2) {
								this.YesOrNoMenu ("Would you like to purchase the Level 2 Rear Missile Launcher?", ItemCosts.MissileRear2);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						}
					}
				} else if (this.ActiveMenu == 3) {
					if (this.ActiveSelection == 1) {
						// Shielding is a one-off purchase plus an on/off switch. Off and owned
						// opens a free switch-on prompt, off and unowned a paid purchase or a
						// not-enough-money notice, and on always a free switch-off prompt. A cost
						// of 0 makes YesOrNoMenu leave out the price line.
						if (!PlayerSetup.PrimaryWingShielding) {
							if (PlayerSetup.PrimaryWingShieldingOwned) {
								this.YesOrNoMenu ("Would you like to turn your Primary Wing Shielding on?", 0);
							} else if (GameStartup.PlayerOneMoney >= ItemCosts.PrimaryWingShielding) {
								this.YesOrNoMenu ("Would you like to purchase the Primary Wing Shielding?", ItemCosts.PrimaryWingShielding);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else {
							this.YesOrNoMenu ("Would you like to turn your Primary Wing Shielding off?", 0);
						}
					} else if (this.ActiveSelection == 2) {
						if (!PlayerSetup.SecondaryWingShielding) {
							if (PlayerSetup.SecondaryWingShieldingOwned) {
								this.YesOrNoMenu ("Would you like to turn your Secondary Wing Shielding on?", 0);
							} else if (GameStartup.PlayerOneMoney >= ItemCosts.SecondaryWingShielding) {
								this.YesOrNoMenu ("Would you like to purchase the Secondary Wing Shielding?", ItemCosts.SecondaryWingShielding);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else {
							this.YesOrNoMenu ("Would you like to turn your Secondary Wing Shielding off?", 0);
						}
					} else if (this.ActiveSelection == 3) {
						if (!PlayerSetup.FuelSystemShielding) {
							if (PlayerSetup.FuelSystemShieldingOwned) {
								this.YesOrNoMenu ("Would you like to turn your Fuel System Shielding on?", 0);
							} else if (GameStartup.PlayerOneMoney >= ItemCosts.FuelSystemShielding) {
								this.YesOrNoMenu ("Would you like to purchase the Fuel System Shielding?", ItemCosts.FuelSystemShielding);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else {
							this.YesOrNoMenu ("Would you like to turn your Fuel System Shielding off?", 0);
						}
					} else if (this.ActiveSelection == 4) {
						// The three-level armor items follow the weapon pattern but top out at
						// level 3; at level 3 no branch matches and Select does nothing.
						if (PlayerSetup.ShockPhaseInverter == 0) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.ShockPhaseInverter1) {
								this.YesOrNoMenu ("Would you like to purchase the Level 1 Shock Phase Inverter?", ItemCosts.ShockPhaseInverter1);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.ShockPhaseInverter == 1) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.ShockPhaseInverter2) {
								this.YesOrNoMenu ("Would you like to purchase the Level 2 Shock Phase Inverter?", ItemCosts.ShockPhaseInverter2);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.ShockPhaseInverter == 2) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.ShockPhaseInverter3) {
								this.YesOrNoMenu ("Would you like to purchase the Level 3 Shock Phase Inverter?", ItemCosts.ShockPhaseInverter3);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						}
					} else if (this.ActiveSelection == 5) {
						if (PlayerSetup.EnergyTransferShell == 0) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.EnergyTransferShell1) {
								this.YesOrNoMenu ("Would you like to purchase the Level 1 Energy Transfer Shell?", ItemCosts.EnergyTransferShell1);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.EnergyTransferShell == 1) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.EnergyTransferShell2) {
								this.YesOrNoMenu ("Would you like to purchase the Level 2 Energy Transfer Shell?", ItemCosts.EnergyTransferShell2);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.EnergyTransferShell == 2) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.EnergyTransferShell3) {
								this.YesOrNoMenu ("Would you like to purchase the Level 3 Energy Transfer Shell?", ItemCosts.EnergyTransferShell3);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						}
					}
				} else if (this.ActiveMenu == 4) {
					// Accessory rows 1 to 6 follow the same three-level purchase pattern, each
					// with its own price per level.
					if (this.ActiveSelection == 1) {
						if (PlayerSetup.OverheatRecovery == 0) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.OverheatRecover1) {
								this.YesOrNoMenu ("Would you like to purchase the Level 1 Overheat Recovery System?", ItemCosts.OverheatRecover1);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.OverheatRecovery == 1) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.OverheatRecover2) {
								this.YesOrNoMenu ("Would you like to purchase the Level 2 Overheat Recovery System?", ItemCosts.OverheatRecover2);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.OverheatRecovery == 2) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.OverheatRecover3) {
								this.YesOrNoMenu ("Would you like to purchase the Level 3 Overheat Recovery System?", ItemCosts.OverheatRecover3);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						}
					} else if (this.ActiveSelection == 2) {
						if (PlayerSetup.CoolantPump == 0) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.CoolantPump1) {
								this.YesOrNoMenu ("Would you like to purchase the Level 1 Coolant Pump?", ItemCosts.CoolantPump1);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.CoolantPump == 1) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.CoolantPump2) {
								this.YesOrNoMenu ("Would you like to purchase the Level 2 Coolant Pump?", ItemCosts.CoolantPump2);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.CoolantPump == 2) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.CoolantPump3) {
								this.YesOrNoMenu ("Would you like to purchase the Level 3 Coolant Pump?", ItemCosts.CoolantPump3);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						}
					} else if (this.ActiveSelection == 3) {
						if (PlayerSetup.BlastFuser == 0) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.BlastFuser1) {
								this.YesOrNoMenu ("Would you like to purchase the Level 1 Blast Fuser?", ItemCosts.BlastFuser1);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.BlastFuser == 1) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.BlastFuser2) {
								this.YesOrNoMenu ("Would you like to purchase the Level 2 Blast Fuser?", ItemCosts.BlastFuser2);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.BlastFuser == 2) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.BlastFuser3) {
								this.YesOrNoMenu ("Would you like to purchase the Level 3 Blast Fuser?", ItemCosts.BlastFuser3);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						}
					} else if (this.ActiveSelection == 4) {
						if (PlayerSetup.HyperThruster == 0) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.HyperThruster1) {
								this.YesOrNoMenu ("Would you like to purchase the Level 1 Hyper Thrusters?", ItemCosts.HyperThruster1);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.HyperThruster == 1) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.HyperThruster2) {
								this.YesOrNoMenu ("Would you like to purchase the Level 2 Hyper Thrusters?", ItemCosts.HyperThruster2);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.HyperThruster == 2) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.HyperThruster3) {
								this.YesOrNoMenu ("Would you like to purchase the Level 3 Hyper Thrusters?", ItemCosts.HyperThruster3);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						}
					} else if (this.ActiveSelection == 5) {
						if (PlayerSetup.BoostRecovery == 0) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.BoostRecovery1) {
								this.YesOrNoMenu ("Would you like to purchase the Level 1 Boost Recovery System?", ItemCosts.BoostRecovery1);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.BoostRecovery == 1) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.BoostRecovery2) {
								this.YesOrNoMenu ("Would you like to purchase the Level 2 Boost Recovery System?", ItemCosts.BoostRecovery2);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.BoostRecovery == 2) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.BoostRecovery3) {
								this.YesOrNoMenu ("Would you like to purchase the Level 3 Boost Recovery System?", ItemCosts.BoostRecovery3);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						}
					} else if (this.ActiveSelection == 6) {
						if (PlayerSetup.BoostManagement == 0) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.BoostManagement1) {
								this.YesOrNoMenu ("Would you like to purchase the Level 1 Boost Management System?", ItemCosts.BoostManagement1);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.BoostManagement == 1) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.BoostManagement2) {
								this.YesOrNoMenu ("Would you like to purchase the Level 2 Boost Management System?", ItemCosts.BoostManagement2);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						} else if (PlayerSetup.BoostManagement == 2) {
							if (GameStartup.PlayerOneMoney >= ItemCosts.BoostManagement3) {
								this.YesOrNoMenu ("Would you like to purchase the Level 3 Boost Management System?", ItemCosts.BoostManagement3);
							} else {
								this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
							}
						}
					} else if (this.ActiveSelection == 7) {
						// The Gravity Drive keeps two levels: GravityDrive is the one in use and
						// GravityDriveOwnedLevel the highest bought. When they are equal the next
						// level is offered for money; when more is owned than is in use, the same
						// press offers a free switch up. Only active levels 1 to 3 open a prompt
						// here.
						if (PlayerSetup.GravityDrive == 1) {
							if (PlayerSetup.GravityDriveOwnedLevel == 1) {
								if (GameStartup.PlayerOneMoney >= ItemCosts.GravityDrive2) {
									this.YesOrNoMenu ("Would you like to purchase the Level 2 Gravity Drive?", ItemCosts.GravityDrive2);
								} else {
									this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
								}
							} else {
								// A free prompt, so the label equals this exact message; the Yes
								// branch compares PopupLabel.text against it to tell a switch from
								// a purchase.
								this.YesOrNoMenu ("Would you like to upgrade the Gravity Drive?", 0);
							}
						} else if (PlayerSetup.GravityDrive == 2) {
							if (PlayerSetup.GravityDriveOwnedLevel == 2) {
								if (GameStartup.PlayerOneMoney >= ItemCosts.GravityDrive3) {
									this.YesOrNoMenu ("Would you like to purchase the Level 3 Gravity Drive?", ItemCosts.GravityDrive3);
								} else {
									this.NegativeMenu ("Sorry, you do not have enough money to purchase this item.");
								}
							} else {
								this.YesOrNoMenu ("Would you like to upgrade the Gravity Drive?", 0);
							}
						} else if (PlayerSetup.GravityDrive == 3) {
							// At the top active level only a downgrade is offered; from lower
							// levels the popup branch reaches the downgrade question when No is
							// chosen.
							this.YesOrNoMenu ("Would you like to downgrade the Gravity Drive?", 0);
						}
					}
				}
			}
			// Back in a sub-list animates back to the categories; in the category list it leaves
			// the scene through LoadMainAfterFade.
			if (Input.GetButton ("Back") & !this.backHit) {
				this.backHit = true;
				if (this.ActiveMenu == 2) {
					base.StartCoroutine (this.transitionFromArtillery ());
				} else if (this.ActiveMenu == 3) {
					base.StartCoroutine (this.transitionFromArmor ());
				} else if (this.ActiveMenu == 4) {
					base.StartCoroutine (this.transitionFromAccessories ());
				} else {
					base.StartCoroutine (this.LoadMainAfterFade ());
				}
			}
		} else if (this.PopupIsUp) {
			// Popup mode. The ActiveMenu block earlier in this frame already wrote the normal back
			// text, so this assignment wins for the frame. PopupIsUp is true only after NegativeMenu
			// or YesOrNoMenu, because list mode clears it every frame; during a transition or the
			// fade out no popup is up, so no input is read.
			if (this.PopupIsUp) {
				this.backLabel.text = "Cancel";
			}
			// Back closes the popup without changing anything and hands input back to the list.
			if (Input.GetButton ("Back") & !this.backHit) {
				this.backHit = true;
				this.Popup.PlayReverse ();
				this.PopupBackdrop.PlayReverse ();
				this.AllowCursorMovement = true;
			}
			if (Input.GetButton ("Select")) {
				// An active Continue object marks a notice opened by NegativeMenu; Select only
				// closes it.
				if (this.PopupContinueObject.activeSelf & !this.selectHit) {
					this.cursorSound.Play ();
					this.selectHit = true;
					this.Popup.PlayReverse ();
					this.PopupBackdrop.PlayReverse ();
					this.AllowCursorMovement = true;
				}
				// A Yes/No prompt, recognised by the inactive Continue object. The answer comes
				// from PopupYesSelected, which the horizontal input further down toggles.
				if (!this.PopupContinueObject.activeSelf & !this.selectHit) {
					this.cursorSound.Play ();
					this.selectHit = true;
					if (!this.PopupYesSelected) {
						// For the Gravity Drive, No on a purchase or switch-up prompt does not
						// close the popup: the label becomes the downgrade question. Example:
						// owned 3, in use 2; Select offers a free switch up, No swaps in the
						// downgrade question, and moving to Yes and confirming sets GravityDrive
						// to 1. At level 1 there is nothing below, so No closes as usual.
						if (this.ActiveMenu == 4 & this.ActiveSelection == 7 & !(PlayerSetup.GravityDrive == 1) & this.PopupLabel.text != "Would you like to downgrade the Gravity Drive?") {
							this.cursorSound.Play ();
							this.selectHit = true;
							this.PopupLabel.text = "Would you like to downgrade the Gravity Drive?";
						} else {
							this.Popup.PlayReverse ();
							this.PopupBackdrop.PlayReverse ();
							this.AllowCursorMovement = true;
						}
					} else {
						// Yes applies the change for the current row. Every price here was checked
						// against the money when the prompt opened, and ActiveMenu and
						// ActiveSelection are not changed by input while the popup is open.
						if (this.ActiveMenu == 2) {
							if (this.ActiveSelection == 1) {
								// The price is chosen from the level before the increment, so
								// level 0 pays the Level 1 price and ends at 1. The same pattern
								// repeats for every levelled item below.
								if (PlayerSetup.BlasterForward == 0) {
									GameStartup.PlayerOneMoney -= ItemCosts.BlasterForward1;
								} else if (PlayerSetup.BlasterForward == 1) {
									GameStartup.PlayerOneMoney -= ItemCosts.BlasterForward2;
								}
								PlayerSetup.BlasterForward++;
							} else if (this.ActiveSelection == 2) {
								if (PlayerSetup.BlasterRear == 0) {
									GameStartup.PlayerOneMoney -= ItemCosts.BlasterRear1;
								} else if (PlayerSetup.BlasterRear == 1) {
									GameStartup.PlayerOneMoney -= ItemCosts.BlasterRear2;
								}
								PlayerSetup.BlasterRear++;
							} else if (this.ActiveSelection == 3) {
								if (PlayerSetup.MissileForward == 0) {
									GameStartup.PlayerOneMoney -= ItemCosts.MissileForward1;
								} else if (PlayerSetup.MissileForward == 1) {
									GameStartup.PlayerOneMoney -= ItemCosts.MissileForward2;
								}
								PlayerSetup.MissileForward++;
							} else if (this.ActiveSelection == 4) {
								if (PlayerSetup.MissileRear == 0) {
									GameStartup.PlayerOneMoney -= ItemCosts.MissileRear1;
								} else if (PlayerSetup.MissileRear == 1) {
									GameStartup.PlayerOneMoney -= ItemCosts.MissileRear2;
								}
								PlayerSetup.MissileRear++;
							}
						} else if (this.ActiveMenu == 3) {
							if (this.ActiveSelection == 1) {
								// Owned shielding is only switched, free of charge; unowned
								// shielding is paid for, marked owned and switched on in one step.
								if (PlayerSetup.PrimaryWingShieldingOwned) {
									if (PlayerSetup.PrimaryWingShielding) {
										PlayerSetup.PrimaryWingShielding = false;
									} else {
										PlayerSetup.PrimaryWingShielding = true;
									}
								} else {
									GameStartup.PlayerOneMoney -= ItemCosts.PrimaryWingShielding;
									PlayerSetup.PrimaryWingShieldingOwned = true;
									PlayerSetup.PrimaryWingShielding = true;
								}
							} else if (this.ActiveSelection == 2) {
								if (PlayerSetup.SecondaryWingShieldingOwned) {
									if (PlayerSetup.SecondaryWingShielding) {
										PlayerSetup.SecondaryWingShielding = false;
									} else {
										PlayerSetup.SecondaryWingShielding = true;
									}
								} else {
									GameStartup.PlayerOneMoney -= ItemCosts.SecondaryWingShielding;
									PlayerSetup.SecondaryWingShieldingOwned = true;
									PlayerSetup.SecondaryWingShielding = true;
								}
							} else if (this.ActiveSelection == 3) {
								if (PlayerSetup.FuelSystemShieldingOwned) {
									if (PlayerSetup.FuelSystemShielding) {
										PlayerSetup.FuelSystemShielding = false;
									} else {
										PlayerSetup.FuelSystemShielding = true;
									}
								} else {
									GameStartup.PlayerOneMoney -= ItemCosts.FuelSystemShielding;
									PlayerSetup.FuelSystemShieldingOwned = true;
									PlayerSetup.FuelSystemShielding = true;
								}
							} else if (this.ActiveSelection == 4) {
								if (PlayerSetup.ShockPhaseInverter == 0) {
									GameStartup.PlayerOneMoney -= ItemCosts.ShockPhaseInverter1;
								} else if (PlayerSetup.ShockPhaseInverter == 1) {
									GameStartup.PlayerOneMoney -= ItemCosts.ShockPhaseInverter2;
								} else if (PlayerSetup.ShockPhaseInverter == 2) {

									GameStartup.PlayerOneMoney -= ItemCosts.ShockPhaseInverter3;
								}
								PlayerSetup.ShockPhaseInverter++;
							} else if (this.ActiveSelection == 5) {
								if (PlayerSetup.EnergyTransferShell == 0) {
									GameStartup.PlayerOneMoney -= ItemCosts.EnergyTransferShell1;
								} else if (PlayerSetup.EnergyTransferShell == 1) {
									GameStartup.PlayerOneMoney -= ItemCosts.EnergyTransferShell2;
								} else if (PlayerSetup.EnergyTransferShell == 2) {
									GameStartup.PlayerOneMoney -= ItemCosts.EnergyTransferShell3;
								}
								PlayerSetup.EnergyTransferShell++;
							}
						} else if (this.ActiveMenu == 4) {
							if (this.ActiveSelection == 1) {
								if (PlayerSetup.OverheatRecovery == 0) {
									GameStartup.PlayerOneMoney -= ItemCosts.OverheatRecover1;
								} else if (PlayerSetup.OverheatRecovery == 1) {
									GameStartup.PlayerOneMoney -= ItemCosts.OverheatRecover2;
								} else if (PlayerSetup.OverheatRecovery == 2) {
									GameStartup.PlayerOneMoney -= ItemCosts.OverheatRecover3;
								}
								PlayerSetup.OverheatRecovery++;
							} else if (this.ActiveSelection == 2) {
								if (PlayerSetup.CoolantPump == 0) {
									GameStartup.PlayerOneMoney -= ItemCosts.CoolantPump1;
								} else if (PlayerSetup.CoolantPump == 1) {
									GameStartup.PlayerOneMoney -= ItemCosts.CoolantPump2;
								} else if (PlayerSetup.CoolantPump == 2) {
									GameStartup.PlayerOneMoney -= ItemCosts.CoolantPump3;
								}
								PlayerSetup.CoolantPump++;
							} else if (this.ActiveSelection == 3) {
								if (PlayerSetup.BlastFuser == 0) {
									GameStartup.PlayerOneMoney -= ItemCosts.BlastFuser1;
								} else if (PlayerSetup.BlastFuser == 1) {
									GameStartup.PlayerOneMoney -= ItemCosts.BlastFuser2;
								} else if (PlayerSetup.BlastFuser == 2) {
									GameStartup.PlayerOneMoney -= ItemCosts.BlastFuser3;
								}
								PlayerSetup.BlastFuser++;
							} else if (this.ActiveSelection == 4) {
								if (PlayerSetup.HyperThruster == 0) {
									GameStartup.PlayerOneMoney -= ItemCosts.HyperThruster1;
								} else if (PlayerSetup.HyperThruster == 1) {
									GameStartup.PlayerOneMoney -= ItemCosts.HyperThruster2;
								} else if (PlayerSetup.HyperThruster == 2) {
									GameStartup.PlayerOneMoney -= ItemCosts.HyperThruster3;
								}
								PlayerSetup.HyperThruster++;
							} else if (this.ActiveSelection == 5) {
								if (PlayerSetup.BoostRecovery == 0) {
									GameStartup.PlayerOneMoney -= ItemCosts.BoostRecovery1;
								} else if (PlayerSetup.BoostRecovery == 1) {
									GameStartup.PlayerOneMoney -= ItemCosts.BoostRecovery2;
								} else if (PlayerSetup.BoostRecovery == 2) {
									GameStartup.PlayerOneMoney -= ItemCosts.BoostRecovery3;
								}
								PlayerSetup.BoostRecovery++;
							} else if (this.ActiveSelection == 6) {
								if (PlayerSetup.BoostManagement == 0) {
									GameStartup.PlayerOneMoney -= ItemCosts.BoostManagement1;
								} else if (PlayerSetup.BoostManagement == 1) {
									GameStartup.PlayerOneMoney -= ItemCosts.BoostManagement2;
								} else if (PlayerSetup.BoostManagement == 2) {
									GameStartup.PlayerOneMoney -= ItemCosts.BoostManagement3;
								}
								PlayerSetup.BoostManagement++;
							} else if (this.ActiveSelection == 7) {
								// Tells the three Gravity Drive prompts apart by their text. The
								// switch prompts were opened with cost 0, so their label is
								// exactly the message; purchase prompts carry the appended price
								// line and never match. Downgrade lowers GravityDrive, switch-up
								// raises it, and anything else is a purchase.
								if (this.PopupLabel.text != "Would you like to downgrade the Gravity Drive?") {
									if (this.PopupLabel.text != "Would you like to upgrade the Gravity Drive?") {
										// A purchase pays for the level after the owned one and
										// also makes it the one in use. Example: owned 1 and in
										// use 1; the GravityDrive2 price is deducted, the owned
										// level becomes 2 and GravityDrive is set to 2.
										if (PlayerSetup.GravityDriveOwnedLevel == 0) {
											GameStartup.PlayerOneMoney -= ItemCosts.GravityDrive1;
										} else if (PlayerSetup.GravityDriveOwnedLevel == 1) {
											GameStartup.PlayerOneMoney -= ItemCosts.GravityDrive2;
										} else if (PlayerSetup.GravityDriveOwnedLevel == 2) {
											GameStartup.PlayerOneMoney -= ItemCosts.GravityDrive3;
										}
										PlayerSetup.GravityDriveOwnedLevel++;
										PlayerSetup.GravityDrive = PlayerSetup.GravityDriveOwnedLevel;
									} else {
										PlayerSetup.GravityDrive++;
									}
								} else {
									PlayerSetup.GravityDrive--;
								}
							}
						}
						// After any Yes the popup closes and the three refresh methods run, so
						// prices, preview parts and bar widths show the new state before the next
						// frame's preview markers read those widths.
						this.Popup.PlayReverse ();
						this.PopupBackdrop.PlayReverse ();
						this.AllowCursorMovement = true;
						this.UpdateLabels ();
						this.UpdateParts ();
						this.SetStats ();
						this.upgradeSound.Play ();
						this.upgradeBurst.Play ();
					}
				}
			}
			// Right selects No and left selects Yes, each only from the other choice and only on a
			// Yes/No prompt; the same directionHit latch as the list keeps a held stick from
			// flipping back and forth.
			if (Input.GetAxis ("Horizontal") > 0.5 & !this.directionHit & !this.PopupContinueObject.activeSelf & this.PopupYesSelected) {
				this.PopupYesSelected = false;
				this.directionHit = true;
				this.cursorSound.Play ();
				this.PopupNoHighlight.PlayForward ();
				this.PopupYesHighlight.PlayReverse ();
			}
			if (Input.GetAxis ("Horizontal") < -0.5 & !this.directionHit & !this.PopupContinueObject.activeSelf & !this.PopupYesSelected) {
				this.PopupYesSelected = true;
				this.directionHit = true;
				this.cursorSound.Play ();
				this.PopupYesHighlight.PlayForward ();
				this.PopupNoHighlight.PlayReverse ();
			}
		}
		// Latch release: each latch clears only once its input is let go, so every press acts
		// once. LoadMainAfterFade clears allowLatchRelease while it runs, so the Back press that
		// started it stays latched.
		if (this.allowLatchRelease) {
			if (!Input.GetButton ("Select")) {
				this.selectHit = false;
			}
			if (!Input.GetButton ("Back")) {
				this.backHit = false;
			}
			// Both axes must be inside -0.5 to 0.5 before another direction step is accepted, so a
			// stick held on either axis still counts as held.
			if (Input.GetAxis ("Vertical") <= 0.5f & Input.GetAxis ("Vertical") >= -0.5f & (Input.GetAxis ("Horizontal") <= 0.5f & Input.GetAxis ("Horizontal") >= -0.5f)) {
				this.directionHit = false;
			}
		}
	}
        
	/// <summary>
	/// Opens the popup as a notice with only a Continue button and an error sound; list input stays
	/// off until Select or Back closes it in Update's popup branch.
	/// </summary>
	private void NegativeMenu (string message)
	{
		// Stops our spamming of the buy button.
		this.PopupIsUp = true;
		
		// Clearing AllowCursorMovement hands input to Update's popup branch from the next frame
		// on.
		this.AllowCursorMovement = false;
		this.errorSound.Play ();
		this.PopupLabel.text = message;
		this.Popup.PlayForward ();
		this.PopupBackdrop.PlayForward ();
		// Which of Yes/No or Continue is active is what Update's popup branch checks to choose
		// between notice and question handling.
		this.PopupYesObject.SetActive (false);
		this.PopupNoObject.SetActive (false);
		this.PopupContinueObject.SetActive (true);
	}
	
	/// <summary>
	/// Opens the popup as a question with Yes preselected. cost only changes the text: a nonzero
	/// cost appends a price line, while 0 keeps the label equal to message, which the Gravity Drive
	/// code in Update relies on. No money moves here; that happens when Yes is confirmed.
	/// </summary>
	private void YesOrNoMenu (string message, int cost)
	{
		// Stops our spamming of the buy button.
		this.PopupIsUp = true;
		
		// Yes is preselected every time and both highlight tweens are reset below to match, so a
		// prompt never opens showing the choice left over from the previous one.
		this.PopupYesSelected = true;
		this.AllowCursorMovement = false;
		this.cursorSound.Play ();
		// Example: a message with cost 250 becomes the message, a line break and "This item costs
		// $250".
		if (cost != 0) {
			this.PopupLabel.text = message + "\nThis item costs $" + cost.ToString ();
		} else {
			this.PopupLabel.text = message;
		}
		this.Popup.PlayForward ();
		this.PopupNoHighlight.PlayReverse ();
		this.PopupYesHighlight.PlayForward ();
		this.PopupBackdrop.PlayForward ();
		this.PopupYesObject.SetActive (true);
		this.PopupNoObject.SetActive (true);
		this.PopupContinueObject.SetActive (false);
	}

	/// <summary>
	/// Reveals the three category rows one after another, 1.1 s after start and then 0.05 s apart,
	/// and only then enables list input and the row description, so the cursor cannot move before
	/// the rows are shown.
	/// </summary>
	private System.Collections.IEnumerator startAfterFade()
    {
        yield return new WaitForSeconds(1.1f);
        this.Artillery.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        this.Armor.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        this.Accessories.gameObject.SetActive(true);
        this.AllowCursorMovement = true;
        this.subLabel.gameObject.SetActive(true);
        yield break;
    }

	/// <summary>
	/// Turns the PlayerSetup levels into the three stat values and resizes the bars. The maxima
	/// match the largest sums possible: offense 3+2+2+2+2+3+3+1 = 18, defense 3+3+3 = 9, speed
	/// 3+3+3+3+2 = 14. Update's preview markers read the resulting bar widths, so this runs after
	/// every change to the levels.
	/// </summary>
	private void SetStats()
	{
		// Speed is the four speed-related levels plus 2 (the -1 and +3 together). Example: Gravity
		// Drive 1 and nothing else gives 1 + 2 = 3.
		this.Speed = (float)PlayerSetup.BoostManagement + (float)PlayerSetup.BoostRecovery + (float)PlayerSetup.GravityDrive + (float)PlayerSetup.HyperThruster - 1f + 3f;
		// Offense is the seven offense-related levels plus 1, so with no shielding it never falls
		// below 1.
		this.Offense = (float)PlayerSetup.BlastFuser + (float)PlayerSetup.BlasterForward + (float)PlayerSetup.BlasterRear + (float)PlayerSetup.MissileForward + (float)PlayerSetup.MissileRear + (float)PlayerSetup.OverheatRecovery + (float)PlayerSetup.CoolantPump + 1f;
		// Defense counts only the two levelled armor items here; each active shielding adds 1
		// below.
		this.Defense = (float)PlayerSetup.EnergyTransferShell + (float)PlayerSetup.ShockPhaseInverter;
		// Each active shielding trades 1 speed for 1 defense, and Fuel System Shielding also takes
		// 1 offense; the >= 1 checks keep Speed and Offense from going negative. Example: Speed 3
		// with all three shieldings on ends at 0.
		if (PlayerSetup.PrimaryWingShielding) {
			this.Defense += 1f;
			if (this.Speed >= 1f) {
				this.Speed -= 1f;
			}
		}
		if (PlayerSetup.SecondaryWingShielding) {
			this.Defense += 1f;
			if (this.Speed >= 1f) {
				this.Speed -= 1f;
			}
		}
		if (PlayerSetup.FuelSystemShielding) {
			this.Defense += 1f;
			if (this.Speed >= 1f) {
				this.Speed -= 1f;
			}
			if (this.Offense >= 1f) {
				this.Offense -= 1f;
			}
		}
		// Bar width is 42 plus the stat scaled so that the maximum adds 120, with a fixed height
		// of 34. Example: Offense 1 gives round(6.67) + 42 = 49 and Offense 18 gives 162. Update
		// tests width < 161 to decide whether a gain marker still fits.
		this.OffenseBarSprite.SetDimensions (Mathf.RoundToInt (this.Offense * (120f / this.OffenseMax)) + 42, 34);
		this.DefenseBarSprite.SetDimensions (Mathf.RoundToInt (this.Defense * (120f / this.DefenseMax)) + 42, 34);
		this.SpeedBarSprite.SetDimensions (Mathf.RoundToInt (this.Speed * (120f / this.SpeedMax)) + 42, 34);
	}

	/// <summary>
	/// Swaps the category rows for the seven accessory rows, hiding one category and showing one
	/// accessory per 0.05 s step. ActiveMenu changes only at the end, so for about 0.3 s the
	/// display block still shows the category texts while input stays off.
	/// </summary>
	private System.Collections.IEnumerator transitionToAccessories()
    {
        this.AllowCursorMovement = false;
        this.Artillery.PlayReverse();
        // Each accessory row is activated just before its tween is played forward.
        this.OverheatRecovery.gameObject.SetActive(true);
        this.OverheatRecovery.PlayForward();
        yield return new WaitForSeconds(0.05f);
        this.Armor.PlayReverse();
        this.CoolantPump.gameObject.SetActive(true);
        this.CoolantPump.PlayForward();
        yield return new WaitForSeconds(0.05f);
        this.Accessories.PlayReverse();
        this.BlastFuser.gameObject.SetActive(true);
        this.BlastFuser.PlayForward();
        yield return new WaitForSeconds(0.05f);
        this.HyperThrusters.gameObject.SetActive(true);
        this.HyperThrusters.PlayForward();
        yield return new WaitForSeconds(0.05f);
        this.BoostRecovery.gameObject.SetActive(true);
        this.BoostRecovery.PlayForward();
        yield return new WaitForSeconds(0.05f);
        this.BoostManagement.gameObject.SetActive(true);
        this.BoostManagement.PlayForward();
        yield return new WaitForSeconds(0.05f);
        this.GravityDrive.gameObject.SetActive(true);
        this.GravityDrive.PlayForward();
        // List, row and input are switched together after the last tween starts; UpdateParts and
        // UpdateLabels then show the first accessory's parts and current prices.
        this.ActiveSelection = 1;
        this.ActiveMenu = 4;
        this.AllowCursorMovement = true;
        this.UpdateParts();
        this.UpdateLabels();
        yield break;
    }

	/// <summary>
	/// The reverse of transitionToAccessories: accessory rows go out 0.05 s apart while the
	/// categories come back, and the cursor lands on row 3, the Accessories entry it left from. The
	/// rows stay active but are tweened back; labels were already refreshed after every purchase.
	/// </summary>
	private System.Collections.IEnumerator transitionFromAccessories()
    {
        this.AllowCursorMovement = false;
        this.OverheatRecovery.PlayReverse();
        yield return new WaitForSeconds(0.05f);
        this.CoolantPump.PlayReverse();
        yield return new WaitForSeconds(0.05f);
        this.BlastFuser.PlayReverse();
        yield return new WaitForSeconds(0.05f);
        this.HyperThrusters.PlayReverse();
        yield return new WaitForSeconds(0.05f);
        this.Artillery.PlayForward();
        this.BoostRecovery.PlayReverse();
        yield return new WaitForSeconds(0.05f);
        this.Armor.PlayForward();
        this.BoostManagement.PlayReverse();
        yield return new WaitForSeconds(0.05f);
        this.Accessories.PlayForward();
        this.GravityDrive.PlayReverse();
        this.ActiveSelection = 3;
        this.ActiveMenu = 1;
        this.AllowCursorMovement = true;
        this.UpdateParts();
        yield break;
    }

	/// <summary>
	/// The same staggered swap for the five armor rows, ending on armor row 1 with ActiveMenu 3.
	/// </summary>
	private System.Collections.IEnumerator transitionToArmor()
    {
        this.AllowCursorMovement = false;
        this.Artillery.PlayReverse();
        this.PrimaryWingShielding.gameObject.SetActive(true);
        this.PrimaryWingShielding.PlayForward();
        yield return new WaitForSeconds(0.05f);
        this.Armor.PlayReverse();
        this.SecondaryWingShielding.gameObject.SetActive(true);
        this.SecondaryWingShielding.PlayForward();
        yield return new WaitForSeconds(0.05f);
        this.Accessories.PlayReverse();
        this.FuelSystemShielding.gameObject.SetActive(true);
        this.FuelSystemShielding.PlayForward();
        yield return new WaitForSeconds(0.05f);
        this.ShockPhaseInverter.gameObject.SetActive(true);
        this.ShockPhaseInverter.PlayForward();
        yield return new WaitForSeconds(0.05f);
        this.EnergyTransferShell.gameObject.SetActive(true);
        this.EnergyTransferShell.PlayForward();
        this.ActiveSelection = 1;
        this.ActiveMenu = 3;
        this.AllowCursorMovement = true;
        this.UpdateParts();
        this.UpdateLabels();
        yield break;
    }

	/// <summary>
	/// Brings the categories back and returns the cursor to row 2, the Armor entry.
	/// </summary>
	private System.Collections.IEnumerator transitionFromArmor()
    {
        this.AllowCursorMovement = false;
        this.PrimaryWingShielding.PlayReverse();
        yield return new WaitForSeconds(0.05f);
        this.SecondaryWingShielding.PlayReverse();
        yield return new WaitForSeconds(0.05f);
        this.FuelSystemShielding.PlayReverse();
        yield return new WaitForSeconds(0.05f);
        this.Artillery.PlayForward();
        this.ShockPhaseInverter.PlayReverse();
        yield return new WaitForSeconds(0.05f);
        this.Armor.PlayForward();
        this.EnergyTransferShell.PlayReverse();
        yield return new WaitForSeconds(0.05f);
        this.Accessories.PlayForward();
        this.ActiveSelection = 2;
        this.ActiveMenu = 1;
        this.AllowCursorMovement = true;
        this.UpdateParts();
        yield break;
    }

	/// <summary>
	/// Hides Artillery alone one step before the first weapon row appears; the four weapon rows
	/// then follow 0.05 s apart, ending in ActiveMenu 2 at row 1.
	/// </summary>
	private System.Collections.IEnumerator transitionToArtillery()
    {
        this.AllowCursorMovement = false;
        this.Artillery.PlayReverse();
        yield return new WaitForSeconds(0.05f);
        this.Armor.PlayReverse();
        this.ForwardBlaster.gameObject.SetActive(true);
        this.ForwardBlaster.PlayForward();
        yield return new WaitForSeconds(0.05f);
        this.Accessories.PlayReverse();
        this.RearBlaster.gameObject.SetActive(true);
        this.RearBlaster.PlayForward();
        yield return new WaitForSeconds(0.05f);
        this.ForwardMissileLauncher.gameObject.SetActive(true);
        this.ForwardMissileLauncher.PlayForward();
        yield return new WaitForSeconds(0.05f);
        this.RearMissileLauncher.gameObject.SetActive(true);
        this.RearMissileLauncher.PlayForward();
        this.ActiveSelection = 1;
        this.ActiveMenu = 2;
        this.AllowCursorMovement = true;
        this.UpdateParts();
        this.UpdateLabels();
        yield break;
    }

	/// <summary>
	/// Returns to the categories with the cursor on row 1, the Artillery entry.
	/// </summary>
	private System.Collections.IEnumerator transitionFromArtillery()
    {
        this.AllowCursorMovement = false;
        this.ForwardBlaster.PlayReverse();
        yield return new WaitForSeconds(0.05f);
        this.RearBlaster.PlayReverse();
        yield return new WaitForSeconds(0.05f);
        this.Artillery.PlayForward();
        this.ForwardMissileLauncher.PlayReverse();
        yield return new WaitForSeconds(0.05f);
        this.Armor.PlayForward();
        this.RearMissileLauncher.PlayReverse();
        yield return new WaitForSeconds(0.05f);
        this.Accessories.PlayForward();
        this.ActiveSelection = 1;
        this.ActiveMenu = 1;
        this.AllowCursorMovement = true;
        this.UpdateParts();
        yield break;
    }

	/// <summary>
	/// Rebuilds the preview ship in three passes: give every owned part the normal addOns material,
	/// switch every part object off, then switch on only the not-yet-owned levels of the selected
	/// row in addOnsHighlight. The first pass restores parts that an earlier highlight left in the
	/// highlight material. The category list and out-of-range selections re-enable nothing.
	/// </summary>
	private void UpdateParts()
    {
        // Levels are cumulative, so owning level 2 covers parts 1 and 2; hence the nested checks.
        if (PlayerSetup.MissileForward >= 1)
        {
            this.ShipParts.MissileForward1.renderer.material = this.addOns;
            if (PlayerSetup.MissileForward >= 2)
            {
                this.ShipParts.MissileForward2.renderer.material = this.addOns;
            }
        }
        if (PlayerSetup.MissileRear >= 1)
        {
            this.ShipParts.MissileRear1.renderer.material = this.addOns;
            if (PlayerSetup.MissileRear >= 2)
            {
                this.ShipParts.MissileRear2.renderer.material = this.addOns;
            }
        }
        if (PlayerSetup.BlasterForward >= 1)
        {
            this.ShipParts.BlasterForward1.renderer.material = this.addOns;
            if (PlayerSetup.BlasterForward >= 2)
            {
                this.ShipParts.BlasterForward2.renderer.material = this.addOns;
            }
        }
        if (PlayerSetup.BlasterRear >= 1)
        {
            this.ShipParts.BlasterRear1.renderer.material = this.addOns;
            if (PlayerSetup.BlasterRear >= 2)
            {
                this.ShipParts.BlasterRear2.renderer.material = this.addOns;
            }
        }
        if (PlayerSetup.BlastFuser >= 1)
        {
            this.ShipParts.BlastFuser1.renderer.material = this.addOns;
            if (PlayerSetup.BlastFuser >= 2)
            {
                this.ShipParts.BlastFuser2.renderer.material = this.addOns;
                if (PlayerSetup.BlastFuser >= 3)
                {
                    this.ShipParts.BlastFuser3.renderer.material = this.addOns;
                }
            }
        }
        if (PlayerSetup.BoostManagement >= 1)
        {
            this.ShipParts.BoostManagement1.renderer.material = this.addOns;
            if (PlayerSetup.BoostManagement >= 2)
            {
                this.ShipParts.BoostManagement2.renderer.material = this.addOns;
                if (PlayerSetup.BoostManagement >= 3)
                {
                    this.ShipParts.BoostManagement3.renderer.material = this.addOns;
                }
            }
        }
        if (PlayerSetup.BoostRecovery >= 1)
        {
            this.ShipParts.BoostRecovery1.renderer.material = this.addOns;
            if (PlayerSetup.BoostRecovery >= 2)
            {
                this.ShipParts.BoostRecovery2.renderer.material = this.addOns;
                if (PlayerSetup.BoostRecovery >= 3)
                {
                    this.ShipParts.BoostRecovery3.renderer.material = this.addOns;
                }
            }
        }
        if (PlayerSetup.CoolantPump >= 1)
        {
            this.ShipParts.CoolantPump1.renderer.material = this.addOns;
            if (PlayerSetup.CoolantPump >= 2)
            {
                this.ShipParts.CoolantPump2.renderer.material = this.addOns;
                if (PlayerSetup.CoolantPump >= 3)
                {
                    this.ShipParts.CoolantPump3.renderer.material = this.addOns;
                }
            }
        }
        if (PlayerSetup.ShockPhaseInverter >= 1)
        {
            this.ShipParts.ShockPhaseInverter1.renderer.material = this.addOns;
            if (PlayerSetup.ShockPhaseInverter >= 2)
            {
                this.ShipParts.ShockPhaseInverter2.renderer.material = this.addOns;
                if (PlayerSetup.ShockPhaseInverter >= 3)
                {
                    this.ShipParts.ShockPhaseInverter3.renderer.material = this.addOns;
                }
            }
        }
        // Gravity Drive parts are shifted by one: level 1 has no part, level 2 covers part 1 and
        // level 3 parts 2 and 3. They follow the active level, not the owned one.
        if (PlayerSetup.GravityDrive >= 2)
        {
            this.ShipParts.GravityDrive1.renderer.material = this.addOns;
            if (PlayerSetup.GravityDrive >= 3)
            {
                this.ShipParts.GravityDrive2.renderer.material = this.addOns;
                this.ShipParts.GravityDrive3.renderer.material = this.addOns;
            }
        }
        if (PlayerSetup.OverheatRecovery >= 1)
        {
            this.ShipParts.OverheatRecover1.renderer.material = this.addOns;
            if (PlayerSetup.OverheatRecovery >= 2)
            {
                this.ShipParts.OverheatRecover2.renderer.material = this.addOns;
                if (PlayerSetup.OverheatRecovery >= 3)
                {
                    this.ShipParts.OverheatRecover3.renderer.material = this.addOns;
                }
            }
        }
        if (PlayerSetup.EnergyTransferShell >= 1)
        {
            this.ShipParts.EnergyTransferShell1.renderer.material = this.addOns;
            if (PlayerSetup.EnergyTransferShell >= 2)
            {
                this.ShipParts.EnergyTransferShell2.renderer.material = this.addOns;
                if (PlayerSetup.EnergyTransferShell >= 3)
                {
                    this.ShipParts.EnergyTransferShell3.renderer.material = this.addOns;
                }
            }
        }
        // Shielding parts follow the on/off flag, not ownership.
        if (PlayerSetup.FuelSystemShielding)
        {
            this.ShipParts.FuelSystemShielding.renderer.material = this.addOns;
        }
        if (PlayerSetup.PrimaryWingShielding)
        {
            this.ShipParts.PrimaryWingShielding.renderer.material = this.addOns;
        }
        if (PlayerSetup.SecondaryWingShielding)
        {
            this.ShipParts.SecondaryWingShielding.renderer.material = this.addOns;
        }
        if (PlayerSetup.HyperThruster >= 1)
        {
            this.ShipParts.HyperThruster1.renderer.material = this.addOns;
            if (PlayerSetup.HyperThruster >= 2)
            {
                this.ShipParts.HyperThruster2.renderer.material = this.addOns;
                if (PlayerSetup.HyperThruster >= 3)
                {
                    this.ShipParts.HyperThruster3.renderer.material = this.addOns;
                }
            }
        }
        // After this block every part object is inactive; only the highlight pass below switches
        // any back on.
        this.ShipParts.BlastFuser1.SetActive(false);
        this.ShipParts.BlastFuser2.SetActive(false);
        this.ShipParts.BlastFuser3.SetActive(false);
        this.ShipParts.BlasterForward1.SetActive(false);
        this.ShipParts.BlasterForward2.SetActive(false);
        this.ShipParts.BlasterRear1.SetActive(false);
        this.ShipParts.BlasterRear2.SetActive(false);
        this.ShipParts.BoostManagement1.SetActive(false);
        this.ShipParts.BoostManagement2.SetActive(false);
        this.ShipParts.BoostManagement3.SetActive(false);
        this.ShipParts.BoostRecovery1.SetActive(false);
        this.ShipParts.BoostRecovery2.SetActive(false);
        this.ShipParts.BoostRecovery3.SetActive(false);
        this.ShipParts.CoolantPump1.SetActive(false);
        this.ShipParts.CoolantPump2.SetActive(false);
        this.ShipParts.CoolantPump3.SetActive(false);
        this.ShipParts.EnergyTransferShell1.SetActive(false);
        this.ShipParts.EnergyTransferShell2.SetActive(false);
        this.ShipParts.EnergyTransferShell3.SetActive(false);
        this.ShipParts.FuelSystemShielding.SetActive(false);
        this.ShipParts.GravityDrive1.SetActive(false);
        this.ShipParts.GravityDrive2.SetActive(false);
        this.ShipParts.GravityDrive3.SetActive(false);
        this.ShipParts.HyperThruster1.SetActive(false);
        this.ShipParts.HyperThruster2.SetActive(false);
        this.ShipParts.HyperThruster3.SetActive(false);
        this.ShipParts.MissileForward1.SetActive(false);
        this.ShipParts.MissileForward2.SetActive(false);
        this.ShipParts.MissileRear1.SetActive(false);
        this.ShipParts.MissileRear2.SetActive(false);
        this.ShipParts.OverheatRecover1.SetActive(false);
        this.ShipParts.OverheatRecover2.SetActive(false);
        this.ShipParts.OverheatRecover3.SetActive(false);
        this.ShipParts.PrimaryWingShielding.SetActive(false);
        this.ShipParts.SecondaryWingShielding.SetActive(false);
        this.ShipParts.ShockPhaseInverter1.SetActive(false);
        this.ShipParts.ShockPhaseInverter2.SetActive(false);
        this.ShipParts.ShockPhaseInverter3.SetActive(false);
        // Shows what the selected row would add. Example: Shock Phase Inverter at level 1 passes
        // the < 3 and < 2 checks but not < 1, so parts 3 and 2 appear highlighted and part 1 stays
        // off.
        if (this.ActiveMenu == 2)
        {
            if (this.ActiveSelection == 1)
            {
                // Weapons top out at level 2, so only parts 2 and 1 can be highlighted.
                if (PlayerSetup.BlasterForward < 2)
                {
                    this.ShipParts.BlasterForward2.renderer.material = this.addOnsHighlight;
                    this.ShipParts.BlasterForward2.SetActive(true);
                    if (PlayerSetup.BlasterForward < 1)
                    {
                        this.ShipParts.BlasterForward1.renderer.material = this.addOnsHighlight;
                        this.ShipParts.BlasterForward1.SetActive(true);
                    }
                }
            }
            else if (this.ActiveSelection == 2)
            {
                if (PlayerSetup.BlasterRear < 2)
                {
                    this.ShipParts.BlasterRear2.renderer.material = this.addOnsHighlight;
                    this.ShipParts.BlasterRear2.SetActive(true);
                    if (PlayerSetup.BlasterRear < 1)
                    {
                        this.ShipParts.BlasterRear1.renderer.material = this.addOnsHighlight;
                        this.ShipParts.BlasterRear1.SetActive(true);
                    }
                }
            }
            else if (this.ActiveSelection == 3)
            {
                if (PlayerSetup.MissileForward < 2)
                {
                    this.ShipParts.MissileForward2.renderer.material = this.addOnsHighlight;
                    this.ShipParts.MissileForward2.SetActive(true);
                    if (PlayerSetup.MissileForward < 1)
                    {
                        this.ShipParts.MissileForward1.renderer.material = this.addOnsHighlight;
                        this.ShipParts.MissileForward1.SetActive(true);
                    }
                }
            }
            else if (this.ActiveSelection == 4 && PlayerSetup.MissileRear < 2)
            {
                this.ShipParts.MissileRear2.renderer.material = this.addOnsHighlight;
                this.ShipParts.MissileRear2.SetActive(true);
                if (PlayerSetup.MissileRear < 1)
                {
                    this.ShipParts.MissileRear1.renderer.material = this.addOnsHighlight;
                    this.ShipParts.MissileRear1.SetActive(true);
                }
            }
        }
        else if (this.ActiveMenu == 3)
        {
            if (this.ActiveSelection == 1)
            {
                // Switched-off or unowned shielding is highlighted; switched-on shielding shows
                // nothing.
                if (!PlayerSetup.PrimaryWingShielding)
                {
                    this.ShipParts.PrimaryWingShielding.renderer.material = this.addOnsHighlight;
                    this.ShipParts.PrimaryWingShielding.SetActive(true);
                }
            }
            else if (this.ActiveSelection == 2)
            {
                if (!PlayerSetup.SecondaryWingShielding)
                {
                    this.ShipParts.SecondaryWingShielding.renderer.material = this.addOnsHighlight;
                    this.ShipParts.SecondaryWingShielding.SetActive(true);
                }
            }
            else if (this.ActiveSelection == 3)
            {
                if (!PlayerSetup.FuelSystemShielding)
                {
                    this.ShipParts.FuelSystemShielding.renderer.material = this.addOnsHighlight;
                    this.ShipParts.FuelSystemShielding.SetActive(true);
                }
            }
            else if (this.ActiveSelection == 4)
            {
                if (PlayerSetup.ShockPhaseInverter < 3)
                {
                    this.ShipParts.ShockPhaseInverter3.renderer.material = this.addOnsHighlight;
                    this.ShipParts.ShockPhaseInverter3.SetActive(true);
                    if (PlayerSetup.ShockPhaseInverter < 2)
                    {
                        this.ShipParts.ShockPhaseInverter2.renderer.material = this.addOnsHighlight;
                        this.ShipParts.ShockPhaseInverter2.SetActive(true);
                        if (PlayerSetup.ShockPhaseInverter < 1)
                        {
                            this.ShipParts.ShockPhaseInverter1.renderer.material = this.addOnsHighlight;
                            this.ShipParts.ShockPhaseInverter1.SetActive(true);
                        }
                    }
                }
            }
            else if (this.ActiveSelection == 5 && PlayerSetup.EnergyTransferShell < 3)
            {
                this.ShipParts.EnergyTransferShell3.renderer.material = this.addOnsHighlight;
                this.ShipParts.EnergyTransferShell3.SetActive(true);
                if (PlayerSetup.EnergyTransferShell < 2)
                {
                    this.ShipParts.EnergyTransferShell2.renderer.material = this.addOnsHighlight;
                    this.ShipParts.EnergyTransferShell2.SetActive(true);
                    if (PlayerSetup.EnergyTransferShell < 1)
                    {
                        this.ShipParts.EnergyTransferShell1.renderer.material = this.addOnsHighlight;
                        this.ShipParts.EnergyTransferShell1.SetActive(true);
                    }
                }
            }
        }
        else if (this.ActiveMenu == 4)
        {
            if (this.ActiveSelection == 1)
            {
                if (PlayerSetup.OverheatRecovery < 3)
                {
                    this.ShipParts.OverheatRecover3.renderer.material = this.addOnsHighlight;
                    this.ShipParts.OverheatRecover3.SetActive(true);
                    if (PlayerSetup.OverheatRecovery < 2)
                    {
                        this.ShipParts.OverheatRecover2.renderer.material = this.addOnsHighlight;
                        this.ShipParts.OverheatRecover2.SetActive(true);
                        if (PlayerSetup.OverheatRecovery < 1)
                        {
                            this.ShipParts.OverheatRecover1.renderer.material = this.addOnsHighlight;
                            this.ShipParts.OverheatRecover1.SetActive(true);
                        }
                    }
                }
            }
            else if (this.ActiveSelection == 2)
            {
                if (PlayerSetup.CoolantPump < 3)
                {
                    this.ShipParts.CoolantPump3.renderer.material = this.addOnsHighlight;
                    this.ShipParts.CoolantPump3.SetActive(true);
                    if (PlayerSetup.CoolantPump < 2)
                    {
                        this.ShipParts.CoolantPump2.renderer.material = this.addOnsHighlight;
                        this.ShipParts.CoolantPump2.SetActive(true);
                        if (PlayerSetup.CoolantPump < 1)
                        {
                            this.ShipParts.CoolantPump1.renderer.material = this.addOnsHighlight;
                            this.ShipParts.CoolantPump1.SetActive(true);
                        }
                    }
                }
            }
            else if (this.ActiveSelection == 3)
            {
                if (PlayerSetup.BlastFuser < 3)
                {
                    this.ShipParts.BlastFuser3.renderer.material = this.addOnsHighlight;
                    this.ShipParts.BlastFuser3.SetActive(true);
                    if (PlayerSetup.BlastFuser < 2)
                    {
                        this.ShipParts.BlastFuser2.renderer.material = this.addOnsHighlight;
                        this.ShipParts.BlastFuser2.SetActive(true);
                        if (PlayerSetup.BlastFuser < 1)
                        {
                            this.ShipParts.BlastFuser1.renderer.material = this.addOnsHighlight;
                            this.ShipParts.BlastFuser1.SetActive(true);
                        }
                    }
                }
            }
            else if (this.ActiveSelection == 4)
            {
                if (PlayerSetup.HyperThruster < 3)
                {
                    this.ShipParts.HyperThruster3.renderer.material = this.addOnsHighlight;
                    this.ShipParts.HyperThruster3.SetActive(true);
                    if (PlayerSetup.HyperThruster < 2)
                    {
                        this.ShipParts.HyperThruster2.renderer.material = this.addOnsHighlight;
                        this.ShipParts.HyperThruster2.SetActive(true);
                        if (PlayerSetup.HyperThruster < 1)
                        {
                            this.ShipParts.HyperThruster1.renderer.material = this.addOnsHighlight;
                            this.ShipParts.HyperThruster1.SetActive(true);
                        }
                    }
                }
            }
            else if (this.ActiveSelection == 5)
            {
                if (PlayerSetup.BoostRecovery < 3)
                {
                    this.ShipParts.BoostRecovery3.renderer.material = this.addOnsHighlight;
                    this.ShipParts.BoostRecovery3.SetActive(true);
                    if (PlayerSetup.BoostRecovery < 2)
                    {
                        this.ShipParts.BoostRecovery2.renderer.material = this.addOnsHighlight;
                        this.ShipParts.BoostRecovery2.SetActive(true);
                        if (PlayerSetup.BoostRecovery < 1)
                        {
                            this.ShipParts.BoostRecovery1.renderer.material = this.addOnsHighlight;
                            this.ShipParts.BoostRecovery1.SetActive(true);
                        }
                    }
                }
            }
            else if (this.ActiveSelection == 6)
            {
                if (PlayerSetup.BoostManagement < 3)
                {
                    this.ShipParts.BoostManagement3.renderer.material = this.addOnsHighlight;
                    this.ShipParts.BoostManagement3.SetActive(true);
                    if (PlayerSetup.BoostManagement < 2)
                    {
                        this.ShipParts.BoostManagement2.renderer.material = this.addOnsHighlight;
                        this.ShipParts.BoostManagement2.SetActive(true);
                        if (PlayerSetup.BoostManagement < 1)
                        {
                            this.ShipParts.BoostManagement1.renderer.material = this.addOnsHighlight;
                            this.ShipParts.BoostManagement1.SetActive(true);
                        }
                    }
                }
            }
            else if (this.ActiveSelection == 7 && PlayerSetup.GravityDrive < 3)
            {
                // Uses the active GravityDrive level, so with level 1 in use all three parts light
                // up even when level 3 is already owned. The parts are offset as in
                // PlayerShipBuild: level 2 fits part 1, level 3 parts 2 and 3.
                this.ShipParts.GravityDrive3.renderer.material = this.addOnsHighlight;
                this.ShipParts.GravityDrive3.SetActive(true);
                if (PlayerSetup.GravityDrive < 3)
                {
                    this.ShipParts.GravityDrive2.renderer.material = this.addOnsHighlight;
                    this.ShipParts.GravityDrive2.SetActive(true);
                    if (PlayerSetup.GravityDrive < 2)
                    {
                        this.ShipParts.GravityDrive1.renderer.material = this.addOnsHighlight;
                        this.ShipParts.GravityDrive1.SetActive(true);
                    }
                }
            }
        }
    }

	/// <summary>
	/// Rewrites every row's sub-label and button sprite from the current levels and money. Each
	/// block nests from the top level down and an inner assignment overwrites the outer one, so the
	/// deepest matching level wins. The sprite is grey when the money is below the price shown.
	/// </summary>
	private void UpdateLabels()
	{
		// Example: Blast Fuser at level 1 passes < 3 and < 2 but not < 1, so the text ends as
		// "(Level 1) Upgrade for" the BlastFuser2 price, and the sprite is grey if PlayerOneMoney
		// is below that price. The bracketed hex codes are NGUI colour tags around the price.
		if (PlayerSetup.BlastFuser < 3) {
			this.BlastFuserSubLabel.text = "(Level 2) Upgrade for [ffd800]$" + ItemCosts.BlastFuser3.ToString ();
			if (GameStartup.PlayerOneMoney < ItemCosts.BlastFuser3) {
				this.BlastFuserSprite.spriteName = "Button Grey";
			} else {
				this.BlastFuserSprite.spriteName = "Button Normal";
			}
			if (PlayerSetup.BlastFuser < 2) {
				this.BlastFuserSubLabel.text = "(Level 1) Upgrade for [ffd800]$" + ItemCosts.BlastFuser2.ToString ();
				if (GameStartup.PlayerOneMoney < ItemCosts.BlastFuser2) {
					this.BlastFuserSprite.spriteName = "Button Grey";
				} else {
					this.BlastFuserSprite.spriteName = "Button Normal";
				}
				if (PlayerSetup.BlastFuser < 1) {
					this.BlastFuserSubLabel.text = "Purchase for [ffd800]$" + ItemCosts.BlastFuser1.ToString ();
					if (GameStartup.PlayerOneMoney < ItemCosts.BlastFuser1) {
						this.BlastFuserSprite.spriteName = "Button Grey";
					} else {
						this.BlastFuserSprite.spriteName = "Button Normal";
					}
				}
			}
		} else {
			this.BlastFuserSubLabel.text = "(Level 3) Fully Upgraded";
			this.BlastFuserSprite.spriteName = "Button Normal";
		}
		// Weapons have only two levels, so their top text is "(Level 2) Fully Upgraded".
		if (PlayerSetup.BlasterForward < 2) {
			this.ForwardBlasterSubLabel.text = "(Level 1) Upgrade for [ffd800]$" + ItemCosts.BlasterForward2.ToString ();
			if (GameStartup.PlayerOneMoney < ItemCosts.BlasterForward2) {
				this.BlasterForwardSprite.spriteName = "Button Grey";
			} else {
				this.BlasterForwardSprite.spriteName = "Button Normal";
			}
			if (PlayerSetup.BlasterForward < 1) {
				this.ForwardBlasterSubLabel.text = "Purchase for [ffd800]$" + ItemCosts.BlasterForward1.ToString ();
				if (GameStartup.PlayerOneMoney < ItemCosts.BlasterForward1) {
					this.BlasterForwardSprite.spriteName = "Button Grey";
				} else {
					this.BlasterForwardSprite.spriteName = "Button Normal";
				}
			}
		} else {
			this.ForwardBlasterSubLabel.text = "(Level 2) Fully Upgraded";
			this.BlasterForwardSprite.spriteName = "Button Normal";
		}
		if (PlayerSetup.BlasterRear < 2) {
			this.RearBlasterSubLabel.text = "(Level 1) Upgrade for [ffd800]$" + ItemCosts.BlasterRear2.ToString ();
			if (GameStartup.PlayerOneMoney < ItemCosts.BlasterRear2) {
				this.BlasterRearSprite.spriteName = "Button Grey";
			} else {
				this.BlasterRearSprite.spriteName = "Button Normal";
			}
			if (PlayerSetup.BlasterRear < 1) {
				this.RearBlasterSubLabel.text = "Purchase for [ffd800]$" + ItemCosts.BlasterRear1.ToString ();
				if (GameStartup.PlayerOneMoney < ItemCosts.BlasterRear1) {
					this.BlasterRearSprite.spriteName = "Button Grey";
				} else {
					this.BlasterRearSprite.spriteName = "Button Normal";
				}
			}
		} else {
			this.RearBlasterSubLabel.text = "(Level 2) Fully Upgraded";
			this.BlasterRearSprite.spriteName = "Button Normal";
		}
		if (PlayerSetup.BoostManagement < 3) {
			this.BoostManagementSubLabel.text = "(Level 2) Upgrade for [ffd800]$" + ItemCosts.BoostManagement3.ToString ();
			if (GameStartup.PlayerOneMoney < ItemCosts.BoostManagement3) {
				this.BoostManagementSprite.spriteName = "Button Grey";
			} else {
				this.BoostManagementSprite.spriteName = "Button Normal";
			}
			if (PlayerSetup.BoostManagement < 2) {
				this.BoostManagementSubLabel.text = "(Level 1) Upgrade for [ffd800]$" + ItemCosts.BoostManagement2.ToString ();
				if (GameStartup.PlayerOneMoney < ItemCosts.BoostManagement2) {
					this.BoostManagementSprite.spriteName = "Button Grey";
				} else {
					this.BoostManagementSprite.spriteName = "Button Normal";
				}
				if (PlayerSetup.BoostManagement < 1) {
					this.BoostManagementSubLabel.text = "Purchase for [ffd800]$" + ItemCosts.BoostManagement1.ToString ();
					if (GameStartup.PlayerOneMoney < ItemCosts.BoostManagement1) {
						this.BoostManagementSprite.spriteName = "Button Grey";
					} else {
						this.BoostManagementSprite.spriteName = "Button Normal";
					}
				}
			}
		} else {
			this.BoostManagementSubLabel.text = "(Level 3) Fully Upgraded";
			this.BoostManagementSprite.spriteName = "Button Normal";
		}
		if (PlayerSetup.BoostRecovery < 3) {
			this.BoostRecoverySubLabel.text = "(Level 2) Upgrade for [ffd800]$" + ItemCosts.BoostRecovery3.ToString ();
			if (GameStartup.PlayerOneMoney < ItemCosts.BoostRecovery3) {
				this.BoostRecoverySprite.spriteName = "Button Grey";
			} else {
				this.BoostRecoverySprite.spriteName = "Button Normal";
			}
			if (PlayerSetup.BoostRecovery < 2) {
				this.BoostRecoverySubLabel.text = "(Level 1) Upgrade for [ffd800]$" + ItemCosts.BoostRecovery2.ToString ();
				if (GameStartup.PlayerOneMoney < ItemCosts.BoostRecovery2) {
					this.BoostRecoverySprite.spriteName = "Button Grey";
				} else {
					this.BoostRecoverySprite.spriteName = "Button Normal";
				}
				if (PlayerSetup.BoostRecovery < 1) {
					this.BoostRecoverySubLabel.text = "Purchase for [ffd800]$" + ItemCosts.BoostRecovery1.ToString ();
					if (GameStartup.PlayerOneMoney < ItemCosts.BoostRecovery1) {
						this.BoostRecoverySprite.spriteName = "Button Grey";
					} else {
						this.BoostRecoverySprite.spriteName = "Button Normal";
					}
				}
			}
		} else {
			this.BoostRecoverySubLabel.text = "(Level 3) Fully Upgraded";
			this.BoostRecoverySprite.spriteName = "Button Normal";
		}
		if (PlayerSetup.CoolantPump < 3) {
			this.CoolantPumpSubLabel.text = "(Level 2) Upgrade for [ffd800]$" + ItemCosts.CoolantPump3.ToString ();
			if (GameStartup.PlayerOneMoney < ItemCosts.CoolantPump3) {
				this.CoolantPumpSprite.spriteName = "Button Grey";
			} else {
				this.CoolantPumpSprite.spriteName = "Button Normal";
			}
			if (PlayerSetup.CoolantPump < 2) {
				this.CoolantPumpSubLabel.text = "(Level 1) Upgrade for [ffd800]$" + ItemCosts.CoolantPump2.ToString ();
				if (GameStartup.PlayerOneMoney < ItemCosts.CoolantPump2) {
					this.CoolantPumpSprite.spriteName = "Button Grey";
				} else {
					this.CoolantPumpSprite.spriteName = "Button Normal";
				}
				if (PlayerSetup.CoolantPump < 1) {
					this.CoolantPumpSubLabel.text = "Purchase for [ffd800]$" + ItemCosts.CoolantPump1.ToString ();
					if (GameStartup.PlayerOneMoney < ItemCosts.CoolantPump1) {
						this.CoolantPumpSprite.spriteName = "Button Grey";
					} else {
						this.CoolantPumpSprite.spriteName = "Button Normal";
					}
				}
			}
		} else {
			this.CoolantPumpSubLabel.text = "(Level 3) Fully Upgraded";
			this.CoolantPumpSprite.spriteName = "Button Normal";
		}
		if (PlayerSetup.EnergyTransferShell < 3) {
			this.EnergyTransferShellSubLabel.text = "(Level 2) Upgrade for [ffd800]$" + ItemCosts.EnergyTransferShell3.ToString ();
			if (GameStartup.PlayerOneMoney < ItemCosts.EnergyTransferShell3) {
				this.EnergyTransferShellSprite.spriteName = "Button Grey";
			} else {
				this.EnergyTransferShellSprite.spriteName = "Button Normal";
			}
			if (PlayerSetup.EnergyTransferShell < 2) {
				this.EnergyTransferShellSubLabel.text = "(Level 1) Upgrade for [ffd800]$" + ItemCosts.EnergyTransferShell2.ToString ();
				if (GameStartup.PlayerOneMoney < ItemCosts.EnergyTransferShell2) {
					this.EnergyTransferShellSprite.spriteName = "Button Grey";
				} else {
					this.EnergyTransferShellSprite.spriteName = "Button Normal";
				}
				if (PlayerSetup.EnergyTransferShell < 1) {
					this.EnergyTransferShellSubLabel.text = "Purchase for [ffd800]$" + ItemCosts.EnergyTransferShell1.ToString ();
					if (GameStartup.PlayerOneMoney < ItemCosts.EnergyTransferShell1) {
						this.EnergyTransferShellSprite.spriteName = "Button Grey";
					} else {
						this.EnergyTransferShellSprite.spriteName = "Button Normal";
					}
				}
			}
		} else {
			this.EnergyTransferShellSubLabel.text = "(Level 3) Fully Upgraded";
			this.EnergyTransferShellSprite.spriteName = "Button Normal";
		}
		// Shielding rows show the switch state with NGUI colour tags, [000000] drawing the
		// inactive word in black; the price text appears only while the item is unowned.
		if (PlayerSetup.FuelSystemShielding) {
			this.FuelSystemShieldingSubLabel.text = "On / [000000]Off";
			this.FuelSystemShieldingSprite.spriteName = "Button Normal";
		} else if (!PlayerSetup.FuelSystemShielding) {
			if (PlayerSetup.FuelSystemShieldingOwned) {
				this.FuelSystemShieldingSubLabel.text = "[000000]On [ffffff]/ Off";
			} else {
				this.FuelSystemShieldingSubLabel.text = "Purchase for [ffd800]$" + ItemCosts.FuelSystemShielding.ToString ();
				if (GameStartup.PlayerOneMoney < ItemCosts.FuelSystemShielding) {
					this.FuelSystemShieldingSprite.spriteName = "Button Grey";
				} else {
					this.FuelSystemShieldingSprite.spriteName = "Button Normal";
				}
			}
		}
		// Gravity Drive text follows the active level; the upgrade price is shown only when the
		// owned level equals the active one, otherwise the row just names the active level,
		// matching the free switch-up prompt Update offers in that case.
		if (PlayerSetup.GravityDrive < 3) {
			if (PlayerSetup.GravityDriveOwnedLevel == 2) {
				this.GravityDriveSubLabel.text = "(Level 2) Upgrade for [ffd800]$" + ItemCosts.GravityDrive3.ToString ();
			} else {
				this.GravityDriveSubLabel.text = "Level 2";
			}
			if (GameStartup.PlayerOneMoney < ItemCosts.GravityDrive3) {
				this.GravityDriveSprite.spriteName = "Button Grey";
			} else {
				this.GravityDriveSprite.spriteName = "Button Normal";
			}
			if (PlayerSetup.GravityDrive < 2) {
				if (PlayerSetup.GravityDriveOwnedLevel == 1) {
					this.GravityDriveSubLabel.text = "(Level 1) Upgrade for [ffd800]$" + ItemCosts.GravityDrive2.ToString ();
				} else {
					this.GravityDriveSubLabel.text = "Level 1";
				}
				if (GameStartup.PlayerOneMoney < ItemCosts.GravityDrive2) {
					this.GravityDriveSprite.spriteName = "Button Grey";
				} else {
					this.GravityDriveSprite.spriteName = "Button Normal";
				}
				if (PlayerSetup.GravityDrive < 1) {
					this.GravityDriveSubLabel.text = "Purchase for [ffd800]$" + ItemCosts.GravityDrive1.ToString ();
					if (GameStartup.PlayerOneMoney < ItemCosts.GravityDrive1) {
						this.GravityDriveSprite.spriteName = "Button Grey";
					} else {
						this.GravityDriveSprite.spriteName = "Button Normal";
					}
				}
			}
		} else {
			this.GravityDriveSubLabel.text = "Level 3";
			this.GravityDriveSprite.spriteName = "Button Normal";
		}
		if (PlayerSetup.HyperThruster < 3) {
			this.HyperThrustersSubLabel.text = "(Level 2) Upgrade for [ffd800]$" + ItemCosts.HyperThruster3.ToString ();
			if (GameStartup.PlayerOneMoney < ItemCosts.HyperThruster3) {
				this.HyperThrusterSprite.spriteName = "Button Grey";
			} else {
				this.HyperThrusterSprite.spriteName = "Button Normal";
			}
			if (PlayerSetup.HyperThruster < 2) {
				this.HyperThrustersSubLabel.text = "(Level 1) Upgrade for [ffd800]$" + ItemCosts.HyperThruster2.ToString ();
				if (GameStartup.PlayerOneMoney < ItemCosts.HyperThruster2) {
					this.HyperThrusterSprite.spriteName = "Button Grey";
				} else {
					this.HyperThrusterSprite.spriteName = "Button Normal";
				}
				if (PlayerSetup.HyperThruster < 1) {
					this.HyperThrustersSubLabel.text = "Purchase for [ffd800]$" + ItemCosts.HyperThruster1.ToString ();
					if (GameStartup.PlayerOneMoney < ItemCosts.HyperThruster1) {
						this.HyperThrusterSprite.spriteName = "Button Grey";
					} else {
						this.HyperThrusterSprite.spriteName = "Button Normal";
					}
				}
			}
		} else {
			this.HyperThrustersSubLabel.text = "(Level 3) Fully Upgraded";
			this.HyperThrusterSprite.spriteName = "Button Normal";
		}
		if (PlayerSetup.MissileForward < 2) {
			this.ForwardMissileLauncherSubLabel.text = "(Level 1) Upgrade for [ffd800]$" + ItemCosts.MissileForward2.ToString ();
			if (GameStartup.PlayerOneMoney < ItemCosts.MissileForward2) {
				this.MissileForwardSprite.spriteName = "Button Grey";
			} else {
				this.MissileForwardSprite.spriteName = "Button Normal";
			}
			if (PlayerSetup.MissileForward < 1) {
				this.ForwardMissileLauncherSubLabel.text = "Purchase for [ffd800]$" + ItemCosts.MissileForward1.ToString ();
				if (GameStartup.PlayerOneMoney < ItemCosts.MissileForward1) {
					this.MissileForwardSprite.spriteName = "Button Grey";
				} else {
					this.MissileForwardSprite.spriteName = "Button Normal";
				}
			}
		} else {
			this.ForwardMissileLauncherSubLabel.text = "(Level 2) Fully Upgraded";
			this.MissileForwardSprite.spriteName = "Button Normal";
		}
		if (PlayerSetup.MissileRear < 2) {
			this.RearMissileLauncherSubLabel.text = "(Level 1) Upgrade for [ffd800]$" + ItemCosts.MissileRear2.ToString ();
			if (GameStartup.PlayerOneMoney < ItemCosts.MissileRear2) {
				this.MissileRearSprite.spriteName = "Button Grey";
			} else {
				this.MissileRearSprite.spriteName = "Button Normal";
			}
			if (PlayerSetup.MissileRear < 1) {
				this.RearMissileLauncherSubLabel.text = "Purchase for [ffd800]$" + ItemCosts.MissileRear1.ToString ();
				if (GameStartup.PlayerOneMoney < ItemCosts.MissileRear1) {
					this.MissileRearSprite.spriteName = "Button Grey";
				} else {
					this.MissileRearSprite.spriteName = "Button Normal";
				}
			}
		} else {
			this.RearMissileLauncherSubLabel.text = "(Level 2) Fully Upgraded";
			this.MissileRearSprite.spriteName = "Button Normal";
		}
		if (PlayerSetup.OverheatRecovery < 3) {
			this.OverheatRecoverySubLabel.text = "(Level 2) Upgrade for [ffd800]$" + ItemCosts.OverheatRecover3.ToString ();
			if (GameStartup.PlayerOneMoney < ItemCosts.OverheatRecover3) {
				this.OverheatRecoverySprite.spriteName = "Button Grey";
			} else {
				this.OverheatRecoverySprite.spriteName = "Button Normal";
			}
			if (PlayerSetup.OverheatRecovery < 2) {
				this.OverheatRecoverySubLabel.text = "(Level 1) Upgrade for [ffd800]$" + ItemCosts.OverheatRecover2.ToString ();
				if (GameStartup.PlayerOneMoney < ItemCosts.OverheatRecover2) {
					this.OverheatRecoverySprite.spriteName = "Button Grey";
				} else {
					this.OverheatRecoverySprite.spriteName = "Button Normal";
				}
				if (PlayerSetup.OverheatRecovery < 1) {
					this.OverheatRecoverySubLabel.text = "Purchase for [ffd800]$" + ItemCosts.OverheatRecover1.ToString ();
					if (GameStartup.PlayerOneMoney < ItemCosts.OverheatRecover1) {
						this.OverheatRecoverySprite.spriteName = "Button Grey";
					} else {
						this.OverheatRecoverySprite.spriteName = "Button Normal";
					}
				}
			}
		} else {
			this.OverheatRecoverySubLabel.text = "(Level 3) Fully Upgraded";
			this.OverheatRecoverySprite.spriteName = "Button Normal";
		}
		if (PlayerSetup.PrimaryWingShielding) {
			this.PrimaryWingShieldingSubLabel.text = "On / [000000]Off";
			this.PrimaryWingShieldingSprite.spriteName = "Button Normal";
		} else if (!PlayerSetup.PrimaryWingShielding) {
			if (PlayerSetup.PrimaryWingShieldingOwned) {
				this.PrimaryWingShieldingSubLabel.text = "[000000]On [ffffff]/ Off";
			} else {
				this.PrimaryWingShieldingSubLabel.text = "Purchase for [ffd800]$" + ItemCosts.PrimaryWingShielding.ToString ();
				if (GameStartup.PlayerOneMoney < ItemCosts.PrimaryWingShielding) {
					this.PrimaryWingShieldingSprite.spriteName = "Button Grey";
				} else {
					this.PrimaryWingShieldingSprite.spriteName = "Button Normal";
				}
			}
		}
		if (PlayerSetup.SecondaryWingShielding) {
			this.SecondaryWingShieldingSubLabel.text = "On / [000000]Off";
			this.SecondaryWingShieldingSprite.spriteName = "Button Normal";
		} else if (!PlayerSetup.SecondaryWingShielding) {
			if (PlayerSetup.SecondaryWingShieldingOwned) {
				this.SecondaryWingShieldingSubLabel.text = "[000000]On [ffffff]/ Off";
			} else {
				this.SecondaryWingShieldingSubLabel.text = "Purchase for [ffd800]$" + ItemCosts.SecondaryWingShielding.ToString ();
				if (GameStartup.PlayerOneMoney < ItemCosts.SecondaryWingShielding) {
					this.SecondaryWingShieldingSprite.spriteName = "Button Grey";
				} else {
					this.SecondaryWingShieldingSprite.spriteName = "Button Normal";
				}
			}
		}
		if (PlayerSetup.ShockPhaseInverter < 3) {
			this.ShockPhaseInverterSubLabel.text = "(Level 2) Upgrade for [ffd800]$" + ItemCosts.ShockPhaseInverter3.ToString ();
			if (GameStartup.PlayerOneMoney < ItemCosts.ShockPhaseInverter3) {
				this.ShockPhaseInverterSprite.spriteName = "Button Grey";
			} else {
				this.ShockPhaseInverterSprite.spriteName = "Button Normal";
			}
			if (PlayerSetup.ShockPhaseInverter < 2) {
				this.ShockPhaseInverterSubLabel.text = "(Level 1) Upgrade for [ffd800]$" + ItemCosts.ShockPhaseInverter2.ToString ();
				if (GameStartup.PlayerOneMoney < ItemCosts.ShockPhaseInverter2) {
					this.ShockPhaseInverterSprite.spriteName = "Button Grey";
				} else {
					this.ShockPhaseInverterSprite.spriteName = "Button Normal";
				}
				if (PlayerSetup.ShockPhaseInverter < 1) {
					this.ShockPhaseInverterSubLabel.text = "Purchase for [ffd800]$" + ItemCosts.ShockPhaseInverter1.ToString ();
					if (GameStartup.PlayerOneMoney < ItemCosts.ShockPhaseInverter1) {
						this.ShockPhaseInverterSprite.spriteName = "Button Grey";
					} else {
						this.ShockPhaseInverterSprite.spriteName = "Button Normal";
					}
				}
			}
		} else {
			this.ShockPhaseInverterSubLabel.text = "(Level 3) Fully Upgraded";
			this.ShockPhaseInverterSprite.spriteName = "Button Normal";
		}
	}
	
	/// <summary>
	/// Receives the LoadMainMenu call when Back is pressed in the category list.
	/// </summary>
	public LoadBridge myLoadBridge;
	/// <summary>
	/// Stat bars; SetStats sets their widths and Update reads those widths to place the preview
	/// markers.
	/// </summary>
	public UISprite OffenseBarSprite;
	public UISprite DefenseBarSprite;
	public UISprite SpeedBarSprite;
	/// <summary>
	/// Preview markers whose right anchor sits 30 past the left one, placed one stat step beyond
	/// the bar end; Update hides them every frame and shows only those the highlighted row affects.
	/// </summary>
	public UISprite OffenseBarPreivewSprite;
	public UISprite DefenseBarPreivewSprite;
	public UISprite SpeedBarPreivewSprite;
	/// <summary>
	/// Marker text: "--&gt;" for a gain, red "&lt;--" for a loss.
	/// </summary>
	public UILabel OffenseBarPreivewLabel;
	public UILabel DefenseBarPreivewLabel;
	public UILabel SpeedBarPreivewLabel;
	/// <summary>
	/// Each maximum equals the largest sum SetStats can produce, so a full stat adds exactly 120 to
	/// the bar's base width of 42.
	/// </summary>
	private float SpeedMax = 14f;
	private float OffenseMax = 18f;
	private float DefenseMax = 9f;
	/// <summary>
	/// Computed by SetStats and used there only to size the bars.
	/// </summary>
	private float Offense;
	private float Defense;
	private float Speed;
	/// <summary>
	/// Played together with upgradeSound after every confirmed Yes.
	/// </summary>
	public ParticleSystem upgradeBurst;
	public AudioSource upgradeSound;
	/// <summary>
	/// True while a popup opened by NegativeMenu or YesOrNoMenu is showing; list mode clears it
	/// every frame. It only decides whether the back label reads Cancel.
	/// </summary>
	private bool PopupIsUp;
	/// <summary>
	/// The answer currently chosen in a Yes/No popup; set true on opening and toggled by left and
	/// right input.
	/// </summary>
	private bool PopupYesSelected;
	public UITweener Popup;
	public UITweener PopupBackdrop;
	public UITweener PopupYesHighlight;
	public UITweener PopupNoHighlight;
	public UILabel PopupLabel;
	public GameObject PopupYesObject;
	public GameObject PopupNoObject;
	/// <summary>
	/// Active only for notice popups; Update uses its activeSelf to tell notices from questions.
	/// </summary>
	public GameObject PopupContinueObject;
	public UISprite BlastFuserSprite;
	public UISprite BlasterForwardSprite;
	public UISprite BlasterRearSprite;
	public UISprite BoostManagementSprite;
	public UISprite BoostRecoverySprite;
	public UISprite CoolantPumpSprite;
	public UISprite EnergyTransferShellSprite;
	public UISprite FuelSystemShieldingSprite;
	public UISprite GravityDriveSprite;
	public UISprite HyperThrusterSprite;
	public UISprite MissileForwardSprite;
	public UISprite MissileRearSprite;
	public UISprite OverheatRecoverySprite;
	public UISprite PrimaryWingShieldingSprite;
	public UISprite SecondaryWingShieldingSprite;
	public UISprite ShockPhaseInverterSprite;
	public Light shipLight;
	/// <summary>
	/// The highlight material marks parts the selected row would add; UpdateParts puts addOns back
	/// on owned parts.
	/// </summary>
	public Material addOnsHighlight;
	public Material addOns;
	public UITweener fader;
	/// <summary>
	/// The preview ship; Update sets its targetYposition, lockRotate and targetRotation per row,
	/// and UpdateParts switches its part objects and their materials.
	/// </summary>
	public PlayerShipMenuScreen ShipParts;
	/// <summary>
	/// Row tweens for the three categories, brought in by startAfterFade and swapped in and out by
	/// the transition coroutines.
	/// </summary>
	public UITweener Accessories;
	public UITweener Armor;
	public UITweener Artillery;
	/// <summary>
	/// Row tweens for the sub-list items, activated and played forward on entering their list and
	/// played in reverse on leaving it.
	/// </summary>
	public UITweener ForwardBlaster;
	public UITweener ForwardMissileLauncher;
	public UITweener RearBlaster;
	public UITweener RearMissileLauncher;
	public UITweener EnergyTransferShell;
	public UITweener FuelSystemShielding;
	public UITweener PrimaryWingShielding;
	public UITweener SecondaryWingShielding;
	public UITweener ShockPhaseInverter;
	public UITweener BlastFuser;
	public UITweener BoostManagement;
	public UITweener BoostRecovery;
	public UITweener CoolantPump;
	public UITweener GravityDrive;
	public UITweener HyperThrusters;
	public UITweener OverheatRecovery;
	public UILabel ForwardBlasterSubLabel;
	public UILabel ForwardMissileLauncherSubLabel;
	public UILabel RearBlasterSubLabel;
	public UILabel RearMissileLauncherSubLabel;
	public UILabel EnergyTransferShellSubLabel;
	public UILabel FuelSystemShieldingSubLabel;
	public UILabel PrimaryWingShieldingSubLabel;
	public UILabel SecondaryWingShieldingSubLabel;
	public UILabel ShockPhaseInverterSubLabel;
	public UILabel BlastFuserSubLabel;
	public UILabel BoostManagementSubLabel;
	public UILabel BoostRecoverySubLabel;
	public UILabel CoolantPumpSubLabel;
	public UILabel GravityDriveSubLabel;
	public UILabel HyperThrustersSubLabel;
	public UILabel OverheatRecoverySubLabel;
	/// <summary>
	/// Per-row highlight tweens; Update plays exactly one per list forward and the rest in reverse
	/// every frame.
	/// </summary>
	public UITweener AccessoriesHighlight;
	public UITweener ArmorHighlight;
	public UITweener ArtilleryHighlight;
	public UITweener ForwardBlasterHighlight;
	public UITweener ForwardMissileLauncherHighlight;
	public UITweener RearBlasterHighlight;
	public UITweener RearMissileLauncherHighlight;
	public UITweener EnergyTransferShellHighlight;
	public UITweener FuelSystemShieldingHighlight;
	public UITweener PrimaryWingShieldingHighlight;
	public UITweener SecondaryWingShieldingHighlight;
	public UITweener ShockPhaseInverterHighlight;
	public UITweener BlastFuserHighlight;
	public UITweener BoostManagementHighlight;
	public UITweener BoostRecoveryHighlight;
	public UITweener CoolantPumpHighlight;
	public UITweener GravityDriveHighlight;
	public UITweener HyperThrustersHighlight;
	public UITweener OverheatRecoveryHighlight;
	public UILabel title;
	public UILabel mainLabel;
	public UILabel subLabel;
	public UILabel backLabel;
	/// <summary>
	/// 1 category list, 2 armament, 3 armor, 4 accessories; changed only at the end of the
	/// transition coroutines.
	/// </summary>
	private int ActiveMenu;
	/// <summary>
	/// 1-based row in the current list. It can sit one past either end for a frame after a cursor
	/// move, until Update wraps it at the start of the next frame.
	/// </summary>
	private int ActiveSelection;
	/// <summary>
	/// True when input drives the list; false while a popup is open, during transitions and while
	/// leaving the scene, when Update runs its popup branch instead.
	/// </summary>
	private bool AllowCursorMovement;
	/// <summary>
	/// Press latches: set when an input acts, and cleared at the end of Update only after that
	/// input is released and only while allowLatchRelease is true.
	/// </summary>
	private bool directionHit;
	private bool selectHit;
	private bool backHit;
	public AudioSource cursorSound;
	public AudioSource selectSound;
	public AudioSource errorSound;
	/// <summary>
	/// Moved only through the forces and torque applied in FixedUpdate.
	/// </summary>
	public Rigidbody mycamera;
	/// <summary>
	/// Pitch target for the camera; FixedUpdate uses only its x Euler angle.
	/// </summary>
	private Quaternion cameraTargetRotation;
	/// <summary>
	/// Camera height target: 1.62 for the top-down view, -0.36 for the underside view.
	/// </summary>
	private float cameraYtarget = 1.62f;
	public UITweener bottomGrad;
	public Rigidbody contrastPiece;
	/// <summary>
	/// Height target for contrastPiece: -0.68 for the top-down view and 0.42 for the underside;
	/// Update overwrites it every frame in each list, so a scene value holds only until the first
	/// Update.
	/// </summary>
	public float contrastPieceTargetY;
	/// <summary>
	/// Light target, 0.67 for the top-down view and 2.31 for the underside, approached gradually by
	/// Update.
	/// </summary>
	private float targetLightIntensity = 0.67f;
	public UILabel money;
	/// <summary>
	/// Gates the latch release at the end of Update; cleared only while LoadMainAfterFade waits.
	/// </summary>
	private bool allowLatchRelease = true;
}
