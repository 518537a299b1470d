/*
 * Runs the projectile shop screen. The player picks one of five weapon slots, browses a scrollable
 * list of blasters or missiles for that slot, equips owned copies, and buys more with
 * GameStartup.PlayerOneMoney. Update is a state machine on MenuActive (slot picking, list
 * browsing, message popup, purchase question, leaving) that reads edge-latched input every frame.
 * Each change calls UpdateList, which rebuilds every row from PlayerSetup's owned counts and
 * equipped ids and puts WeaponCursor on the equipped row; a loop after each call then scrolls
 * until that row is visible. Moving through the list writes the previewed id straight into
 * PlayerSetup, and the ids saved on entering the list can put it back on Cancel.
 */
using System.Collections;
using UnityEngine;

public class ProjectileShop : MonoBehaviour
{
	/// <summary>
	/// Seconds the vertical axis has been held while browsing the list. Update adds Time.deltaTime
	/// to it only in MenuActive 2. It is zeroed when the stick comes back inside ±0.5 and each time
	/// a repeat fires.
	/// </summary>
	private float allowCursorMove;

	public ProjectileFiringPoint myProjectileFiringPoint;

	/// <summary>
	/// Screen fade tween. startUp plays it forward. LoadMainAfterFade plays it in reverse and waits
	/// 0.7 s for it before asking for the main menu.
	/// </summary>
	public UITweener fader;

	public AudioSource itemUp;

	public LoadBridge myLoadBridge;

	/// <summary>
	/// Message window tween. Start reverses it so the scene opens with the popup closed. States 3
	/// and 4 leave it open until Select or Back reverses it.
	/// </summary>
	public UITweener popUpWindow;

	public UILabel popUpLabel;

	public UITweener popUpBg;

	/// <summary>
	/// Scroll hints set at the end of UpdateList. ArrowUp shows when row 0 holds a weapon instead
	/// of the "No weapon" entry. ArrowDown shows when a weapon landed on row 21, the extra row that
	/// is built but not displayed.
	/// </summary>
	public GameObject ArrowUp;

	public GameObject ArrowDown;

	public UILabel backLabel;

	/// <summary>
	/// Popup buttons. An information message shows only continueButton, and a purchase question
	/// shows only noButton and yesButton; every popup call in Update sets all three.
	/// </summary>
	public GameObject continueButton;

	public GameObject noButton;

	public GameObject yesButton;

	/// <summary>
	/// Slot button tweens. State 1 plays all five forward. State 2 reverses the four that do not
	/// belong to the chosen slot, so only that slot's button stays up while its list is open.
	/// </summary>
	public UITweener buttonPrimaryTween;

	public UITweener buttonForwardTween;

	public UITweener buttonForwardMissileTween;

	public UITweener buttonRearTween;

	public UITweener buttonRearMissileTween;

	/// <summary>
	/// startUp sets these to "Button Grey" when PlayerSetup reports the matching hardware value as
	/// 0. That is the same test Update uses to refuse Select on that slot, so a grey button always
	/// means the slot cannot open. The primary slot has no sprite here.
	/// </summary>
	public UISprite buttonForwardSprite;

	public UISprite buttonForwardMissileSprite;

	public UISprite buttonRearSprite;

	public UISprite buttonRearMissileSprite;

	public UISprite windowBackgrounSprite;

	/// <summary>
	/// Yes/No highlight pair for the purchase popup. It is kept in step with yesSelect: Yes forward
	/// and No reversed when yesSelect is true, the other way round when it is false.
	/// </summary>
	public UITweener yesHighlight;

	public UITweener noHighlight;

	/// <summary>
	/// True while Yes is chosen in the purchase popup. State 2 sets it to true each time it opens
	/// the popup, so Yes starts out chosen.
	/// </summary>
	private bool yesSelect;

	/// <summary>
	/// Detail labels for the equipped row. UpdateList writes them only when it finds the chosen
	/// slot's equipped id in the list, or blanks them when the slot holds id 0.
	/// </summary>
	public UILabel weaponName;

	public UILabel weaponDescription;

	public UILabel money;

	/// <summary>
	/// Its lockRotate flag is cleared by LoadMainAfterFade just before the main menu is requested.
	/// </summary>
	public PlayerShipMenuScreen ship;

	/// <summary>
	/// Slot highlights. Update plays the chosen slot's highlight forward and the four others in
	/// reverse every frame; state 2 then reverses the chosen one as well.
	/// </summary>
	public UITweener highlightPrimary;

	public UITweener highlightForwardBlaster;

	public UITweener highlightRearBlaster;

	public UITweener highlightForwardMissile;

	public UITweener highlightRearMissile;

	/// <summary>
	/// Edge latches. Each is set when its input is acted on and cleared at the end of Update only
	/// after the button is released or the axis returns inside ±0.5, so a held input fires once.
	/// verticalHit is also cleared by the list auto-repeat timer.
	/// </summary>
	private bool selectHit;

	private bool backHit;

	private bool horizontalHit;

	private bool verticalHit;

	public AudioSource curosrSound;

	public AudioSource slectSound;

	public AudioSource errorSound;

	/// <summary>
	/// Highlight bar whose bottom-anchor offset encodes the chosen row. Row r sits at -53 - r * 26,
	/// so row = -(absolute + 53) / 26; -9999 means no row. Alpha 0 hides it outside list browsing.
	/// </summary>
	public UISprite WeaponCursor;

	/// <summary>
	/// Copies of the five PlayerSetup equipped ids, taken when Select opens a slot's list. State
	/// 2's Select compares the cursor row with the matching copy, and Cancel writes all five back
	/// when the previewed weapon cannot be equipped.
	/// </summary>
	private int bulletMain;

	private int bulletFront;

	private int bulletBack;

	private int missileFront;

	private int missileBack;

	/// <summary>
	/// State that the information popup (MenuActive 3) returns to on Select or Back. It is 1 after
	/// the missing-hardware message and 2 after the sold-out or not-enough-money messages.
	/// </summary>
	private int gotoToMenu;

	/// <summary>
	/// Set to true by every UpdateList call. Update rebuilds the list at the start of any frame
	/// where it is false, and LoadMainAfterFade sets it back to false.
	/// </summary>
	private bool checkedList;

	/// <summary>
	/// True after UpdateList only when the chosen slot's equipped id was found on a visible row
	/// with at least one spare copy, that is, the row reads ACTIVE. Cancel in state 2 keeps the
	/// preview only when it is true.
	/// </summary>
	private bool canEquip;

	public UILabel weaponSlotName;

	/// <summary>
	/// Delay before a held Up or Down repeats while browsing. It starts at 0.35 s, loses 0.15 s at
	/// each repeat while above 0.05 s, and is set back to 0.35 s when the stick is released.
	/// </summary>
	private float allowCursorMoveTimerPoint = 0.35f;

	/// <summary>
	/// Screen state read by Update. 1 is choosing a slot, 2 is browsing that slot's list, 3 is a
	/// message popup with Continue, 4 is the yes/no purchase popup, and 6 is set by
	/// LoadMainAfterFade. No branch handles 6, so input is ignored during the exit fade.
	/// </summary>
	private int MenuActive = 1;

	/// <summary>
	/// Chosen slot, matching the weaponSlotName texts in Update: 1 primary blaster, 2 forward
	/// blaster, 3 forward missile, 4 rear blaster, 5 rear missile. Slots 1, 2 and 4 list bullets,
	/// and slots 3 and 5 list missiles.
	/// </summary>
	private int ButtonActive = 1;

	/// <summary>
	/// Row labels. UpdateList writes indices 0 to 20 only, so 21 rows are shown while the row
	/// arrays below track 22 entries.
	/// </summary>
	public UILabel[] weaponNameLabel = new UILabel[22];

	public UILabel[] weaponRankLabel = new UILabel[22];

	public UILabel[] weaponCostLabel = new UILabel[22];

	/// <summary>
	/// Id of the weapon placed on each row. It is 0 for the "No weapon" row and for rows after the
	/// last entry. UpdateList clears both arrays on every call but fills only the one that matches
	/// the slot type. The Select, Up, Down and purchase code reads them at the cursor row.
	/// </summary>
	private int[] bulletId = new int[22];

	private int[] missileId = new int[22];

	/// <summary>
	/// Per row, the copies the chosen slot could use: the owned count from PlayerSetup minus one
	/// for each other slot of the same kind that already equips that weapon. It can drop to zero or
	/// below.
	/// </summary>
	private int[] itemTotal = new int[22];

	/// <summary>
	/// Per row, the price from ItemCosts. It is -1 once the owned count reaches the cap (3 for
	/// bullets, 2 for missiles), when the row shows SOLD; the Select handler tests for that -1
	/// before checking money.
	/// </summary>
	private int[] weaponCost = new int[22];

	/// <summary>
	/// Records whether Right reached slot 3 from slot 1 or from slot 2, so that Left from slot 3
	/// goes back to the same one. Only Right from slots 1 or 2 updates it.
	/// </summary>
	private bool backToPrimary = true;

	private void Start()
	{
		// Sets the static PlayerSetup.HasSpentStartingMoney flag as soon as the shop starts,
		// before anything is bought.
		PlayerSetup.HasSpentStartingMoney = true;
		startUp();
		// Reversing both popup tweens here starts the scene with the message window and its
		// backdrop closed.
		popUpWindow.PlayReverse();
		popUpBg.PlayReverse();
	}

	/// <summary>
	/// Resets the slot-selection view. It greys slot buttons that lack hardware, fades the screen,
	/// hides the arrows, highlights and cursor, builds the list for the current ButtonActive and
	/// shows the money.
	/// </summary>
	public void startUp()
	{
		// Lets myProjectileFiringPoint shoot while the shop is open; LoadMainAfterFade sets
		// canShoot back to false before leaving.
		myProjectileFiringPoint.canShoot = true;
		// A slot whose PlayerSetup hardware value is 0 gets the grey sprite, and any other value
		// gets the normal one. Update's Select check on slots 2 to 5 uses the same four fields.
		if (PlayerSetup.BlasterForward == 0)
		{
			buttonForwardSprite.spriteName = "Button Grey";
		}
		else
		{
			buttonForwardSprite.spriteName = "Button Normal";
		}
		if (PlayerSetup.BlasterRear == 0)
		{
			buttonRearSprite.spriteName = "Button Grey";
		}
		else
		{
			buttonRearSprite.spriteName = "Button Normal";
		}
		if (PlayerSetup.MissileForward == 0)
		{
			buttonForwardMissileSprite.spriteName = "Button Grey";
		}
		else
		{
			buttonForwardMissileSprite.spriteName = "Button Normal";
		}
		if (PlayerSetup.MissileRear == 0)
		{
			buttonRearMissileSprite.spriteName = "Button Grey";
		}
		else
		{
			buttonRearMissileSprite.spriteName = "Button Normal";
		}
		fader.PlayForward();
		ArrowUp.SetActive(false);
		ArrowDown.SetActive(false);
		// The primary highlight is left alone here; Update sets every highlight from ButtonActive
		// on each frame, and ButtonActive starts at 1.
		highlightForwardBlaster.PlayReverse();
		highlightRearBlaster.PlayReverse();
		highlightForwardMissile.PlayReverse();
		highlightRearMissile.PlayReverse();
		// Alpha 0 hides the selection bar while slots are being chosen. State 2 sets alpha 1 on
		// every frame it runs.
		WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
		// Build first, then scroll. While the cursor row -(absolute + 53) / 26 is above 16, the
		// loop rebuilds with a growing offset. Its first pass repeats offset 0, then uses 1, 2 and
		// so on. Example: a weapon on row 19 has absolute -547; passes that move it up one row
		// each end the loop at row 16. The same block follows every UpdateList call in this class.
		int selectionMove = 0;
		UpdateList(selectionMove);
		while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
		{
			UpdateList(selectionMove);
			selectionMove++;
		}
		// The money label is set only here and after a purchase; ItemCosts prices are compared
		// with GameStartup.PlayerOneMoney directly when rows are built.
		money.text = GameStartup.PlayerOneMoney.ToString();
	}

	/// <summary>
	/// Coroutine started by Back in slot selection. It stops shooting and moves MenuActive to 6 so
	/// Update ignores input. It then reverses the fade, waits 0.7 s for it, restores checkedList,
	/// MenuActive and the ship's rotation lock, and asks myLoadBridge for the main menu.
	/// </summary>
	private IEnumerator LoadMainAfterFade()
	{
		myProjectileFiringPoint.canShoot = false;
		MenuActive = 6;
		fader.PlayReverse();
		yield return new WaitForSeconds(0.7f);
		// checkedList false makes Update rebuild the list on its next frame, and MenuActive 1 lets
		// slot input run again.
		checkedList = false;
		MenuActive = 1;
		ship.lockRotate = false;
		myLoadBridge.LoadMainMenu();
	}

	/// <summary>
	/// Rebuilds every row for the current slot, with the list scrolled down by selectionMove rows.
	/// It reports its result through WeaponCursor.bottomAnchor (the equipped row, or -9999),
	/// canEquip, the name and description labels and the two scroll arrows. It reads PlayerSetup
	/// owned counts and equipped ids and GameStartup.PlayerOneMoney. Callers repeat it with larger
	/// offsets to scroll, as shown in startUp.
	/// </summary>
	private void UpdateList(int selectionMove)
	{
		// Marks the list as built so Update stops rebuilding it each frame.
		checkedList = true;
		// canEquip starts false and only the equipped row can set it. A slot holding id 0, or an
		// id that does not land on rows 0 to 21 of this build, leaves it false.
		canEquip = false;
		// i is the row the next entry will take. The three string arrays are new on each call, so
		// rows after the last entry are written to the labels as null.
		int i = 0;
		string[] rowNames = new string[22];
		string[] rowRanks = new string[22];
		string[] rowPrices = new string[22];
		// Only the id arrays are cleared on each call. itemTotal and weaponCost are rewritten only
		// for rows that receive an entry in this build.
		for (int j = 0; j < bulletId.Length; j++)
		{
			bulletId[j] = 0;
			missileId[j] = 0;
		}
		// -9999 is the no-row value. It stays when the equipped id is not placed on any row in
		// this build.
		WeaponCursor.bottomAnchor.absolute = -9999;
		// Scrolling starts i at -selectionMove, and entries that would fall above row 0 only
		// advance i. Offset 0 puts "No weapon" on row 0 and the first weapon on row 1. Offset 1
		// drops "No weapon" and puts the first weapon on row 0.
		i -= selectionMove;
		if (i >= 0 && i < 21)
		{
			bulletId[i] = 0;
			missileId[i] = 0;
			rowNames[i] = "No weapon";
			rowRanks[i] = " ";
			rowPrices[i] = " ";
			// When the chosen slot holds id 0, this row becomes the selection: the cursor goes to
			// -53 (row 0), the row turns cyan and the detail labels are blanked.
			if (ButtonActive == 1 && PlayerSetup.bulletMain == 0 || ButtonActive == 2 && PlayerSetup.bulletFront == 0 || ButtonActive == 3 && PlayerSetup.missileFront == 0 || ButtonActive == 4 && PlayerSetup.bulletBack == 0 || ButtonActive == 5 && PlayerSetup.missileBack == 0)
			{
				WeaponCursor.bottomAnchor.absolute = -53;
				rowNames[i] = "[00ffff]No weapon";
				weaponName.text = " ";
				weaponDescription.text = " ";
			}
		}
		// Bullet slots (1, 2, 4) list the blaster catalogue, and every other slot falls through to
		// the missile list. All entries follow one template and differ only in id, PlayerSetup
		// count, ItemCosts price, prerequisite, name indent, rank and description.
		if (ButtonActive == 1 || ButtonActive == 2 || ButtonActive == 4)
		{
			// Entry guard. i must be from -1 to 20, so after i++ the entry lands on rows 0 to 21.
			// Once i reaches 21, the remaining entries do nothing. Later entries add a
			// prerequisite that hides the weapon until the one before it is owned.
			if (i >= -1 && i < 21)
			{
				i++;
				// Spark Blast is id 1 and has no prerequisite, so at offset 0 it always takes row
				// 1, right under "No weapon".
				bulletId[i] = 1;
				// Starts from the owned count. The sold-out test below uses this raw count, before
				// copies used by other slots are subtracted.
				itemTotal[i] = PlayerSetup.SparkBlast;
				string nameColour;
				// Three copies is the bullet cap, one for each bullet slot. At the cap the price
				// reads SOLD and weaponCost -1 tells the Select handler that nothing more can be
				// bought.
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.SparkBlast;
					weaponCost[i] = ItemCosts.SparkBlast;
				}
				// Each other bullet slot holding this id uses up a copy. Example: own 2, equipped
				// on primary and forward. Viewing rear gives 2 - 1 - 1 = 0, while viewing primary
				// gives 2 - 1 = 1, because the slot being edited is never subtracted.
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				// White when the player can afford one or already has a spare copy. Grey means
				// neither is true, so Select cannot equip the weapon directly.
				if (GameStartup.PlayerOneMoney >= ItemCosts.SparkBlast || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				// The magenta xN suffix counts spare copies for this slot; a count of zero or
				// below shows no number.
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				// Rank letter with its colour code: F red, D orange, C yellow, B green, A cyan
				// across the whole list.
				rowRanks[i] = "[ff0000]F";
				rowNames[i] = nameColour + "Spark Blast" + countSuffix;
				// The row whose id equals the chosen slot's equipped id becomes the selection.
				// Example: on row 3 the cursor bottom goes to -53 - 3 * 26 = -131, which the row
				// formula turns back into (131 - 53) / 26 = 3.
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Spark Blast";
					weaponDescription.text = "A very weak slow shooting energy blast\n[ff0000]Rank: F";
					// With a spare copy the row reads ACTIVE and canEquip turns true. Without one,
					// the cyan name marks a weapon the player is only previewing and would still
					// have to buy.
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]" + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]" + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				// Entry above the window: advance i without placing anything. This branch runs
				// whenever i is below -1, whatever the entry's prerequisite gives.
				i++;
			}
			// Fire Ball Gamma (id 2) has no prerequisite either. Its block starts the Fire Ball
			// line that most of the blaster list below branches from.
			if (i >= -1 && i < 21)
			{
				i++;
				bulletId[i] = 2;
				itemTotal[i] = PlayerSetup.FireBallGamma;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.FireBallGamma;
					weaponCost[i] = ItemCosts.FireBallGamma;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.FireBallGamma || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowRanks[i] = "[ff0000]F";
				rowNames[i] = nameColour + "Fire Ball Gamma" + countSuffix;
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Fire Ball Gamma";
					weaponDescription.text = "A slow shooting fire ball\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]" + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]" + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Fire Ball Beta (id 3) appears only once at least one Fire Ball Gamma is owned, even
			// if that copy is equipped elsewhere; rank D.
			if (i >= -1 && i < 21 && PlayerSetup.FireBallGamma > 0)
			{
				i++;
				bulletId[i] = 3;
				itemTotal[i] = PlayerSetup.FireBallBeta;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.FireBallBeta;
					weaponCost[i] = ItemCosts.FireBallBeta;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.FireBallBeta || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				// Leading spaces indent a row by its depth in the unlock chain (3, 6, 9 or 12
				// spaces). The equipped form repeats the same indent after the cyan code, so
				// selecting a row does not shift its text.
				rowNames[i] = nameColour + "   Fire Ball Beta" + countSuffix;
				rowRanks[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Fire Ball Beta";
					weaponDescription.text = "A slow shooting large fire ball\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Fire Ball Alpha (id 4) needs Fire Ball Beta owned; rank C, with a 6-space indent.
			if (i >= -1 && i < 21 && PlayerSetup.FireBallBeta > 0)
			{
				i++;
				bulletId[i] = 4;
				itemTotal[i] = PlayerSetup.FireBallAlpha;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.FireBallAlpha;
					weaponCost[i] = ItemCosts.FireBallAlpha;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.FireBallAlpha || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Fire Ball Alpha" + countSuffix;
				rowRanks[i] = "[fff000]C";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Fire Ball Alpha";
					weaponDescription.text = "A slow shooting giant fire ball\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Sun Shot Gamma uses id 22 and has the same gate as Fire Ball Alpha, so both appear
			// together. Bullet ids do not follow list order, which matters for the purchase
			// mapping in Update.
			if (i >= -1 && i < 21 && PlayerSetup.FireBallBeta > 0)
			{
				i++;
				bulletId[i] = 22;
				itemTotal[i] = PlayerSetup.SunShotGamma;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.SunShotGamma;
					weaponCost[i] = ItemCosts.SunShotGamma;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.SunShotGamma || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Sun Shot Gamma" + countSuffix;
				rowRanks[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Sun Shot Gamma";
					weaponDescription.text = "A wavy gas ball that travels through structure\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Sun Shot Beta (id 23) appears once Sun Shot Gamma is owned; rank B.
			if (i >= -1 && i < 21 && PlayerSetup.SunShotGamma > 0)
			{
				i++;
				bulletId[i] = 23;
				itemTotal[i] = PlayerSetup.SunShotBeta;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.SunShotBeta;
					weaponCost[i] = ItemCosts.SunShotBeta;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.SunShotBeta || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "         Sun Shot Beta" + countSuffix;
				rowRanks[i] = "[00ff00]B";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Sun Shot Beta";
					weaponDescription.text = "A large wavy gas ball that travels through structure\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Sun Shot Alpha (id 24) needs Sun Shot Beta owned; rank A, the top tier.
			if (i >= -1 && i < 21 && PlayerSetup.SunShotBeta > 0)
			{
				i++;
				bulletId[i] = 24;
				itemTotal[i] = PlayerSetup.SunShotAlpha;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.SunShotAlpha;
					weaponCost[i] = ItemCosts.SunShotAlpha;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.SunShotAlpha || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "            Sun Shot Alpha" + countSuffix;
				rowRanks[i] = "[00ffff]A";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Sun Shot Alpha";
					weaponDescription.text = "A giant wavy gas ball that travels through structure\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]            " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]            " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Spark Burst (id 30) shares Sun Shot Alpha's gate, Sun Shot Beta owned, and is also
			// rank A.
			if (i >= -1 && i < 21 && PlayerSetup.SunShotBeta > 0)
			{
				i++;
				bulletId[i] = 30;
				itemTotal[i] = PlayerSetup.SparkBurst;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.SparkBurst;
					weaponCost[i] = ItemCosts.SparkBurst;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.SparkBurst || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "            Spark Burst" + countSuffix;
				rowRanks[i] = "[00ffff]A";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Spark Burst";
					weaponDescription.text = "A super strong energy blast that diminishes over time and travels through structure\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]            " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]            " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Flame Thrower Beta (id 36) branches straight from Fire Ball Gamma, so it shows as
			// soon as that base weapon is owned; rank F.
			if (i >= -1 && i < 21 && PlayerSetup.FireBallGamma > 0)
			{
				i++;
				bulletId[i] = 36;
				itemTotal[i] = PlayerSetup.FlameThrowerBeta;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.FlameThrowerBeta;
					weaponCost[i] = ItemCosts.FlameThrowerBeta;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.FlameThrowerBeta || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "   Flame Thrower Beta" + countSuffix;
				rowRanks[i] = "[ff0000]F";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Flame Thrower Beta";
					weaponDescription.text = "A limited range flow of flames\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Flame Thrower Alpha (id 37) needs Flame Thrower Beta owned; rank C.
			if (i >= -1 && i < 21 && PlayerSetup.FlameThrowerBeta > 0)
			{
				i++;
				bulletId[i] = 37;
				itemTotal[i] = PlayerSetup.FlameThrowerAlpha;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.FlameThrowerAlpha;
					weaponCost[i] = ItemCosts.FlameThrowerAlpha;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.FlameThrowerAlpha || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Flame Thrower Alpha" + countSuffix;
				rowRanks[i] = "[fff000]C";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Flame Thrower Alpha";
					weaponDescription.text = "A limited range torrent of flames\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Blue Flame Thrower Beta (id 38) has the same gate as Flame Thrower Alpha and appears
			// with it; rank D.
			if (i >= -1 && i < 21 && PlayerSetup.FlameThrowerBeta > 0)
			{
				i++;
				bulletId[i] = 38;
				itemTotal[i] = PlayerSetup.BlueFlameThrowerBeta;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.BlueFlameThrowerBeta;
					weaponCost[i] = ItemCosts.BlueFlameThrowerBeta;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.BlueFlameThrowerBeta || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Blue Flame Thrower Beta" + countSuffix;
				rowRanks[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Blue Flame Thrower Beta";
					weaponDescription.text = "A limited range flow of flames that travel through structure\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Blue Flame Thrower Alpha (id 39, the highest bullet id) needs Blue Flame Thrower
			// Beta owned; rank B.
			if (i >= -1 && i < 21 && PlayerSetup.BlueFlameThrowerBeta > 0)
			{
				i++;
				bulletId[i] = 39;
				itemTotal[i] = PlayerSetup.BlueFlameThrowerAlpha;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.BlueFlameThrowerAlpha;
					weaponCost[i] = ItemCosts.BlueFlameThrowerAlpha;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.BlueFlameThrowerAlpha || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "         Blue Flame Thrower Alpha" + countSuffix;
				rowRanks[i] = "[00ff00]B";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Blue Flame Thrower Alpha";
					weaponDescription.text = "A limited range torrent of flames that travel through structure\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Fusion Blast Gamma (id 5) starts a second chain with no prerequisite, so it is
			// listed whatever else is owned.
			if (i >= -1 && i < 21)
			{
				i++;
				bulletId[i] = 5;
				itemTotal[i] = PlayerSetup.FusionBlastGamma;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.FusionBlastGamma;
					weaponCost[i] = ItemCosts.FusionBlastGamma;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.FusionBlastGamma || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "Fusion Blast Gamma" + countSuffix;
				rowRanks[i] = "[ff0000]F";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Fusion Blast Gamma";
					weaponDescription.text = "A rapid shooting energy ball\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]" + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]" + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Fusion Blast Beta (id 6) needs Fusion Blast Gamma owned; rank F, the same as its
			// base.
			if (i >= -1 && i < 21 && PlayerSetup.FusionBlastGamma > 0)
			{
				i++;
				bulletId[i] = 6;
				itemTotal[i] = PlayerSetup.FusionBlastBeta;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.FusionBlastBeta;
					weaponCost[i] = ItemCosts.FusionBlastBeta;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.FusionBlastBeta || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "   Fusion Blast Beta" + countSuffix;
				rowRanks[i] = "[ff0000]F";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Fusion Blast Beta";
					weaponDescription.text = "A large rapid shooting energy ball\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Fusion Blast Alpha (id 7) needs Fusion Blast Beta owned; rank C.
			if (i >= -1 && i < 21 && PlayerSetup.FusionBlastBeta > 0)
			{
				i++;
				bulletId[i] = 7;
				itemTotal[i] = PlayerSetup.FusionBlastAlpha;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.FusionBlastAlpha;
					weaponCost[i] = ItemCosts.FusionBlastAlpha;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.FusionBlastAlpha || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Fusion Blast Alpha" + countSuffix;
				rowRanks[i] = "[fff000]C";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Fusion Blast Alpha";
					weaponDescription.text = "A giant rapid shooting energy ball\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Synthesis Shot Gamma (id 11) branches from Fusion Blast Gamma; rank F.
			if (i >= -1 && i < 21 && PlayerSetup.FusionBlastGamma > 0)
			{
				i++;
				bulletId[i] = 11;
				itemTotal[i] = PlayerSetup.SynthesisShotGamma;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.SynthesisShotGamma;
					weaponCost[i] = ItemCosts.SynthesisShotGamma;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.SynthesisShotGamma || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "   Synthesis Shot Gamma" + countSuffix;
				rowRanks[i] = "[ff0000]F";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Synthesis Shot Gamma";
					weaponDescription.text = "A hyper fast wave of energy\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Synthesis Shot Beta (id 12) needs Synthesis Shot Gamma owned; rank D.
			if (i >= -1 && i < 21 && PlayerSetup.SynthesisShotGamma > 0)
			{
				i++;
				bulletId[i] = 12;
				itemTotal[i] = PlayerSetup.SynthesisShotBeta;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.SynthesisShotBeta;
					weaponCost[i] = ItemCosts.SynthesisShotBeta;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.SynthesisShotBeta || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Synthesis Shot Beta" + countSuffix;
				rowRanks[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Synthesis Shot Beta";
					weaponDescription.text = "A large hyper fast wave of energy\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Synthesis Shot Alpha (id 13) needs Synthesis Shot Beta owned; rank B.
			if (i >= -1 && i < 21 && PlayerSetup.SynthesisShotBeta > 0)
			{
				i++;
				bulletId[i] = 13;
				itemTotal[i] = PlayerSetup.SynthesisShotAlpha;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.SynthesisShotAlpha;
					weaponCost[i] = ItemCosts.SynthesisShotAlpha;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.SynthesisShotAlpha || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "         Synthesis Shot Alpha" + countSuffix;
				rowRanks[i] = "[00ff00]B";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Synthesis Shot Alpha";
					weaponDescription.text = "A giant hyper fast wave of energy\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Bolt Storm Beta (id 31) also branches from Synthesis Shot Gamma; rank C, with no
			// Gamma tier of its own.
			if (i >= -1 && i < 21 && PlayerSetup.SynthesisShotGamma > 0)
			{
				i++;
				bulletId[i] = 31;
				itemTotal[i] = PlayerSetup.BoltStormBeta;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.BoltStormBeta;
					weaponCost[i] = ItemCosts.BoltStormBeta;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.BoltStormBeta || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Bolt Storm Beta" + countSuffix;
				rowRanks[i] = "[fff000]C";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Bolt Storm Beta";
					weaponDescription.text = "A ball of lightning that passes through everything zapping all nearby enemies\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Bolt Storm Alpha (id 32) needs Bolt Storm Beta owned; rank B.
			if (i >= -1 && i < 21 && PlayerSetup.BoltStormBeta > 0)
			{
				i++;
				bulletId[i] = 32;
				itemTotal[i] = PlayerSetup.BoltStormAlpha;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.BoltStormAlpha;
					weaponCost[i] = ItemCosts.BoltStormAlpha;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.BoltStormAlpha || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "         Bolt Storm Alpha" + countSuffix;
				rowRanks[i] = "[00ff00]B";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Bolt Storm Alpha";
					weaponDescription.text = "A large ball of lightning that passes through everything zapping all nearby enemies\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Compound Shot Gamma (id 25) is a third branch from Synthesis Shot Gamma; rank C.
			if (i >= -1 && i < 21 && PlayerSetup.SynthesisShotGamma > 0)
			{
				i++;
				bulletId[i] = 25;
				itemTotal[i] = PlayerSetup.CompoundShotGamma;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.CompoundShotGamma;
					weaponCost[i] = ItemCosts.CompoundShotGamma;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.CompoundShotGamma || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Compound Shot Gamma" + countSuffix;
				rowRanks[i] = "[fff000]C";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Compound Shot Gamma";
					weaponDescription.text = "Two energy waves shot at once that pass through structure\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Compound Shot Beta (id 26) needs Compound Shot Gamma owned; rank B.
			if (i >= -1 && i < 21 && PlayerSetup.CompoundShotGamma > 0)
			{
				i++;
				bulletId[i] = 26;
				itemTotal[i] = PlayerSetup.CompoundShotBeta;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.CompoundShotBeta;
					weaponCost[i] = ItemCosts.CompoundShotBeta;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.CompoundShotBeta || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "         Compound Shot Beta" + countSuffix;
				rowRanks[i] = "[00ff00]B";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Compound Shot Beta";
					weaponDescription.text = "Two large energy waves shot at once that pass through structure\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Compound Shot Alpha (id 27) needs Compound Shot Beta owned; rank A.
			if (i >= -1 && i < 21 && PlayerSetup.CompoundShotBeta > 0)
			{
				i++;
				bulletId[i] = 27;
				itemTotal[i] = PlayerSetup.CompoundShotAlpha;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.CompoundShotAlpha;
					weaponCost[i] = ItemCosts.CompoundShotAlpha;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.CompoundShotAlpha || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "            Compound Shot Alpha" + countSuffix;
				rowRanks[i] = "[00ffff]A";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Compound Shot Alpha";
					weaponDescription.text = "Two giant energy waves shot at once that  pass through structure\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]            " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]            " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Neutron Beam Gamma (id 19) branches from Fusion Blast Gamma; rank D.
			if (i >= -1 && i < 21 && PlayerSetup.FusionBlastGamma > 0)
			{
				i++;
				bulletId[i] = 19;
				itemTotal[i] = PlayerSetup.NeutronBeamGamma;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.NeutronBeamGamma;
					weaponCost[i] = ItemCosts.NeutronBeamGamma;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.NeutronBeamGamma || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "   Neutron Beam Gamma" + countSuffix;
				rowRanks[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Neutron Beam Gamma";
					weaponDescription.text = "A fast moving energy blast that passes through structure\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Neutron Beam Beta (id 20) needs Neutron Beam Gamma owned; rank D, the same as its
			// base.
			if (i >= -1 && i < 21 && PlayerSetup.NeutronBeamGamma > 0)
			{
				i++;
				bulletId[i] = 20;
				itemTotal[i] = PlayerSetup.NeutronBeamBeta;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.NeutronBeamBeta;
					weaponCost[i] = ItemCosts.NeutronBeamBeta;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.NeutronBeamBeta || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Neutron Beam Beta" + countSuffix;
				rowRanks[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Neutron Beam Beta";
					weaponDescription.text = "A large fast moving energy blast that passes through structure\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Neutron Beam Alpha (id 21) needs Neutron Beam Beta owned; rank B.
			if (i >= -1 && i < 21 && PlayerSetup.NeutronBeamBeta > 0)
			{
				i++;
				bulletId[i] = 21;
				itemTotal[i] = PlayerSetup.NeutronBeamAlpha;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.NeutronBeamAlpha;
					weaponCost[i] = ItemCosts.NeutronBeamAlpha;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.NeutronBeamAlpha || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "         Neutron Beam Alpha" + countSuffix;
				rowRanks[i] = "[00ff00]B";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Neutron Beam Alpha";
					weaponDescription.text = "A giant fast moving energy blast that passes through structure\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Ion Foam Gamma (id 33) branches from Neutron Beam Gamma; rank D.
			if (i >= -1 && i < 21 && PlayerSetup.NeutronBeamGamma > 0)
			{
				i++;
				bulletId[i] = 33;
				itemTotal[i] = PlayerSetup.IonFoamGamma;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.IonFoamGamma;
					weaponCost[i] = ItemCosts.IonFoamGamma;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.IonFoamGamma || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Ion Foam Gamma" + countSuffix;
				rowRanks[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Ion Foam Gamma";
					weaponDescription.text = "A green goo ball that leaves behind a corrosive residue\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Ion Foam Beta (id 34) needs Ion Foam Gamma owned; rank B.
			if (i >= -1 && i < 21 && PlayerSetup.IonFoamGamma > 0)
			{
				i++;
				bulletId[i] = 34;
				itemTotal[i] = PlayerSetup.IonFoamBeta;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.IonFoamBeta;
					weaponCost[i] = ItemCosts.IonFoamBeta;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.IonFoamBeta || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "         Ion Foam Beta" + countSuffix;
				rowRanks[i] = "[00ff00]B";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Ion Foam Beta";
					weaponDescription.text = "A large green goo ball that leaves behind a corrosive residue\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Ion Foam Alpha (id 35) needs Ion Foam Beta owned; rank A.
			if (i >= -1 && i < 21 && PlayerSetup.IonFoamBeta > 0)
			{
				i++;
				bulletId[i] = 35;
				itemTotal[i] = PlayerSetup.IonFoamAlpha;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.IonFoamAlpha;
					weaponCost[i] = ItemCosts.IonFoamAlpha;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.IonFoamAlpha || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "            Ion Foam Alpha" + countSuffix;
				rowRanks[i] = "[00ffff]A";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Ion Foam Alpha";
					weaponDescription.text = "A giant green goo ball that leaves behind a corrosive residue\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]            " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]            " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Nitro Wave Gamma (id 8) starts the third chain with no prerequisite, so it is always
			// listed.
			if (i >= -1 && i < 21)
			{
				i++;
				bulletId[i] = 8;
				itemTotal[i] = PlayerSetup.NitroWaveGamma;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.NitroWaveGamma;
					weaponCost[i] = ItemCosts.NitroWaveGamma;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.NitroWaveGamma || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "Nitro Wave Gamma" + countSuffix;
				rowRanks[i] = "[ff0000]F";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Nitro Wave Gamma";
					weaponDescription.text = "A strong yet slow shooting gas ball\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]" + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]" + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Nitro Wave Beta (id 9) needs Nitro Wave Gamma owned; rank D.
			if (i >= -1 && i < 21 && PlayerSetup.NitroWaveGamma > 0)
			{
				i++;
				bulletId[i] = 9;
				itemTotal[i] = PlayerSetup.NitroWaveBeta;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.NitroWaveBeta;
					weaponCost[i] = ItemCosts.NitroWaveBeta;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.NitroWaveBeta || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "   Nitro Wave Beta" + countSuffix;
				rowRanks[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Nitro Wave Beta";
					weaponDescription.text = "A very powerful, slow shooting gas ball\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Nitro Wave Alpha (id 10) needs Nitro Wave Beta owned; rank C.
			if (i >= -1 && i < 21 && PlayerSetup.NitroWaveBeta > 0)
			{
				i++;
				bulletId[i] = 10;
				itemTotal[i] = PlayerSetup.NitroWaveAlpha;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.NitroWaveAlpha;
					weaponCost[i] = ItemCosts.NitroWaveAlpha;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.NitroWaveAlpha || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Nitro Wave Alpha" + countSuffix;
				rowRanks[i] = "[fff000]C";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Nitro Wave Alpha";
					weaponDescription.text = "A devastating, slow shooting gas ball\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Plasma Beam Beta (id 14) has the same gate as Nitro Wave Alpha and appears with it;
			// rank C.
			if (i >= -1 && i < 21 && PlayerSetup.NitroWaveBeta > 0)
			{
				i++;
				bulletId[i] = 14;
				itemTotal[i] = PlayerSetup.PlasmaBeamBeta;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.PlasmaBeamBeta;
					weaponCost[i] = ItemCosts.PlasmaBeamBeta;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.PlasmaBeamBeta || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Plasma Beam Beta" + countSuffix;
				rowRanks[i] = "[fff000]C";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Plasma Beam Beta";
					weaponDescription.text = "A very powerful energy blast\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Plasma Beam Alpha (id 15) needs Plasma Beam Beta owned; rank A.
			if (i >= -1 && i < 21 && PlayerSetup.PlasmaBeamBeta > 0)
			{
				i++;
				bulletId[i] = 15;
				itemTotal[i] = PlayerSetup.PlasmaBeamAlpha;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.PlasmaBeamAlpha;
					weaponCost[i] = ItemCosts.PlasmaBeamAlpha;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.PlasmaBeamAlpha || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "         Plasma Beam Alpha" + countSuffix;
				rowRanks[i] = "[00ffff]A";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Plasma Beam Alpha";
					weaponDescription.text = "A devastating energy blast\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Aether Blast Gamma (id 16) branches from Nitro Wave Gamma; rank D.
			if (i >= -1 && i < 21 && PlayerSetup.NitroWaveGamma > 0)
			{
				i++;
				bulletId[i] = 16;
				itemTotal[i] = PlayerSetup.AetherBlastGamma;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.AetherBlastGamma;
					weaponCost[i] = ItemCosts.AetherBlastGamma;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.AetherBlastGamma || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "   Aether Blast Gamma" + countSuffix;
				rowRanks[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Aether Blast Gamma";
					weaponDescription.text = "An odd moving energy ring that passes through structure\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Aether Blast Beta (id 17) needs Aether Blast Gamma owned; rank C.
			if (i >= -1 && i < 21 && PlayerSetup.AetherBlastGamma > 0)
			{
				i++;
				bulletId[i] = 17;
				itemTotal[i] = PlayerSetup.AetherBlastBeta;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.AetherBlastBeta;
					weaponCost[i] = ItemCosts.AetherBlastBeta;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.AetherBlastBeta || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Aether Blast Beta" + countSuffix;
				rowRanks[i] = "[fff000]C";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Aether Blast Beta";
					weaponDescription.text = "A large sized, odd moving, energy ring that passes through structure\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Aether Blast Alpha (id 18) needs Aether Blast Beta owned; rank A.
			if (i >= -1 && i < 21 && PlayerSetup.AetherBlastBeta > 0)
			{
				i++;
				bulletId[i] = 18;
				itemTotal[i] = PlayerSetup.AetherBlastAlpha;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.AetherBlastAlpha;
					weaponCost[i] = ItemCosts.AetherBlastAlpha;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.AetherBlastAlpha || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "         Aether Blast Alpha" + countSuffix;
				rowRanks[i] = "[00ffff]A";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Aether Blast Alpha";
					weaponDescription.text = "A giant sized, odd moving, energy ring that passes through structure\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Flash Wave Beta (id 28) shares Aether Blast Alpha's gate; rank B.
			if (i >= -1 && i < 21 && PlayerSetup.AetherBlastBeta > 0)
			{
				i++;
				bulletId[i] = 28;
				itemTotal[i] = PlayerSetup.FlashWaveBeta;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.FlashWaveBeta;
					weaponCost[i] = ItemCosts.FlashWaveBeta;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.FlashWaveBeta || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "         Flash Wave Beta" + countSuffix;
				rowRanks[i] = "[00ff00]B";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Flash Wave Beta";
					weaponDescription.text = "A large, fast moving, rapid fire energy blast that passes through structure\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Flash Wave Alpha (id 29) needs Flash Wave Beta owned; rank A. This is the last
			// bullet entry, so the full list is "No weapon" plus 39 weapons with ids 1 to 39.
			if (i >= -1 && i < 21 && PlayerSetup.FlashWaveBeta > 0)
			{
				i++;
				bulletId[i] = 29;
				itemTotal[i] = PlayerSetup.FlashWaveAlpha;
				string nameColour;
				if (itemTotal[i] >= 3)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.FlashWaveAlpha;
					weaponCost[i] = ItemCosts.FlashWaveAlpha;
				}
				if (PlayerSetup.bulletMain == bulletId[i] && ButtonActive != 1)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletFront == bulletId[i] && ButtonActive != 2)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.bulletBack == bulletId[i] && ButtonActive != 4)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.FlashWaveAlpha || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "            Flash Wave Alpha" + countSuffix;
				rowRanks[i] = "[00ffff]A";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Flash Wave Alpha";
					weaponDescription.text = "A giant, fast moving, rapid fire energy blast that passes through structure\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]            " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]            " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
		}
		else
		{
			// Missile slots use the same row template but fill missileId, cap ownership at 2 and
			// subtract only the other missile slot.
			if (i >= -1 && i < 21)
			{
				i++;
				// Tactical Missile Class 1 (id 1) has no prerequisite. Missile ids are numbered
				// apart from bullet ids, and only missileId is filled here.
				missileId[i] = 1;
				itemTotal[i] = PlayerSetup.TacticalMissileClass1;
				string nameColour;
				// Two copies is the missile cap, one for each missile slot.
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.TacticalMissileClass1;
					weaponCost[i] = ItemCosts.TacticalMissileClass1;
				}
				// Only the other missile slot uses up a copy. Example: own 1, equipped on the rear
				// slot. Viewing forward gives 1 - 1 = 0, so forward needs a second copy bought.
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.TacticalMissileClass1 || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "Tactical Missile Class 1" + countSuffix;
				rowRanks[i] = "[ff0000]F";
				// Slot 3 matches against missileFront and slot 5 against missileBack; the cursor,
				// labels and canEquip then follow the bullet logic.
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Tactical Missile Class 1";
					weaponDescription.text = "A fast shooting very weak missile\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]" + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]" + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Tactical Missile Class 2 (id 2) needs Class 1 owned; rank D.
			if (i >= -1 && i < 21 && PlayerSetup.TacticalMissileClass1 > 0)
			{
				i++;
				missileId[i] = 2;
				itemTotal[i] = PlayerSetup.TacticalMissileClass2;
				string nameColour;
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.TacticalMissileClass2;
					weaponCost[i] = ItemCosts.TacticalMissileClass2;
				}
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.TacticalMissileClass2 || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "   Tactical Missile Class 2" + countSuffix;
				rowRanks[i] = "[ff8800]D";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Tactical Missile Class 2";
					weaponDescription.text = "A fast shooting weak missile\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Tactical Missile Class 3 (id 3) needs Class 2 owned; rank C.
			if (i >= -1 && i < 21 && PlayerSetup.TacticalMissileClass2 > 0)
			{
				i++;
				missileId[i] = 3;
				itemTotal[i] = PlayerSetup.TacticalMissileClass3;
				string nameColour;
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.TacticalMissileClass3;
					weaponCost[i] = ItemCosts.TacticalMissileClass3;
				}
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.TacticalMissileClass3 || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Tactical Missile Class 3" + countSuffix;
				rowRanks[i] = "[fff000]C";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Tactical Missile Class 3";
					weaponDescription.text = "A fast shooting missile\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Guided Missile (id 10) branches from Tactical Missile Class 1; rank D.
			if (i >= -1 && i < 21 && PlayerSetup.TacticalMissileClass1 > 0)
			{
				i++;
				missileId[i] = 10;
				itemTotal[i] = PlayerSetup.GuidedMissile;
				string nameColour;
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.GuidedMissile;
					weaponCost[i] = ItemCosts.GuidedMissile;
				}
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.GuidedMissile || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "   Guided Missile" + countSuffix;
				rowRanks[i] = "[ff8800]D";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Guided Missile";
					weaponDescription.text = "A weak missile with a guidance system\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Guided Missile Prime (id 11) needs Guided Missile owned; rank C.
			if (i >= -1 && i < 21 && PlayerSetup.GuidedMissile > 0)
			{
				i++;
				missileId[i] = 11;
				itemTotal[i] = PlayerSetup.GuidedMissilePrime;
				string nameColour;
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.GuidedMissilePrime;
					weaponCost[i] = ItemCosts.GuidedMissilePrime;
				}
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.GuidedMissilePrime || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "     Guided Missile Prime" + countSuffix;
				rowRanks[i] = "[fff000]C";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Guided Missile Prime";
					weaponDescription.text = "A missile with a guidance system\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Homing Missile (id 14) needs Guided Missile Prime owned; rank B.
			if (i >= -1 && i < 21 && PlayerSetup.GuidedMissilePrime > 0)
			{
				i++;
				missileId[i] = 14;
				itemTotal[i] = PlayerSetup.HomingMissile;
				string nameColour;
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.HomingMissile;
					weaponCost[i] = ItemCosts.HomingMissile;
				}
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.HomingMissile || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "        Homing Missile" + countSuffix;
				rowRanks[i] = "[00ff00]B";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Homing Missile";
					weaponDescription.text = "A missile with an advanced homing system\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Homing Missile Prime (id 15) needs Homing Missile owned; rank A.
			if (i >= -1 && i < 21 && PlayerSetup.HomingMissile > 0)
			{
				i++;
				missileId[i] = 15;
				itemTotal[i] = PlayerSetup.HomingMissilePrime;
				string nameColour;
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.HomingMissilePrime;
					weaponCost[i] = ItemCosts.HomingMissilePrime;
				}
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.HomingMissilePrime || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "           Homing Missile Prime" + countSuffix;
				rowRanks[i] = "[00ffff]A";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Homing Missile Prime";
					weaponDescription.text = "A strong missile with an advanced homing system\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]            " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]            " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Ballistic Missile Class 1 (id 4) starts a second missile chain with no prerequisite.
			if (i >= -1 && i < 21)
			{
				i++;
				missileId[i] = 4;
				itemTotal[i] = PlayerSetup.BallisticMissileClass1;
				string nameColour;
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.BallisticMissileClass1;
					weaponCost[i] = ItemCosts.BallisticMissileClass1;
				}
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.BallisticMissileClass1 || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "Ballistic Missile Class 1" + countSuffix;
				rowRanks[i] = "[ff0000]F";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Ballistic Missile Class 1";
					weaponDescription.text = "A slow shooting missile\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]" + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]" + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Ballistic Missile Class 2 (id 5) needs Class 1 owned; rank D.
			if (i >= -1 && i < 21 && PlayerSetup.BallisticMissileClass1 > 0)
			{
				i++;
				missileId[i] = 5;
				itemTotal[i] = PlayerSetup.BallisticMissileClass2;
				string nameColour;
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.BallisticMissileClass2;
					weaponCost[i] = ItemCosts.BallisticMissileClass2;
				}
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.BallisticMissileClass2 || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "   Ballistic Missile Class 2" + countSuffix;
				rowRanks[i] = "[ff8800]D";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Ballistic Missile Class 2";
					weaponDescription.text = "A slow shooting strong missile\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Ballistic Missile Class 3 (id 6) needs Class 2 owned; rank C.
			if (i >= -1 && i < 21 && PlayerSetup.BallisticMissileClass2 > 0)
			{
				i++;
				missileId[i] = 6;
				itemTotal[i] = PlayerSetup.BallisticMissileClass3;
				string nameColour;
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.BallisticMissileClass3;
					weaponCost[i] = ItemCosts.BallisticMissileClass3;
				}
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.BallisticMissileClass3 || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Ballistic Missile Class 3" + countSuffix;
				rowRanks[i] = "[fff000]C";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Ballistic Missile Class 3";
					weaponDescription.text = "A slow shooting devastating missile\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Shock Missile Class 1 (id 7) starts the third missile chain with no prerequisite.
			if (i >= -1 && i < 21)
			{
				i++;
				missileId[i] = 7;
				itemTotal[i] = PlayerSetup.ShockMissileClass1;
				string nameColour;
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.ShockMissileClass1;
					weaponCost[i] = ItemCosts.ShockMissileClass1;
				}
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.ShockMissileClass1 || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "Shock Missile Class 1" + countSuffix;
				rowRanks[i] = "[ff0000]F";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Shock Missile Class 1";
					weaponDescription.text = "A missile that causes area damage\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]" + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]" + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Shock Missile Class 2 (id 8) needs Class 1 owned; rank D.
			if (i >= -1 && i < 21 && PlayerSetup.ShockMissileClass1 > 0)
			{
				i++;
				missileId[i] = 8;
				itemTotal[i] = PlayerSetup.ShockMissileClass2;
				string nameColour;
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.ShockMissileClass2;
					weaponCost[i] = ItemCosts.ShockMissileClass2;
				}
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.ShockMissileClass2 || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "   Shock Missile Class 2" + countSuffix;
				rowRanks[i] = "[ff8800]D";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Shock Missile Class 2";
					weaponDescription.text = "A strong missile that causes area damage\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Shock Missile Class 3 (id 9) needs Class 2 owned; rank B.
			if (i >= -1 && i < 21 && PlayerSetup.ShockMissileClass2 > 0)
			{
				i++;
				missileId[i] = 9;
				itemTotal[i] = PlayerSetup.ShockMissileClass3;
				string nameColour;
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.ShockMissileClass3;
					weaponCost[i] = ItemCosts.ShockMissileClass3;
				}
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.ShockMissileClass3 || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Shock Missile Class 3" + countSuffix;
				rowRanks[i] = "[00ff00]B";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Shock Missile Class 3";
					weaponDescription.text = "A very strong missile that causes area damage\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Guided Shock Missile (id 12) branches from Shock Missile Class 1; rank D.
			if (i >= -1 && i < 21 && PlayerSetup.ShockMissileClass1 > 0)
			{
				i++;
				missileId[i] = 12;
				itemTotal[i] = PlayerSetup.GuidedShockMissile;
				string nameColour;
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.GuidedShockMissile;
					weaponCost[i] = ItemCosts.GuidedShockMissile;
				}
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.GuidedShockMissile || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "   Guided Shock Missile" + countSuffix;
				rowRanks[i] = "[ff8800]D";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Guided Shock Missile";
					weaponDescription.text = "A weak missile with a guidance system that causes area damage\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Guided Shock Missile Prime (id 13) needs Guided Shock Missile owned; rank C.
			if (i >= -1 && i < 21 && PlayerSetup.GuidedShockMissile > 0)
			{
				i++;
				missileId[i] = 13;
				itemTotal[i] = PlayerSetup.GuidedShockMissilePrime;
				string nameColour;
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.GuidedShockMissilePrime;
					weaponCost[i] = ItemCosts.GuidedShockMissilePrime;
				}
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.GuidedShockMissilePrime || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "      Guided Shock Missile Prime" + countSuffix;
				rowRanks[i] = "[fff000]C";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Guided Shock Missile Prime";
					weaponDescription.text = "A missile with a guidance system that causes area damage\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Homing Shock Missile (id 16) needs Guided Shock Missile Prime owned; rank B.
			if (i >= -1 && i < 21 && PlayerSetup.GuidedShockMissilePrime > 0)
			{
				i++;
				missileId[i] = 16;
				itemTotal[i] = PlayerSetup.HomingShockMissile;
				string nameColour;
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.HomingShockMissile;
					weaponCost[i] = ItemCosts.HomingShockMissile;
				}
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.HomingShockMissile || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "         Homing Shock Missile" + countSuffix;
				rowRanks[i] = "[00ff00]B";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Homing Shock Missile";
					weaponDescription.text = "A missile with an advanced homing system that causes area damage\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// Homing Shock Missile Prime (id 17) needs Homing Shock Missile owned. This is the
			// last missile entry, so missile ids run from 1 to 17.
			if (i >= -1 && i < 21 && PlayerSetup.HomingShockMissile > 0)
			{
				i++;
				missileId[i] = 17;
				itemTotal[i] = PlayerSetup.HomingShockMissilePrime;
				string nameColour;
				if (itemTotal[i] >= 2)
				{
					rowPrices[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					rowPrices[i] = "$" + ItemCosts.HomingShockMissilePrime;
					weaponCost[i] = ItemCosts.HomingShockMissilePrime;
				}
				if (PlayerSetup.missileFront == missileId[i] && ButtonActive != 3)
				{
					itemTotal[i]--;
				}
				if (PlayerSetup.missileBack == missileId[i] && ButtonActive != 5)
				{
					itemTotal[i]--;
				}
				if (GameStartup.PlayerOneMoney >= ItemCosts.HomingShockMissilePrime || itemTotal[i] > 0)
				{
					nameColour = "[ffffff]";
				}
				else
				{
					nameColour = "[555555]";
				}
				string countSuffix;
				if (itemTotal[i] > 0)
				{
					countSuffix = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					countSuffix = " ";
				}
				rowNames[i] = nameColour + "            Homing Shock Missile Prime" + countSuffix;
				rowRanks[i] = "[00ffff]A";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Homing Shock Missile Prime";
					weaponDescription.text = "A strong missile with an advanced homing system that causes area damage\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						rowNames[i] = nameColour + "[00ffff]            " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						rowNames[i] = nameColour + "[00ffff]            " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
		}
		// Copies rows 0 to 20 to the 21 labels. Row 21 is built but not shown and serves only the
		// down-arrow test below.
		for (int k = 1; k <= 21; k++)
		{
			weaponNameLabel[k - 1].text = rowNames[k - 1];
			weaponRankLabel[k - 1].text = rowRanks[k - 1];
			weaponCostLabel[k - 1].text = rowPrices[k - 1];
		}
		// The cursor is one row tall: its top edge sits 26 units above its bottom. At -9999 it
		// lies far outside the list.
		WeaponCursor.topAnchor.absolute = WeaponCursor.bottomAnchor.absolute + 26;
		// The arrows test the id array for the slot type. A weapon on row 21 means more follow,
		// and a weapon on row 0 means the "No weapon" row has scrolled off.
		if (ButtonActive == 3 || ButtonActive == 5)
		{
			if (missileId[21] != 0)
			{
				ArrowDown.SetActive(true);
			}
			else
			{
				ArrowDown.SetActive(false);
			}
			if (missileId[0] != 0)
			{
				ArrowUp.SetActive(true);
			}
			else
			{
				ArrowUp.SetActive(false);
			}
		}
		else
		{
			if (bulletId[21] != 0)
			{
				ArrowDown.SetActive(true);
			}
			else
			{
				ArrowDown.SetActive(false);
			}
			if (bulletId[0] != 0)
			{
				ArrowUp.SetActive(true);
			}
			else
			{
				ArrowUp.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Runs every frame. It rebuilds the list if needed, shows the chosen slot's highlight and
	/// handles input for the current MenuActive state. It then releases input latches and drives
	/// the list auto-repeat. The states are exclusive else-if branches, so a state set during this
	/// frame is handled from the next one.
	/// </summary>
	private void Update()
	{
		// Rebuilds whenever checkedList was cleared, with the usual scroll-to-cursor loop.
		if (!checkedList)
		{
			int selectionMove = 0;
			UpdateList(selectionMove);
			while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
			{
				UpdateList(selectionMove);
				selectionMove++;
			}
		}
		// Every frame, the chosen slot's highlight plays forward, the four others play in reverse,
		// and the slot title follows ButtonActive.
		if (ButtonActive == 1)
		{
			weaponSlotName.text = "Primary Blaster";
			highlightPrimary.PlayForward();
			highlightForwardBlaster.PlayReverse();
			highlightRearBlaster.PlayReverse();
			highlightForwardMissile.PlayReverse();
			highlightRearMissile.PlayReverse();
		}
		else if (ButtonActive == 2)
		{
			weaponSlotName.text = "Forward Blaster";
			highlightPrimary.PlayReverse();
			highlightForwardBlaster.PlayForward();
			highlightRearBlaster.PlayReverse();
			highlightForwardMissile.PlayReverse();
			highlightRearMissile.PlayReverse();
		}
		else if (ButtonActive == 3)
		{
			weaponSlotName.text = "Forward Missile";
			highlightPrimary.PlayReverse();
			highlightForwardBlaster.PlayReverse();
			highlightRearBlaster.PlayReverse();
			highlightForwardMissile.PlayForward();
			highlightRearMissile.PlayReverse();
		}
		else if (ButtonActive == 4)
		{
			weaponSlotName.text = "Rear Blaster";
			highlightPrimary.PlayReverse();
			highlightForwardBlaster.PlayReverse();
			highlightRearBlaster.PlayForward();
			highlightForwardMissile.PlayReverse();
			highlightRearMissile.PlayReverse();
		}
		else if (ButtonActive == 5)
		{
			weaponSlotName.text = "Rear Missile";
			highlightPrimary.PlayReverse();
			highlightForwardBlaster.PlayReverse();
			highlightRearBlaster.PlayReverse();
			highlightForwardMissile.PlayReverse();
			highlightRearMissile.PlayForward();
		}
		// State 1, choosing a slot: every slot button is shown on the dark window. The stick moves
		// ButtonActive, Select opens the slot's list, and Back leaves the shop.
		if (MenuActive == 1)
		{
			backLabel.text = "Return to Main Menu";
			buttonPrimaryTween.PlayForward();
			buttonForwardTween.PlayForward();
			buttonForwardMissileTween.PlayForward();
			buttonRearTween.PlayForward();
			buttonRearMissileTween.PlayForward();
			windowBackgrounSprite.spriteName = "ProjectileWindowDark";
			// Right: slots 1 and 2 go to 3, slot 4 goes to 5, and slots 3 and 5 stay.
			// horizontalHit is set even when nothing moves, so one push is one step.
			if (Input.GetAxis("Horizontal") > 0.5f && !horizontalHit)
			{
				horizontalHit = true;
				if (ButtonActive == 1 || ButtonActive == 2)
				{
					curosrSound.Play();
					if (ButtonActive == 1)
					{
						backToPrimary = true;
					}
					else
					{
						backToPrimary = false;
					}
					ButtonActive = 3;
				}
				else if (ButtonActive == 4)
				{
					curosrSound.Play();
					ButtonActive = 5;
				}
				// The list is rebuilt for the slot after any push, whether or not ButtonActive
				// changed.
				int selectionMove = 0;
				UpdateList(selectionMove);
				while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
				{
					UpdateList(selectionMove);
					selectionMove++;
				}
			}
			// Left: slot 3 returns to slot 1 or 2 according to backToPrimary, and slot 5 returns
			// to slot 4.
			if (Input.GetAxis("Horizontal") < -0.5f && !horizontalHit)
			{
				horizontalHit = true;
				if (ButtonActive == 3)
				{
					curosrSound.Play();
					if (backToPrimary)
					{
						ButtonActive = 1;
					}
					else
					{
						ButtonActive = 2;
					}
				}
				else if (ButtonActive == 5)
				{
					curosrSound.Play();
					ButtonActive = 4;
				}
				int selectionMove = 0;
				UpdateList(selectionMove);
				while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
				{
					UpdateList(selectionMove);
					selectionMove++;
				}
			}
			// Up (Vertical above 0.5): 4 goes to 1, 5 to 3, and 1 or 3 to 2; slot 2 stays.
			if (Input.GetAxis("Vertical") > 0.5f && !verticalHit)
			{
				verticalHit = true;
				if (ButtonActive == 4)
				{
					curosrSound.Play();
					ButtonActive = 1;
				}
				else if (ButtonActive == 5)
				{
					curosrSound.Play();
					ButtonActive = 3;
				}
				else if (ButtonActive == 1 || ButtonActive == 3)
				{
					curosrSound.Play();
					ButtonActive = 2;
				}
				int selectionMove = 0;
				UpdateList(selectionMove);
				while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
				{
					UpdateList(selectionMove);
					selectionMove++;
				}
			}
			// Down: 3 goes to 5, 2 to 1, and 1 or 5 to 4; slot 4 stays.
			if (Input.GetAxis("Vertical") < -0.5f && !verticalHit)
			{
				verticalHit = true;
				if (ButtonActive == 3)
				{
					curosrSound.Play();
					ButtonActive = 5;
				}
				else if (ButtonActive == 2)
				{
					curosrSound.Play();
					ButtonActive = 1;
				}
				else if (ButtonActive == 1 || ButtonActive == 5)
				{
					curosrSound.Play();
					ButtonActive = 4;
				}
				int selectionMove = 0;
				UpdateList(selectionMove);
				while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
				{
					UpdateList(selectionMove);
					selectionMove++;
				}
			}
			// Select: slots 2 to 5 need their PlayerSetup hardware value to be non-zero. Slot 1
			// has no such check and always opens.
			if (Input.GetButton("Select") && !selectHit)
			{
				selectHit = true;
				bool hasSlotPart = true;
				if (ButtonActive == 2)
				{
					if (PlayerSetup.BlasterForward == 0)
					{
						hasSlotPart = false;
					}
				}
				else if (ButtonActive == 3)
				{
					if (PlayerSetup.MissileForward == 0)
					{
						hasSlotPart = false;
					}
				}
				else if (ButtonActive == 4)
				{
					if (PlayerSetup.BlasterRear == 0)
					{
						hasSlotPart = false;
					}
				}
				else if (ButtonActive == 5 && PlayerSetup.MissileRear == 0)
				{
					hasSlotPart = false;
				}
				// Enters list browsing and takes a snapshot of all five equipped ids. Cancel and
				// the unchanged-choice test in state 2 compare against the values from this
				// moment.
				if (hasSlotPart)
				{
					MenuActive = 2;
					slectSound.Play();
					bulletMain = PlayerSetup.bulletMain;
					bulletFront = PlayerSetup.bulletFront;
					bulletBack = PlayerSetup.bulletBack;
					missileFront = PlayerSetup.missileFront;
					missileBack = PlayerSetup.missileBack;
				}
				else
				{
					// Missing hardware: show a Continue-only message. gotoToMenu 1 sends the popup
					// back to slot selection.
					errorSound.Play();
					popUpLabel.text = "You need to upgrade your Ship's Equipment before you can buy projectiles for this weapon slot.";
					continueButton.SetActive(true);
					noButton.SetActive(false);
					yesButton.SetActive(false);
					popUpWindow.PlayForward();
					MenuActive = 3;
					gotoToMenu = 1;
				}
			}
			// Back starts the exit coroutine, which sets MenuActive to 6 at once so this branch
			// stops taking input.
			if (Input.GetButton("Back") && !backHit)
			{
				backHit = true;
				StartCoroutine(LoadMainAfterFade());
			}
		}
		else if (MenuActive == 2)
		{
			// State 2, browsing a list: "Cancel" label, lit window, visible cursor. Up and Down
			// preview by writing the neighbouring row's id into the chosen PlayerSetup slot and
			// rebuilding, so the cursor always sits on the slot's current id.
			backLabel.text = "Cancel";
			windowBackgrounSprite.spriteName = "ProjectileWindow";
			WeaponCursor.color = new Color(1f, 1f, 1f, 1f);
			// Hides the other four slot buttons and reverses the chosen slot's highlight, which
			// the block above played forward earlier in this frame.
			if (ButtonActive == 1)
			{
				highlightPrimary.PlayReverse();
				buttonForwardTween.PlayReverse();
				buttonForwardMissileTween.PlayReverse();
				buttonRearTween.PlayReverse();
				buttonRearMissileTween.PlayReverse();
			}
			else if (ButtonActive == 2)
			{
				highlightForwardBlaster.PlayReverse();
				buttonPrimaryTween.PlayReverse();
				buttonForwardMissileTween.PlayReverse();
				buttonRearTween.PlayReverse();
				buttonRearMissileTween.PlayReverse();
			}
			else if (ButtonActive == 3)
			{
				highlightForwardMissile.PlayReverse();
				buttonPrimaryTween.PlayReverse();
				buttonForwardTween.PlayReverse();
				buttonRearTween.PlayReverse();
				buttonRearMissileTween.PlayReverse();
			}
			else if (ButtonActive == 4)
			{
				highlightRearBlaster.PlayReverse();
				buttonPrimaryTween.PlayReverse();
				buttonForwardTween.PlayReverse();
				buttonForwardMissileTween.PlayReverse();
				buttonRearMissileTween.PlayReverse();
			}
			else if (ButtonActive == 5)
			{
				highlightRearMissile.PlayReverse();
				buttonPrimaryTween.PlayReverse();
				buttonForwardTween.PlayReverse();
				buttonForwardMissileTween.PlayReverse();
				buttonRearTween.PlayReverse();
			}
			// Select acts on the cursor row. Below row 0 the checks run in order: the choice is
			// unchanged from the snapshot, a spare copy exists, the item is sold out, the player
			// can afford it, or the player is short of money.
			if (Input.GetButton("Select") && !selectHit)
			{
				selectHit = true;
				slectSound.Play();
				if (ButtonActive == 1)
				{
					buttonForwardTween.PlayReverse();
					buttonForwardMissileTween.PlayReverse();
					buttonRearTween.PlayReverse();
					buttonRearMissileTween.PlayReverse();
					// Row = -(absolute + 53) / 26 in integer maths. The scroll loop leaves a
					// scrolled cursor on row 16, so the cursor is on row 0 (absolute -53) only in
					// an unscrolled list, where row 0 is "No weapon".
					if (WeaponCursor.bottomAnchor.absolute < -53)
					{
						// The cursor id equals the snapshot, so the slot is back to what it held
						// on entry and the list simply closes. This test comes before the copy
						// count, so the entry choice is accepted even without a spare copy.
						if (bulletMain == bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1])
						{
							MenuActive = 1;
							WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
							int selectionMove = 0;
							UpdateList(selectionMove);
							while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove);
								selectionMove++;
							}
						}
						else if (itemTotal[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] > 0)
						{
							// A spare copy exists: keep the previewed id, which is already in
							// PlayerSetup, and return to slot selection.
							PlayerSetup.bulletMain = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1];
							MenuActive = 1;
							WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
							int selectionMove = 0;
							UpdateList(selectionMove);
							while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove);
								selectionMove++;
							}
						}
						else if (weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == -1)
						{
							// weaponCost -1 here means the owned count is at the cap while every
							// copy is used by other slots, so there is nothing to equip and
							// nothing to buy.
							slectSound.Play();
							popUpLabel.text = "You already own all of this item.";
							continueButton.SetActive(true);
							noButton.SetActive(false);
							yesButton.SetActive(false);
							popUpWindow.PlayForward();
							gotoToMenu = 2;
							MenuActive = 3;
						}
						else if (GameStartup.PlayerOneMoney >= weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1])
						{
							// Affordable: open the yes/no popup with Yes chosen. State 4 charges
							// weaponCost from this same cursor row.
							slectSound.Play();
							popUpLabel.text = "Would you like to purchase this item for $" + weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] + ".";
							continueButton.SetActive(false);
							noButton.SetActive(true);
							yesButton.SetActive(true);
							yesSelect = true;
							yesHighlight.PlayForward();
							noHighlight.PlayReverse();
							popUpWindow.PlayForward();
							MenuActive = 4;
						}
						else
						{
							// Not enough money: show a Continue-only message that returns to
							// browsing with the preview still in PlayerSetup.
							errorSound.Play();
							popUpLabel.text = "You do not have enough Space Coins to purchase this item.";
							continueButton.SetActive(true);
							noButton.SetActive(false);
							yesButton.SetActive(false);
							popUpWindow.PlayForward();
							gotoToMenu = 2;
							MenuActive = 3;
						}
					}
					else
					{
						// Row 0 is "No weapon": clear the slot to id 0 and return to slot
						// selection.
						PlayerSetup.bulletMain = 0;
						MenuActive = 1;
						WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
						int selectionMove = 0;
						UpdateList(selectionMove);
						while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove);
							selectionMove++;
						}
					}
				}
				else if (ButtonActive == 2)
				{
					// Forward blaster: the same checks, using the bulletFront snapshot and
					// PlayerSetup.bulletFront.
					buttonPrimaryTween.PlayReverse();
					buttonForwardMissileTween.PlayReverse();
					buttonRearTween.PlayReverse();
					buttonRearMissileTween.PlayReverse();
					if (WeaponCursor.bottomAnchor.absolute < -53)
					{
						if (bulletFront == bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1])
						{
							MenuActive = 1;
							WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
							int selectionMove = 0;
							UpdateList(selectionMove);
							while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove);
								selectionMove++;
							}
						}
						else if (itemTotal[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] > 0)
						{
							PlayerSetup.bulletFront = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1];
							MenuActive = 1;
							WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
							int selectionMove = 0;
							UpdateList(selectionMove);
							while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove);
								selectionMove++;
							}
						}
						else if (weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == -1)
						{
							slectSound.Play();
							popUpLabel.text = "You already own all of this item.";
							continueButton.SetActive(true);
							noButton.SetActive(false);
							yesButton.SetActive(false);
							popUpWindow.PlayForward();
							gotoToMenu = 2;
							MenuActive = 3;
						}
						else if (GameStartup.PlayerOneMoney >= weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1])
						{
							slectSound.Play();
							popUpLabel.text = "Would you like to purchase this item for $" + weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] + ".";
							continueButton.SetActive(false);
							noButton.SetActive(true);
							yesButton.SetActive(true);
							yesSelect = true;
							yesHighlight.PlayForward();
							noHighlight.PlayReverse();
							popUpWindow.PlayForward();
							MenuActive = 4;
						}
						else
						{
							errorSound.Play();
							popUpLabel.text = "You do not have enough Space Coins to purchase this item.";
							continueButton.SetActive(true);
							noButton.SetActive(false);
							yesButton.SetActive(false);
							popUpWindow.PlayForward();
							gotoToMenu = 2;
							MenuActive = 3;
						}
					}
					else
					{
						PlayerSetup.bulletFront = 0;
						MenuActive = 1;
						WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
						int selectionMove = 0;
						UpdateList(selectionMove);
						while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove);
							selectionMove++;
						}
					}
				}
				else if (ButtonActive == 3)
				{
					// Forward missile: the same checks over missileId, using the missileFront
					// snapshot.
					buttonPrimaryTween.PlayReverse();
					buttonForwardTween.PlayReverse();
					buttonRearTween.PlayReverse();
					buttonRearMissileTween.PlayReverse();
					if (WeaponCursor.bottomAnchor.absolute < -53)
					{
						if (missileFront == missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1])
						{
							MenuActive = 1;
							WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
							int selectionMove = 0;
							UpdateList(selectionMove);
							while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove);
								selectionMove++;
							}
						}
						else if (itemTotal[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] > 0)
						{
							PlayerSetup.missileFront = missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1];
							MenuActive = 1;
							WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
							int selectionMove = 0;
							UpdateList(selectionMove);
							while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove);
								selectionMove++;
							}
						}
						else if (weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == -1)
						{
							slectSound.Play();
							popUpLabel.text = "You already own all of this item.";
							continueButton.SetActive(true);
							noButton.SetActive(false);
							yesButton.SetActive(false);
							popUpWindow.PlayForward();
							gotoToMenu = 2;
							MenuActive = 3;
						}
						else if (GameStartup.PlayerOneMoney >= weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1])
						{
							slectSound.Play();
							popUpLabel.text = "Would you like to purchase this item for $" + weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] + ".";
							continueButton.SetActive(false);
							noButton.SetActive(true);
							yesButton.SetActive(true);
							yesSelect = true;
							yesHighlight.PlayForward();
							noHighlight.PlayReverse();
							popUpWindow.PlayForward();
							MenuActive = 4;
						}
						else
						{
							errorSound.Play();
							popUpLabel.text = "You do not have enough Space Coins to purchase this item.";
							continueButton.SetActive(true);
							noButton.SetActive(false);
							yesButton.SetActive(false);
							popUpWindow.PlayForward();
							gotoToMenu = 2;
							MenuActive = 3;
						}
					}
					else
					{
						PlayerSetup.missileFront = 0;
						MenuActive = 1;
						WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
						int selectionMove = 0;
						UpdateList(selectionMove);
						while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove);
							selectionMove++;
						}
					}
				}
				else if (ButtonActive == 4)
				{
					// Rear blaster: the same checks, using the bulletBack snapshot and
					// PlayerSetup.bulletBack.
					buttonPrimaryTween.PlayReverse();
					buttonForwardTween.PlayReverse();
					buttonForwardMissileTween.PlayReverse();
					buttonRearMissileTween.PlayReverse();
					if (WeaponCursor.bottomAnchor.absolute < -53)
					{
						if (bulletBack == bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1])
						{
							MenuActive = 1;
							WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
							int selectionMove = 0;
							UpdateList(selectionMove);
							while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove);
								selectionMove++;
							}
						}
						else if (itemTotal[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] > 0)
						{
							PlayerSetup.bulletBack = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1];
							MenuActive = 1;
							WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
							int selectionMove = 0;
							UpdateList(selectionMove);
							while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove);
								selectionMove++;
							}
						}
						else if (weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == -1)
						{
							slectSound.Play();
							popUpLabel.text = "You already own all of this item.";
							continueButton.SetActive(true);
							noButton.SetActive(false);
							yesButton.SetActive(false);
							popUpWindow.PlayForward();
							gotoToMenu = 2;
							MenuActive = 3;
						}
						else if (GameStartup.PlayerOneMoney >= weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1])
						{
							slectSound.Play();
							popUpLabel.text = "Would you like to purchase this item for $" + weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] + ".";
							continueButton.SetActive(false);
							noButton.SetActive(true);
							yesButton.SetActive(true);
							yesSelect = true;
							yesHighlight.PlayForward();
							noHighlight.PlayReverse();
							popUpWindow.PlayForward();
							MenuActive = 4;
						}
						else
						{
							errorSound.Play();
							popUpLabel.text = "You do not have enough Space Coins to purchase this item.";
							continueButton.SetActive(true);
							noButton.SetActive(false);
							yesButton.SetActive(false);
							popUpWindow.PlayForward();
							gotoToMenu = 2;
							MenuActive = 3;
						}
					}
					else
					{
						PlayerSetup.bulletBack = 0;
						MenuActive = 1;
						WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
						int selectionMove = 0;
						UpdateList(selectionMove);
						while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove);
							selectionMove++;
						}
					}
				}
				else if (ButtonActive == 5)
				{
					// Rear missile: the same checks over missileId, using the missileBack
					// snapshot.
					buttonPrimaryTween.PlayReverse();
					buttonForwardTween.PlayReverse();
					buttonForwardMissileTween.PlayReverse();
					buttonRearTween.PlayReverse();
					if (WeaponCursor.bottomAnchor.absolute < -53)
					{
						if (missileBack == missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1])
						{
							MenuActive = 1;
							WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
							int selectionMove = 0;
							UpdateList(selectionMove);
							while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove);
								selectionMove++;
							}
						}
						else if (itemTotal[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] > 0)
						{
							PlayerSetup.missileBack = missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1];
							MenuActive = 1;
							WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
							int selectionMove = 0;
							UpdateList(selectionMove);
							while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove);
								selectionMove++;
							}
						}
						else if (weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == -1)
						{
							errorSound.Play();
							popUpLabel.text = "You already own all of this item.";
							continueButton.SetActive(true);
							noButton.SetActive(false);
							yesButton.SetActive(false);
							popUpWindow.PlayForward();
							gotoToMenu = 2;
							MenuActive = 3;
						}
						else if (GameStartup.PlayerOneMoney >= weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1])
						{
							slectSound.Play();
							popUpLabel.text = "Would you like to purchase this item for $" + weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] + ".";
							continueButton.SetActive(false);
							noButton.SetActive(true);
							yesButton.SetActive(true);
							yesSelect = true;
							yesHighlight.PlayForward();
							noHighlight.PlayReverse();
							popUpWindow.PlayForward();
							MenuActive = 4;
						}
						else
						{
							errorSound.Play();
							popUpLabel.text = "You do not have enough Space Coins to purchase this item.";
							continueButton.SetActive(true);
							noButton.SetActive(false);
							yesButton.SetActive(false);
							popUpWindow.PlayForward();
							gotoToMenu = 2;
							MenuActive = 3;
						}
					}
					else
					{
						PlayerSetup.missileBack = 0;
						MenuActive = 1;
						WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
						int selectionMove = 0;
						UpdateList(selectionMove);
						while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove);
							selectionMove++;
						}
					}
				}
			}
			// Back closes the list. If the previewed weapon cannot be equipped (canEquip false),
			// all five slots return to the snapshot; otherwise the preview stays equipped.
			if (Input.GetButton("Back") && !backHit)
			{
				backHit = true;
				MenuActive = 1;
				WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
				if (!canEquip)
				{
					PlayerSetup.bulletMain = bulletMain;
					PlayerSetup.bulletFront = bulletFront;
					PlayerSetup.bulletBack = bulletBack;
					PlayerSetup.missileFront = missileFront;
					PlayerSetup.missileBack = missileBack;
				}
				// canEquip is cleared, and the rebuild sets it again from the restored or kept id.
				canEquip = false;
				int selectionMove = 0;
				UpdateList(selectionMove);
				while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
				{
					UpdateList(selectionMove);
					selectionMove++;
				}
			}
			// Down moves the preview to the next row if that row holds a weapon. Rows after the
			// last entry have id 0, so the cursor stops on the last entry. Example: cursor on row
			// 4 reads index 5.
			if (Input.GetAxis("Vertical") < -0.5f && !verticalHit)
			{
				verticalHit = true;
				if (ButtonActive == 1)
				{
					// With the cursor on row 16 of a scrolled list this reads row 17. After the
					// rebuild, the scroll loop needs one more offset and the list moves up while
					// the cursor stays on row 16.
					if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1] != 0)
					{
						curosrSound.Play();
						PlayerSetup.bulletMain = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1];
						int selectionMove = 0;
						UpdateList(selectionMove);
						while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove);
							selectionMove++;
						}
					}
				}
				else if (ButtonActive == 2)
				{
					if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1] != 0)
					{
						curosrSound.Play();
						PlayerSetup.bulletFront = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1];
						int selectionMove = 0;
						UpdateList(selectionMove);
						while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove);
							selectionMove++;
						}
					}
				}
				else if (ButtonActive == 3)
				{
					if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1] != 0)
					{
						curosrSound.Play();
						PlayerSetup.missileFront = missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1];
						int selectionMove = 0;
						UpdateList(selectionMove);
						while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove);
							selectionMove++;
						}
					}
				}
				else if (ButtonActive == 4)
				{
					if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1] != 0)
					{
						curosrSound.Play();
						PlayerSetup.bulletBack = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1];
						int selectionMove = 0;
						UpdateList(selectionMove);
						while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove);
							selectionMove++;
						}
					}
				}
				else if (ButtonActive == 5 && missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1] != 0)
				{
					curosrSound.Play();
					PlayerSetup.missileBack = missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1];
					int selectionMove = 0;
					UpdateList(selectionMove);
					while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
					{
						UpdateList(selectionMove);
						selectionMove++;
					}
				}
			}
			// Up runs only below row 0 and takes the previous row's id. From row 1 of an
			// unscrolled list that is the "No weapon" row with id 0: the slot is cleared, and the
			// rebuild puts the cursor back at -53.
			if (Input.GetAxis("Vertical") > 0.5f && !verticalHit && WeaponCursor.bottomAnchor.absolute < -53)
			{
				verticalHit = true;
				if (ButtonActive == 1)
				{
					curosrSound.Play();
					// In a scrolled list this reads row 15, and the rebuild settles one offset
					// lower, so the list moves down while the cursor stays on row 16.
					PlayerSetup.bulletMain = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 - 1];
					int selectionMove = 0;
					UpdateList(selectionMove);
					while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
					{
						UpdateList(selectionMove);
						selectionMove++;
					}
				}
				else if (ButtonActive == 2)
				{
					curosrSound.Play();
					PlayerSetup.bulletFront = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 - 1];
					int selectionMove = 0;
					UpdateList(selectionMove);
					while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
					{
						UpdateList(selectionMove);
						selectionMove++;
					}
				}
				else if (ButtonActive == 3)
				{
					curosrSound.Play();
					PlayerSetup.missileFront = missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 - 1];
					int selectionMove = 0;
					UpdateList(selectionMove);
					while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
					{
						UpdateList(selectionMove);
						selectionMove++;
					}
				}
				else if (ButtonActive == 4)
				{
					curosrSound.Play();
					PlayerSetup.bulletBack = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 - 1];
					int selectionMove = 0;
					UpdateList(selectionMove);
					while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
					{
						UpdateList(selectionMove);
						selectionMove++;
					}
				}
				else if (ButtonActive == 5)
				{
					curosrSound.Play();
					PlayerSetup.missileBack = missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 - 1];
					int selectionMove = 0;
					UpdateList(selectionMove);
					while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
					{
						UpdateList(selectionMove);
						selectionMove++;
					}
				}
			}
		}
		else if (MenuActive == 3)
		{
			// State 3, message popup: the backdrop is played forward every frame. Select or Back
			// closes it and returns to gotoToMenu.
			popUpBg.PlayForward();
			if (Input.GetButton("Select") && !selectHit)
			{
				selectHit = true;
				slectSound.Play();
				popUpWindow.PlayReverse();
				MenuActive = gotoToMenu;
				popUpBg.PlayReverse();
			}
			if (Input.GetButton("Back") && !backHit)
			{
				backHit = true;
				popUpWindow.PlayReverse();
				popUpBg.PlayReverse();
				MenuActive = gotoToMenu;
				popUpBg.PlayReverse();
			}
		}
		else if (MenuActive == 4)
		{
			// State 4, purchase question. Left chooses Yes and Right chooses No, each only when
			// the choice actually changes.
			popUpBg.PlayForward();
			if (Input.GetAxis("Horizontal") <= -0.5f && !horizontalHit && !yesSelect)
			{
				yesSelect = true;
				curosrSound.Play();
				horizontalHit = true;
				yesHighlight.PlayForward();
				noHighlight.PlayReverse();
			}
			if (Input.GetAxis("Horizontal") >= 0.5f && !horizontalHit && yesSelect)
			{
				yesSelect = false;
				curosrSound.Play();
				horizontalHit = true;
				yesHighlight.PlayReverse();
				noHighlight.PlayForward();
			}
			// Back cancels the purchase and returns to browsing with the preview unchanged.
			if (Input.GetButton("Back") && !backHit)
			{
				backHit = true;
				popUpWindow.PlayReverse();
				popUpBg.PlayReverse();
				MenuActive = 2;
			}
			if (Input.GetButton("Select") && !selectHit)
			{
				// No: close the popup and return to browsing.
				if (!yesSelect)
				{
					selectHit = true;
					slectSound.Play();
					popUpWindow.PlayReverse();
					popUpBg.PlayReverse();
					MenuActive = 2;
				}
				else
				{
					// Yes: state 4 never rebuilds the list and the cursor has not moved since the
					// popup opened, so this row is the one whose price was shown.
					GameStartup.PlayerOneMoney -= weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1];
					itemUp.Play();
					if (ButtonActive == 1 || ButtonActive == 2 || ButtonActive == 4)
					{
						// Each bullet id maps to its own PlayerSetup counter. The numbering
						// follows the ids set in UpdateList, not list order: 22 to 24 are Sun
						// Shot, 30 is Spark Burst and 36 to 39 are the flame throwers.
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 1)
						{
							PlayerSetup.SparkBlast++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 2)
						{
							PlayerSetup.FireBallGamma++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 3)
						{
							PlayerSetup.FireBallBeta++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 4)
						{
							PlayerSetup.FireBallAlpha++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 5)
						{
							PlayerSetup.FusionBlastGamma++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 6)
						{
							PlayerSetup.FusionBlastBeta++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 7)
						{
							PlayerSetup.FusionBlastAlpha++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 8)
						{
							PlayerSetup.NitroWaveGamma++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 9)
						{
							PlayerSetup.NitroWaveBeta++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 10)
						{
							PlayerSetup.NitroWaveAlpha++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 11)
						{
							PlayerSetup.SynthesisShotGamma++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 12)
						{
							PlayerSetup.SynthesisShotBeta++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 13)
						{
							PlayerSetup.SynthesisShotAlpha++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 14)
						{
							PlayerSetup.PlasmaBeamBeta++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 15)
						{
							PlayerSetup.PlasmaBeamAlpha++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 16)
						{
							PlayerSetup.AetherBlastGamma++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 17)
						{
							PlayerSetup.AetherBlastBeta++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 18)
						{
							PlayerSetup.AetherBlastAlpha++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 19)
						{
							PlayerSetup.NeutronBeamGamma++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 20)
						{
							PlayerSetup.NeutronBeamBeta++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 21)
						{
							PlayerSetup.NeutronBeamAlpha++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 22)
						{
							PlayerSetup.SunShotGamma++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 23)
						{
							PlayerSetup.SunShotBeta++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 24)
						{
							PlayerSetup.SunShotAlpha++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 25)
						{
							PlayerSetup.CompoundShotGamma++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 26)
						{
							PlayerSetup.CompoundShotBeta++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 27)
						{
							PlayerSetup.CompoundShotAlpha++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 28)
						{
							PlayerSetup.FlashWaveBeta++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 29)
						{
							PlayerSetup.FlashWaveAlpha++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 30)
						{
							PlayerSetup.SparkBurst++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 31)
						{
							PlayerSetup.BoltStormBeta++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 32)
						{
							PlayerSetup.BoltStormAlpha++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 33)
						{
							PlayerSetup.IonFoamGamma++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 34)
						{
							PlayerSetup.IonFoamBeta++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 35)
						{
							PlayerSetup.IonFoamAlpha++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 36)
						{
							PlayerSetup.FlameThrowerBeta++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 37)
						{
							PlayerSetup.FlameThrowerAlpha++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 38)
						{
							PlayerSetup.BlueFlameThrowerBeta++;
						}
						if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 39)
						{
							PlayerSetup.BlueFlameThrowerAlpha++;
						}
					}
					else
					{
						// Missile ids 1 to 17 map to their counters the same way; 10 to 17 are the
						// guided and homing lines.
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 1)
						{
							PlayerSetup.TacticalMissileClass1++;
						}
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 2)
						{
							PlayerSetup.TacticalMissileClass2++;
						}
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 3)
						{
							PlayerSetup.TacticalMissileClass3++;
						}
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 4)
						{
							PlayerSetup.BallisticMissileClass1++;
						}
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 5)
						{
							PlayerSetup.BallisticMissileClass2++;
						}
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 6)
						{
							PlayerSetup.BallisticMissileClass3++;
						}
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 7)
						{
							PlayerSetup.ShockMissileClass1++;
						}
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 8)
						{
							PlayerSetup.ShockMissileClass2++;
						}
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 9)
						{
							PlayerSetup.ShockMissileClass3++;
						}
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 10)
						{
							PlayerSetup.GuidedMissile++;
						}
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 11)
						{
							PlayerSetup.GuidedMissilePrime++;
						}
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 12)
						{
							PlayerSetup.GuidedShockMissile++;
						}
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 13)
						{
							PlayerSetup.GuidedShockMissilePrime++;
						}
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 14)
						{
							PlayerSetup.HomingMissile++;
						}
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 15)
						{
							PlayerSetup.HomingMissilePrime++;
						}
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 16)
						{
							PlayerSetup.HomingShockMissile++;
						}
						if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] == 17)
						{
							PlayerSetup.HomingShockMissilePrime++;
						}
					}
					// The rebuild sees the higher owned count. The previewed row can now gain a
					// spare copy, read ACTIVE and set canEquip, so a later Cancel keeps it.
					selectHit = true;
					slectSound.Play();
					popUpWindow.PlayReverse();
					int selectionMove = 0;
					UpdateList(selectionMove);
					while ((WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
					{
						UpdateList(selectionMove);
						selectionMove++;
					}
					// The money label changes only here after the shop opens.
					money.text = GameStartup.PlayerOneMoney.ToString();
					// The cursor alpha set here lasts one frame, because state 2 sets alpha 1
					// again on its next run.
					WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
					popUpBg.PlayReverse();
					MenuActive = 2;
				}
			}
		}
		// Latches are released after the state branches. A Select that changed state this frame
		// cannot fire again in the new state until the button is let go.
		if (!Input.GetButton("Select"))
		{
			selectHit = false;
		}
		if (!Input.GetButton("Back"))
		{
			backHit = false;
		}
		// The horizontal latch clears only inside the ±0.5 dead zone, which matches the thresholds
		// used above.
		if (Input.GetAxis("Horizontal") <= 0.5f && Input.GetAxis("Horizontal") >= -0.5f)
		{
			horizontalHit = false;
		}
		// Vertical released: reset the repeat timer and delay and clear the latch, so the next
		// push acts at once.
		if (Input.GetAxis("Vertical") <= 0.5f && Input.GetAxis("Vertical") >= -0.5f)
		{
			allowCursorMove = 0f;
			allowCursorMoveTimerPoint = 0.35f;
			verticalHit = false;
		}
		// Auto-repeat while browsing. Holding Up or Down clears verticalHit each time the timer
		// passes the delay. Example: a hold moves the cursor at once, again after 0.35 s, then 0.2
		// s later, then at the last short delay.
		if (MenuActive == 2)
		{
			allowCursorMove += Time.deltaTime;
			if (allowCursorMove > allowCursorMoveTimerPoint)
			{
				// The delay shrinks by 0.15 s only while it is above 0.05 s, so it stops shrinking
				// after a couple of repeats.
				if (allowCursorMoveTimerPoint > 0.05f)
				{
					allowCursorMoveTimerPoint -= 0.15f;
				}
				allowCursorMove = 0f;
				verticalHit = false;
			}
		}
	}
}
