using System.Collections;
using UnityEngine;

public class ProjectileShop : MonoBehaviour
{
	private float allowCursorMove;

	public ProjectileFiringPoint myProjectileFiringPoint;

	public UITweener fader;

	public AudioSource itemUp;

	public LoadBridge myLoadBridge;

	public UITweener popUpWindow;

	public UILabel popUpLabel;

	public UITweener popUpBg;

	public GameObject ArrowUp;

	public GameObject ArrowDown;

	public UILabel backLabel;

	public GameObject continueButton;

	public GameObject noButton;

	public GameObject yesButton;

	public UITweener buttonPrimaryTween;

	public UITweener buttonForwardTween;

	public UITweener buttonForwardMissileTween;

	public UITweener buttonRearTween;

	public UITweener buttonRearMissileTween;

	public UISprite buttonForwardSprite;

	public UISprite buttonForwardMissileSprite;

	public UISprite buttonRearSprite;

	public UISprite buttonRearMissileSprite;

	public UISprite windowBackgrounSprite;

	public UITweener yesHighlight;

	public UITweener noHighlight;

	private bool yesSelect;

	public UILabel weaponName;

	public UILabel weaponDescription;

	public UILabel money;

	public PlayerShipMenuScreen ship;

	public UITweener highlightPrimary;

	public UITweener highlightForwardBlaster;

	public UITweener highlightRearBlaster;

	public UITweener highlightForwardMissile;

	public UITweener highlightRearMissile;

	private bool selectHit;

	private bool backHit;

	private bool horizontalHit;

	private bool verticalHit;

	public AudioSource curosrSound;

	public AudioSource slectSound;

	public AudioSource errorSound;

	public UISprite WeaponCursor;

	private int bulletMain;

	private int bulletFront;

	private int bulletBack;

	private int missileFront;

	private int missileBack;

	private int gotoToMenu;

	private bool checkedList;

	private bool canEquip;

	public UILabel weaponSlotName;

	private float allowCursorMoveTimerPoint = 0.35f;

	private int MenuActive = 1;

	private int ButtonActive = 1;

	public UILabel[] weaponNameLabel = new UILabel[22];

	public UILabel[] weaponRankLabel = new UILabel[22];

	public UILabel[] weaponCostLabel = new UILabel[22];

	private int[] bulletId = new int[22];

	private int[] missileId = new int[22];

	private int[] itemTotal = new int[22];

	private int[] weaponCost = new int[22];

	private bool backToPrimary = true;

	private void Start()
	{
		PlayerSetup.HasSpentStartingMoney = true;
		startUp();
		popUpWindow.PlayReverse();
		popUpBg.PlayReverse();
	}

	public void startUp()
	{
		myProjectileFiringPoint.canShoot = true;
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
		highlightForwardBlaster.PlayReverse();
		highlightRearBlaster.PlayReverse();
		highlightForwardMissile.PlayReverse();
		highlightRearMissile.PlayReverse();
		WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
		int selectionMove = 0;
		UpdateList(selectionMove);
		// Re-render with the list scrolled one row further each pass until the cursor row index is
		// 16 or less, so the equipped item stays in view. Row index is -(bottom + 53) / 26; for
		// example, bottom -535 gives row 18.5, which is more than 16, so the list scrolls again.
		while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
		{
			UpdateList(selectionMove);
			selectionMove++;
		}
		money.text = GameStartup.PlayerOneMoney.ToString();
	}

	private IEnumerator LoadMainAfterFade()
	{
		myProjectileFiringPoint.canShoot = false;
		MenuActive = 6;
		fader.PlayReverse();
		yield return new WaitForSeconds(0.7f);
		checkedList = false;
		MenuActive = 1;
		ship.lockRotate = false;
		myLoadBridge.LoadMainMenu();
	}

	private void UpdateList(int selectionMove)
	{
		checkedList = true;
		canEquip = false;
		int i = 0;
		string[] array = new string[22];
		string[] array2 = new string[22];
		string[] array3 = new string[22];
		for (int j = 0; j < bulletId.Length; j++)
		{
			bulletId[j] = 0;
			missileId[j] = 0;
		}
		// The cursor is parked at -9999 first. If no row matches the equipped item, it stays
		// off-screen, and the scroll loops stop because the row they compute is negative.
		WeaponCursor.bottomAnchor.absolute = -9999;
		// i starts at minus the scroll offset. Each entry that is off the top still advances i
		// through its else branch, so visible rows land at indices 0 to 21.
		i -= selectionMove;
		// Row 0 is "No weapon" only when it is visible. It is highlighted and the cursor is put
		// there when the active slot holds id 0.
		if (i >= 0 && i < 21)
		{
			bulletId[i] = 0;
			missileId[i] = 0;
			array[i] = "No weapon";
			array2[i] = " ";
			array3[i] = " ";
			if (ButtonActive == 1 && PlayerSetup.bulletMain == 0 || ButtonActive == 2 && PlayerSetup.bulletFront == 0 || ButtonActive == 3 && PlayerSetup.missileFront == 0 || ButtonActive == 4 && PlayerSetup.bulletBack == 0 || ButtonActive == 5 && PlayerSetup.missileBack == 0)
			{
				WeaponCursor.bottomAnchor.absolute = -53;
				array[i] = "[00ffff]No weapon";
				weaponName.text = " ";
				weaponDescription.text = " ";
			}
		}
		// Slots 1, 2 and 4 list blaster projectiles, and slots 3 and 5 list missiles. bulletId and
		// missileId hold the item id shown in each visible row, and 0 means the row is empty.
		if (ButtonActive == 1 || ButtonActive == 2 || ButtonActive == 4)
		{
			// An entry is drawn when i + 1 falls in 0 to 21. Entries further down are skipped, so
			// the last row that can be filled is 21. That row is read only to decide whether the
			// down arrow shows.
			if (i >= -1 && i < 21)
			{
				i++;
				bulletId[i] = 1;
				// itemTotal starts as the owned count and is then reduced for copies equipped in
				// the other blaster slots. The result is how many copies the current slot may
				// still equip.
				itemTotal[i] = PlayerSetup.SparkBlast;
				string text;
				// Blasters sell out at 3 owned copies, one for each blaster slot. A cost of -1
				// marks the item as sold out for the purchase flow.
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.SparkBlast;
					weaponCost[i] = ItemCosts.SparkBlast;
				}
				// A copy equipped in the slot being edited is not subtracted. For example, owning
				// 2 copies with one in the primary slot and one in the rear slot gives 1 while
				// editing primary, and 0 while editing forward.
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
				// The name is drawn white when the player can either afford the item or still has
				// a free copy. Otherwise it is greyed out.
				if (GameStartup.PlayerOneMoney >= ItemCosts.SparkBlast || itemTotal[i] > 0)
				{
					text = "[ffffff]";
				}
				else
				{
					text = "[555555]";
				}
				string text2;
				if (itemTotal[i] > 0)
				{
					text2 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text2 = " ";
				}
				array2[i] = "[ff0000]F";
				array[i] = text + "Spark Blast" + text2;
				// This is the row of the item equipped in the active slot. The cursor goes to it
				// (row i sits at -53 - 26*i), and the description panel shows it.
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Spark Blast";
					weaponDescription.text = "A very weak slow shooting energy blast\n[ff0000]Rank: F";
					// ACTIVE and canEquip are set only when a free copy exists. If the player
					// scrolls onto an item with none, canEquip stays false, and Back then restores
					// the saved loadout.
					if (itemTotal[i] > 0)
					{
						array[i] = text + "[00ffff]" + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text + "[00ffff]" + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21)
			{
				i++;
				bulletId[i] = 2;
				itemTotal[i] = PlayerSetup.FireBallGamma;
				string text3;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.FireBallGamma;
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
					text3 = "[ffffff]";
				}
				else
				{
					text3 = "[555555]";
				}
				string text4;
				if (itemTotal[i] > 0)
				{
					text4 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text4 = " ";
				}
				array2[i] = "[ff0000]F";
				array[i] = text3 + "Fire Ball Gamma" + text4;
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Fire Ball Gamma";
					weaponDescription.text = "A slow shooting fire ball\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						array[i] = text3 + "[00ffff]" + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text3 + "[00ffff]" + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			// An advanced item is listed only once its prerequisite is owned. Its condition then
			// hides it entirely, and it does not use up an index step.
			if (i >= -1 && i < 21 && PlayerSetup.FireBallGamma > 0)
			{
				i++;
				bulletId[i] = 3;
				itemTotal[i] = PlayerSetup.FireBallBeta;
				string text5;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.FireBallBeta;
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
					text5 = "[ffffff]";
				}
				else
				{
					text5 = "[555555]";
				}
				string text6;
				if (itemTotal[i] > 0)
				{
					text6 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text6 = " ";
				}
				array[i] = text5 + "   Fire Ball Beta" + text6;
				array2[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Fire Ball Beta";
					weaponDescription.text = "A slow shooting large fire ball\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						array[i] = text5 + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text5 + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.FireBallBeta > 0)
			{
				i++;
				bulletId[i] = 4;
				itemTotal[i] = PlayerSetup.FireBallAlpha;
				string text7;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.FireBallAlpha;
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
					text7 = "[ffffff]";
				}
				else
				{
					text7 = "[555555]";
				}
				string text8;
				if (itemTotal[i] > 0)
				{
					text8 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text8 = " ";
				}
				array[i] = text7 + "      Fire Ball Alpha" + text8;
				array2[i] = "[fff000]C";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Fire Ball Alpha";
					weaponDescription.text = "A slow shooting giant fire ball\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						array[i] = text7 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text7 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.FireBallBeta > 0)
			{
				i++;
				bulletId[i] = 22;
				itemTotal[i] = PlayerSetup.SunShotGamma;
				string text9;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.SunShotGamma;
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
					text9 = "[ffffff]";
				}
				else
				{
					text9 = "[555555]";
				}
				string text10;
				if (itemTotal[i] > 0)
				{
					text10 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text10 = " ";
				}
				array[i] = text9 + "      Sun Shot Gamma" + text10;
				array2[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Sun Shot Gamma";
					weaponDescription.text = "A wavy gas ball that travels through structure\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						array[i] = text9 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text9 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.SunShotGamma > 0)
			{
				i++;
				bulletId[i] = 23;
				itemTotal[i] = PlayerSetup.SunShotBeta;
				string text11;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.SunShotBeta;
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
					text11 = "[ffffff]";
				}
				else
				{
					text11 = "[555555]";
				}
				string text12;
				if (itemTotal[i] > 0)
				{
					text12 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text12 = " ";
				}
				array[i] = text11 + "         Sun Shot Beta" + text12;
				array2[i] = "[00ff00]B";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Sun Shot Beta";
					weaponDescription.text = "A large wavy gas ball that travels through structure\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						array[i] = text11 + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text11 + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.SunShotBeta > 0)
			{
				i++;
				bulletId[i] = 24;
				itemTotal[i] = PlayerSetup.SunShotAlpha;
				string text13;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.SunShotAlpha;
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
					text13 = "[ffffff]";
				}
				else
				{
					text13 = "[555555]";
				}
				string text14;
				if (itemTotal[i] > 0)
				{
					text14 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text14 = " ";
				}
				array[i] = text13 + "            Sun Shot Alpha" + text14;
				array2[i] = "[00ffff]A";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Sun Shot Alpha";
					weaponDescription.text = "A giant wavy gas ball that travels through structure\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						array[i] = text13 + "[00ffff]            " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text13 + "[00ffff]            " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.SunShotBeta > 0)
			{
				i++;
				bulletId[i] = 30;
				itemTotal[i] = PlayerSetup.SparkBurst;
				string text15;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.SparkBurst;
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
					text15 = "[ffffff]";
				}
				else
				{
					text15 = "[555555]";
				}
				string text16;
				if (itemTotal[i] > 0)
				{
					text16 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text16 = " ";
				}
				array[i] = text15 + "            Spark Burst" + text16;
				array2[i] = "[00ffff]A";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Spark Burst";
					weaponDescription.text = "A super strong energy blast that diminishes over time and travels through structure\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						array[i] = text15 + "[00ffff]            " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text15 + "[00ffff]            " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.FireBallGamma > 0)
			{
				i++;
				bulletId[i] = 36;
				itemTotal[i] = PlayerSetup.FlameThrowerBeta;
				string text17;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.FlameThrowerBeta;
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
					text17 = "[ffffff]";
				}
				else
				{
					text17 = "[555555]";
				}
				string text18;
				if (itemTotal[i] > 0)
				{
					text18 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text18 = " ";
				}
				array[i] = text17 + "   Flame Thrower Beta" + text18;
				array2[i] = "[ff0000]F";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Flame Thrower Beta";
					weaponDescription.text = "A limited range flow of flames\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						array[i] = text17 + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text17 + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.FlameThrowerBeta > 0)
			{
				i++;
				bulletId[i] = 37;
				itemTotal[i] = PlayerSetup.FlameThrowerAlpha;
				string text19;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.FlameThrowerAlpha;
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
					text19 = "[ffffff]";
				}
				else
				{
					text19 = "[555555]";
				}
				string text20;
				if (itemTotal[i] > 0)
				{
					text20 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text20 = " ";
				}
				array[i] = text19 + "      Flame Thrower Alpha" + text20;
				array2[i] = "[fff000]C";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Flame Thrower Alpha";
					weaponDescription.text = "A limited range torrent of flames\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						array[i] = text19 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text19 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.FlameThrowerBeta > 0)
			{
				i++;
				bulletId[i] = 38;
				itemTotal[i] = PlayerSetup.BlueFlameThrowerBeta;
				string text21;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.BlueFlameThrowerBeta;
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
					text21 = "[ffffff]";
				}
				else
				{
					text21 = "[555555]";
				}
				string text22;
				if (itemTotal[i] > 0)
				{
					text22 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text22 = " ";
				}
				array[i] = text21 + "      Blue Flame Thrower Beta" + text22;
				array2[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Blue Flame Thrower Beta";
					weaponDescription.text = "A limited range flow of flames that travel through structure\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						array[i] = text21 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text21 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.BlueFlameThrowerBeta > 0)
			{
				i++;
				bulletId[i] = 39;
				itemTotal[i] = PlayerSetup.BlueFlameThrowerAlpha;
				string text23;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.BlueFlameThrowerAlpha;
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
					text23 = "[ffffff]";
				}
				else
				{
					text23 = "[555555]";
				}
				string text24;
				if (itemTotal[i] > 0)
				{
					text24 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text24 = " ";
				}
				array[i] = text23 + "         Blue Flame Thrower Alpha" + text24;
				array2[i] = "[00ff00]B";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Blue Flame Thrower Alpha";
					weaponDescription.text = "A limited range torrent of flames that travel through structure\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						array[i] = text23 + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text23 + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21)
			{
				i++;
				bulletId[i] = 5;
				itemTotal[i] = PlayerSetup.FusionBlastGamma;
				string text25;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.FusionBlastGamma;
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
					text25 = "[ffffff]";
				}
				else
				{
					text25 = "[555555]";
				}
				string text26;
				if (itemTotal[i] > 0)
				{
					text26 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text26 = " ";
				}
				array[i] = text25 + "Fusion Blast Gamma" + text26;
				array2[i] = "[ff0000]F";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Fusion Blast Gamma";
					weaponDescription.text = "A rapid shooting energy ball\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						array[i] = text25 + "[00ffff]" + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text25 + "[00ffff]" + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.FusionBlastGamma > 0)
			{
				i++;
				bulletId[i] = 6;
				itemTotal[i] = PlayerSetup.FusionBlastBeta;
				string text27;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.FusionBlastBeta;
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
					text27 = "[ffffff]";
				}
				else
				{
					text27 = "[555555]";
				}
				string text28;
				if (itemTotal[i] > 0)
				{
					text28 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text28 = " ";
				}
				array[i] = text27 + "   Fusion Blast Beta" + text28;
				array2[i] = "[ff0000]F";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Fusion Blast Beta";
					weaponDescription.text = "A large rapid shooting energy ball\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						array[i] = text27 + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text27 + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.FusionBlastBeta > 0)
			{
				i++;
				bulletId[i] = 7;
				itemTotal[i] = PlayerSetup.FusionBlastAlpha;
				string text29;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.FusionBlastAlpha;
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
					text29 = "[ffffff]";
				}
				else
				{
					text29 = "[555555]";
				}
				string text30;
				if (itemTotal[i] > 0)
				{
					text30 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text30 = " ";
				}
				array[i] = text29 + "      Fusion Blast Alpha" + text30;
				array2[i] = "[fff000]C";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Fusion Blast Alpha";
					weaponDescription.text = "A giant rapid shooting energy ball\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						array[i] = text29 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text29 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.FusionBlastGamma > 0)
			{
				i++;
				bulletId[i] = 11;
				itemTotal[i] = PlayerSetup.SynthesisShotGamma;
				string text31;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.SynthesisShotGamma;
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
					text31 = "[ffffff]";
				}
				else
				{
					text31 = "[555555]";
				}
				string text32;
				if (itemTotal[i] > 0)
				{
					text32 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text32 = " ";
				}
				array[i] = text31 + "   Synthesis Shot Gamma" + text32;
				array2[i] = "[ff0000]F";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Synthesis Shot Gamma";
					weaponDescription.text = "A hyper fast wave of energy\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						array[i] = text31 + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text31 + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.SynthesisShotGamma > 0)
			{
				i++;
				bulletId[i] = 12;
				itemTotal[i] = PlayerSetup.SynthesisShotBeta;
				string text33;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.SynthesisShotBeta;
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
					text33 = "[ffffff]";
				}
				else
				{
					text33 = "[555555]";
				}
				string text34;
				if (itemTotal[i] > 0)
				{
					text34 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text34 = " ";
				}
				array[i] = text33 + "      Synthesis Shot Beta" + text34;
				array2[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Synthesis Shot Beta";
					weaponDescription.text = "A large hyper fast wave of energy\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						array[i] = text33 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text33 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.SynthesisShotBeta > 0)
			{
				i++;
				bulletId[i] = 13;
				itemTotal[i] = PlayerSetup.SynthesisShotAlpha;
				string text35;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.SynthesisShotAlpha;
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
					text35 = "[ffffff]";
				}
				else
				{
					text35 = "[555555]";
				}
				string text36;
				if (itemTotal[i] > 0)
				{
					text36 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text36 = " ";
				}
				array[i] = text35 + "         Synthesis Shot Alpha" + text36;
				array2[i] = "[00ff00]B";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Synthesis Shot Alpha";
					weaponDescription.text = "A giant hyper fast wave of energy\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						array[i] = text35 + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text35 + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.SynthesisShotGamma > 0)
			{
				i++;
				bulletId[i] = 31;
				itemTotal[i] = PlayerSetup.BoltStormBeta;
				string text37;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.BoltStormBeta;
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
					text37 = "[ffffff]";
				}
				else
				{
					text37 = "[555555]";
				}
				string text38;
				if (itemTotal[i] > 0)
				{
					text38 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text38 = " ";
				}
				array[i] = text37 + "      Bolt Storm Beta" + text38;
				array2[i] = "[fff000]C";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Bolt Storm Beta";
					weaponDescription.text = "A ball of lightning that passes through everything zapping all nearby enemies\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						array[i] = text37 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text37 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.BoltStormBeta > 0)
			{
				i++;
				bulletId[i] = 32;
				itemTotal[i] = PlayerSetup.BoltStormAlpha;
				string text39;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.BoltStormAlpha;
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
					text39 = "[ffffff]";
				}
				else
				{
					text39 = "[555555]";
				}
				string text40;
				if (itemTotal[i] > 0)
				{
					text40 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text40 = " ";
				}
				array[i] = text39 + "         Bolt Storm Alpha" + text40;
				array2[i] = "[00ff00]B";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Bolt Storm Alpha";
					weaponDescription.text = "A large ball of lightning that passes through everything zapping all nearby enemies\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						array[i] = text39 + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text39 + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.SynthesisShotGamma > 0)
			{
				i++;
				bulletId[i] = 25;
				itemTotal[i] = PlayerSetup.CompoundShotGamma;
				string text41;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.CompoundShotGamma;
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
					text41 = "[ffffff]";
				}
				else
				{
					text41 = "[555555]";
				}
				string text42;
				if (itemTotal[i] > 0)
				{
					text42 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text42 = " ";
				}
				array[i] = text41 + "      Compound Shot Gamma" + text42;
				array2[i] = "[fff000]C";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Compound Shot Gamma";
					weaponDescription.text = "Two energy waves shot at once that pass through structure\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						array[i] = text41 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text41 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.CompoundShotGamma > 0)
			{
				i++;
				bulletId[i] = 26;
				itemTotal[i] = PlayerSetup.CompoundShotBeta;
				string text43;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.CompoundShotBeta;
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
					text43 = "[ffffff]";
				}
				else
				{
					text43 = "[555555]";
				}
				string text44;
				if (itemTotal[i] > 0)
				{
					text44 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text44 = " ";
				}
				array[i] = text43 + "         Compound Shot Beta" + text44;
				array2[i] = "[00ff00]B";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Compound Shot Beta";
					weaponDescription.text = "Two large energy waves shot at once that pass through structure\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						array[i] = text43 + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text43 + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.CompoundShotBeta > 0)
			{
				i++;
				bulletId[i] = 27;
				itemTotal[i] = PlayerSetup.CompoundShotAlpha;
				string text45;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.CompoundShotAlpha;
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
					text45 = "[ffffff]";
				}
				else
				{
					text45 = "[555555]";
				}
				string text46;
				if (itemTotal[i] > 0)
				{
					text46 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text46 = " ";
				}
				array[i] = text45 + "            Compound Shot Alpha" + text46;
				array2[i] = "[00ffff]A";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Compound Shot Alpha";
					weaponDescription.text = "Two giant energy waves shot at once that  pass through structure\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						array[i] = text45 + "[00ffff]            " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text45 + "[00ffff]            " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.FusionBlastGamma > 0)
			{
				i++;
				bulletId[i] = 19;
				itemTotal[i] = PlayerSetup.NeutronBeamGamma;
				string text47;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.NeutronBeamGamma;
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
					text47 = "[ffffff]";
				}
				else
				{
					text47 = "[555555]";
				}
				string text48;
				if (itemTotal[i] > 0)
				{
					text48 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text48 = " ";
				}
				array[i] = text47 + "   Neutron Beam Gamma" + text48;
				array2[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Neutron Beam Gamma";
					weaponDescription.text = "A fast moving energy blast that passes through structure\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						array[i] = text47 + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text47 + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.NeutronBeamGamma > 0)
			{
				i++;
				bulletId[i] = 20;
				itemTotal[i] = PlayerSetup.NeutronBeamBeta;
				string text49;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.NeutronBeamBeta;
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
					text49 = "[ffffff]";
				}
				else
				{
					text49 = "[555555]";
				}
				string text50;
				if (itemTotal[i] > 0)
				{
					text50 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text50 = " ";
				}
				array[i] = text49 + "      Neutron Beam Beta" + text50;
				array2[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Neutron Beam Beta";
					weaponDescription.text = "A large fast moving energy blast that passes through structure\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						array[i] = text49 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text49 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.NeutronBeamBeta > 0)
			{
				i++;
				bulletId[i] = 21;
				itemTotal[i] = PlayerSetup.NeutronBeamAlpha;
				string text51;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.NeutronBeamAlpha;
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
					text51 = "[ffffff]";
				}
				else
				{
					text51 = "[555555]";
				}
				string text52;
				if (itemTotal[i] > 0)
				{
					text52 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text52 = " ";
				}
				array[i] = text51 + "         Neutron Beam Alpha" + text52;
				array2[i] = "[00ff00]B";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Neutron Beam Alpha";
					weaponDescription.text = "A giant fast moving energy blast that passes through structure\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						array[i] = text51 + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text51 + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.NeutronBeamGamma > 0)
			{
				i++;
				bulletId[i] = 33;
				itemTotal[i] = PlayerSetup.IonFoamGamma;
				string text53;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.IonFoamGamma;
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
					text53 = "[ffffff]";
				}
				else
				{
					text53 = "[555555]";
				}
				string text54;
				if (itemTotal[i] > 0)
				{
					text54 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text54 = " ";
				}
				array[i] = text53 + "      Ion Foam Gamma" + text54;
				array2[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Ion Foam Gamma";
					weaponDescription.text = "A green goo ball that leaves behind a corrosive residue\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						array[i] = text53 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text53 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.IonFoamGamma > 0)
			{
				i++;
				bulletId[i] = 34;
				itemTotal[i] = PlayerSetup.IonFoamBeta;
				string text55;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.IonFoamBeta;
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
					text55 = "[ffffff]";
				}
				else
				{
					text55 = "[555555]";
				}
				string text56;
				if (itemTotal[i] > 0)
				{
					text56 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text56 = " ";
				}
				array[i] = text55 + "         Ion Foam Beta" + text56;
				array2[i] = "[00ff00]B";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Ion Foam Beta";
					weaponDescription.text = "A large green goo ball that leaves behind a corrosive residue\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						array[i] = text55 + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text55 + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.IonFoamBeta > 0)
			{
				i++;
				bulletId[i] = 35;
				itemTotal[i] = PlayerSetup.IonFoamAlpha;
				string text57;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.IonFoamAlpha;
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
					text57 = "[ffffff]";
				}
				else
				{
					text57 = "[555555]";
				}
				string text58;
				if (itemTotal[i] > 0)
				{
					text58 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text58 = " ";
				}
				array[i] = text57 + "            Ion Foam Alpha" + text58;
				array2[i] = "[00ffff]A";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Ion Foam Alpha";
					weaponDescription.text = "A giant green goo ball that leaves behind a corrosive residue\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						array[i] = text57 + "[00ffff]            " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text57 + "[00ffff]            " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21)
			{
				i++;
				bulletId[i] = 8;
				itemTotal[i] = PlayerSetup.NitroWaveGamma;
				string text59;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.NitroWaveGamma;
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
					text59 = "[ffffff]";
				}
				else
				{
					text59 = "[555555]";
				}
				string text60;
				if (itemTotal[i] > 0)
				{
					text60 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text60 = " ";
				}
				array[i] = text59 + "Nitro Wave Gamma" + text60;
				array2[i] = "[ff0000]F";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Nitro Wave Gamma";
					weaponDescription.text = "A strong yet slow shooting gas ball\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						array[i] = text59 + "[00ffff]" + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text59 + "[00ffff]" + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.NitroWaveGamma > 0)
			{
				i++;
				bulletId[i] = 9;
				itemTotal[i] = PlayerSetup.NitroWaveBeta;
				string text61;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.NitroWaveBeta;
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
					text61 = "[ffffff]";
				}
				else
				{
					text61 = "[555555]";
				}
				string text62;
				if (itemTotal[i] > 0)
				{
					text62 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text62 = " ";
				}
				array[i] = text61 + "   Nitro Wave Beta" + text62;
				array2[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Nitro Wave Beta";
					weaponDescription.text = "A very powerful, slow shooting gas ball\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						array[i] = text61 + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text61 + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.NitroWaveBeta > 0)
			{
				i++;
				bulletId[i] = 10;
				itemTotal[i] = PlayerSetup.NitroWaveAlpha;
				string text63;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.NitroWaveAlpha;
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
					text63 = "[ffffff]";
				}
				else
				{
					text63 = "[555555]";
				}
				string text64;
				if (itemTotal[i] > 0)
				{
					text64 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text64 = " ";
				}
				array[i] = text63 + "      Nitro Wave Alpha" + text64;
				array2[i] = "[fff000]C";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Nitro Wave Alpha";
					weaponDescription.text = "A devastating, slow shooting gas ball\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						array[i] = text63 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text63 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.NitroWaveBeta > 0)
			{
				i++;
				bulletId[i] = 14;
				itemTotal[i] = PlayerSetup.PlasmaBeamBeta;
				string text65;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.PlasmaBeamBeta;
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
					text65 = "[ffffff]";
				}
				else
				{
					text65 = "[555555]";
				}
				string text66;
				if (itemTotal[i] > 0)
				{
					text66 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text66 = " ";
				}
				array[i] = text65 + "      Plasma Beam Beta" + text66;
				array2[i] = "[fff000]C";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Plasma Beam Beta";
					weaponDescription.text = "A very powerful energy blast\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						array[i] = text65 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text65 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.PlasmaBeamBeta > 0)
			{
				i++;
				bulletId[i] = 15;
				itemTotal[i] = PlayerSetup.PlasmaBeamAlpha;
				string text67;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.PlasmaBeamAlpha;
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
					text67 = "[ffffff]";
				}
				else
				{
					text67 = "[555555]";
				}
				string text68;
				if (itemTotal[i] > 0)
				{
					text68 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text68 = " ";
				}
				array[i] = text67 + "         Plasma Beam Alpha" + text68;
				array2[i] = "[00ffff]A";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Plasma Beam Alpha";
					weaponDescription.text = "A devastating energy blast\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						array[i] = text67 + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text67 + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.NitroWaveGamma > 0)
			{
				i++;
				bulletId[i] = 16;
				itemTotal[i] = PlayerSetup.AetherBlastGamma;
				string text69;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.AetherBlastGamma;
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
					text69 = "[ffffff]";
				}
				else
				{
					text69 = "[555555]";
				}
				string text70;
				if (itemTotal[i] > 0)
				{
					text70 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text70 = " ";
				}
				array[i] = text69 + "   Aether Blast Gamma" + text70;
				array2[i] = "[ff8800]D";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Aether Blast Gamma";
					weaponDescription.text = "An odd moving energy ring that passes through structure\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						array[i] = text69 + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text69 + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.AetherBlastGamma > 0)
			{
				i++;
				bulletId[i] = 17;
				itemTotal[i] = PlayerSetup.AetherBlastBeta;
				string text71;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.AetherBlastBeta;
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
					text71 = "[ffffff]";
				}
				else
				{
					text71 = "[555555]";
				}
				string text72;
				if (itemTotal[i] > 0)
				{
					text72 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text72 = " ";
				}
				array[i] = text71 + "      Aether Blast Beta" + text72;
				array2[i] = "[fff000]C";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Aether Blast Beta";
					weaponDescription.text = "A large sized, odd moving, energy ring that passes through structure\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						array[i] = text71 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text71 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.AetherBlastBeta > 0)
			{
				i++;
				bulletId[i] = 18;
				itemTotal[i] = PlayerSetup.AetherBlastAlpha;
				string text73;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.AetherBlastAlpha;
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
					text73 = "[ffffff]";
				}
				else
				{
					text73 = "[555555]";
				}
				string text74;
				if (itemTotal[i] > 0)
				{
					text74 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text74 = " ";
				}
				array[i] = text73 + "         Aether Blast Alpha" + text74;
				array2[i] = "[00ffff]A";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Aether Blast Alpha";
					weaponDescription.text = "A giant sized, odd moving, energy ring that passes through structure\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						array[i] = text73 + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text73 + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.AetherBlastBeta > 0)
			{
				i++;
				bulletId[i] = 28;
				itemTotal[i] = PlayerSetup.FlashWaveBeta;
				string text75;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.FlashWaveBeta;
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
					text75 = "[ffffff]";
				}
				else
				{
					text75 = "[555555]";
				}
				string text76;
				if (itemTotal[i] > 0)
				{
					text76 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text76 = " ";
				}
				array[i] = text75 + "         Flash Wave Beta" + text76;
				array2[i] = "[00ff00]B";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Flash Wave Beta";
					weaponDescription.text = "A large, fast moving, rapid fire energy blast that passes through structure\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						array[i] = text75 + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text75 + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.FlashWaveBeta > 0)
			{
				i++;
				bulletId[i] = 29;
				itemTotal[i] = PlayerSetup.FlashWaveAlpha;
				string text77;
				if (itemTotal[i] >= 3)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.FlashWaveAlpha;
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
					text77 = "[ffffff]";
				}
				else
				{
					text77 = "[555555]";
				}
				string text78;
				if (itemTotal[i] > 0)
				{
					text78 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text78 = " ";
				}
				array[i] = text77 + "            Flash Wave Alpha" + text78;
				array2[i] = "[00ffff]A";
				if ((ButtonActive == 1 && PlayerSetup.bulletMain == bulletId[i]) || (ButtonActive == 2 && PlayerSetup.bulletFront == bulletId[i]) || (ButtonActive == 4 && PlayerSetup.bulletBack == bulletId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Flash Wave Alpha";
					weaponDescription.text = "A giant, fast moving, rapid fire energy blast that passes through structure\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						array[i] = text77 + "[00ffff]            " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text77 + "[00ffff]            " + weaponName.text;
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
			// The missile list mirrors the blaster list, with two missile slots (3 front, 5 rear).
			if (i >= -1 && i < 21)
			{
				i++;
				missileId[i] = 1;
				itemTotal[i] = PlayerSetup.TacticalMissileClass1;
				string text79;
				// Missiles sell out at 2 owned copies, one for each missile slot.
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.TacticalMissileClass1;
					weaponCost[i] = ItemCosts.TacticalMissileClass1;
				}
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
					text79 = "[ffffff]";
				}
				else
				{
					text79 = "[555555]";
				}
				string text80;
				if (itemTotal[i] > 0)
				{
					text80 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text80 = " ";
				}
				array[i] = text79 + "Tactical Missile Class 1" + text80;
				array2[i] = "[ff0000]F";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Tactical Missile Class 1";
					weaponDescription.text = "A fast shooting very weak missile\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						array[i] = text79 + "[00ffff]" + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text79 + "[00ffff]" + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.TacticalMissileClass1 > 0)
			{
				i++;
				missileId[i] = 2;
				itemTotal[i] = PlayerSetup.TacticalMissileClass2;
				string text81;
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.TacticalMissileClass2;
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
					text81 = "[ffffff]";
				}
				else
				{
					text81 = "[555555]";
				}
				string text82;
				if (itemTotal[i] > 0)
				{
					text82 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text82 = " ";
				}
				array[i] = text81 + "   Tactical Missile Class 2" + text82;
				array2[i] = "[ff8800]D";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Tactical Missile Class 2";
					weaponDescription.text = "A fast shooting weak missile\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						array[i] = text81 + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text81 + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.TacticalMissileClass2 > 0)
			{
				i++;
				missileId[i] = 3;
				itemTotal[i] = PlayerSetup.TacticalMissileClass3;
				string text83;
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.TacticalMissileClass3;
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
					text83 = "[ffffff]";
				}
				else
				{
					text83 = "[555555]";
				}
				string text84;
				if (itemTotal[i] > 0)
				{
					text84 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text84 = " ";
				}
				array[i] = text83 + "      Tactical Missile Class 3" + text84;
				array2[i] = "[fff000]C";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Tactical Missile Class 3";
					weaponDescription.text = "A fast shooting missile\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						array[i] = text83 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text83 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.TacticalMissileClass1 > 0)
			{
				i++;
				missileId[i] = 10;
				itemTotal[i] = PlayerSetup.GuidedMissile;
				string text85;
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.GuidedMissile;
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
					text85 = "[ffffff]";
				}
				else
				{
					text85 = "[555555]";
				}
				string text86;
				if (itemTotal[i] > 0)
				{
					text86 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text86 = " ";
				}
				array[i] = text85 + "   Guided Missile" + text86;
				array2[i] = "[ff8800]D";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Guided Missile";
					weaponDescription.text = "A weak missile with a guidance system\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						array[i] = text85 + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text85 + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.GuidedMissile > 0)
			{
				i++;
				missileId[i] = 11;
				itemTotal[i] = PlayerSetup.GuidedMissilePrime;
				string text87;
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.GuidedMissilePrime;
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
					text87 = "[ffffff]";
				}
				else
				{
					text87 = "[555555]";
				}
				string text88;
				if (itemTotal[i] > 0)
				{
					text88 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text88 = " ";
				}
				array[i] = text87 + "     Guided Missile Prime" + text88;
				array2[i] = "[fff000]C";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Guided Missile Prime";
					weaponDescription.text = "A missile with a guidance system\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						array[i] = text87 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text87 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.GuidedMissilePrime > 0)
			{
				i++;
				missileId[i] = 14;
				itemTotal[i] = PlayerSetup.HomingMissile;
				string text89;
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.HomingMissile;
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
					text89 = "[ffffff]";
				}
				else
				{
					text89 = "[555555]";
				}
				string text90;
				if (itemTotal[i] > 0)
				{
					text90 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text90 = " ";
				}
				array[i] = text89 + "        Homing Missile" + text90;
				array2[i] = "[00ff00]B";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Homing Missile";
					weaponDescription.text = "A missile with an advanced homing system\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						array[i] = text89 + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text89 + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.HomingMissile > 0)
			{
				i++;
				missileId[i] = 15;
				itemTotal[i] = PlayerSetup.HomingMissilePrime;
				string text91;
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.HomingMissilePrime;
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
					text91 = "[ffffff]";
				}
				else
				{
					text91 = "[555555]";
				}
				string text92;
				if (itemTotal[i] > 0)
				{
					text92 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text92 = " ";
				}
				array[i] = text91 + "           Homing Missile Prime" + text92;
				array2[i] = "[00ffff]A";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Homing Missile Prime";
					weaponDescription.text = "A strong missile with an advanced homing system\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						array[i] = text91 + "[00ffff]            " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text91 + "[00ffff]            " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21)
			{
				i++;
				missileId[i] = 4;
				itemTotal[i] = PlayerSetup.BallisticMissileClass1;
				string text93;
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.BallisticMissileClass1;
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
					text93 = "[ffffff]";
				}
				else
				{
					text93 = "[555555]";
				}
				string text94;
				if (itemTotal[i] > 0)
				{
					text94 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text94 = " ";
				}
				array[i] = text93 + "Ballistic Missile Class 1" + text94;
				array2[i] = "[ff0000]F";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Ballistic Missile Class 1";
					weaponDescription.text = "A slow shooting missile\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						array[i] = text93 + "[00ffff]" + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text93 + "[00ffff]" + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.BallisticMissileClass1 > 0)
			{
				i++;
				missileId[i] = 5;
				itemTotal[i] = PlayerSetup.BallisticMissileClass2;
				string text95;
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.BallisticMissileClass2;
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
					text95 = "[ffffff]";
				}
				else
				{
					text95 = "[555555]";
				}
				string text96;
				if (itemTotal[i] > 0)
				{
					text96 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text96 = " ";
				}
				array[i] = text95 + "   Ballistic Missile Class 2" + text96;
				array2[i] = "[ff8800]D";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Ballistic Missile Class 2";
					weaponDescription.text = "A slow shooting strong missile\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						array[i] = text95 + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text95 + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.BallisticMissileClass2 > 0)
			{
				i++;
				missileId[i] = 6;
				itemTotal[i] = PlayerSetup.BallisticMissileClass3;
				string text97;
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.BallisticMissileClass3;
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
					text97 = "[ffffff]";
				}
				else
				{
					text97 = "[555555]";
				}
				string text98;
				if (itemTotal[i] > 0)
				{
					text98 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text98 = " ";
				}
				array[i] = text97 + "      Ballistic Missile Class 3" + text98;
				array2[i] = "[fff000]C";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Ballistic Missile Class 3";
					weaponDescription.text = "A slow shooting devastating missile\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						array[i] = text97 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text97 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21)
			{
				i++;
				missileId[i] = 7;
				itemTotal[i] = PlayerSetup.ShockMissileClass1;
				string text99;
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.ShockMissileClass1;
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
					text99 = "[ffffff]";
				}
				else
				{
					text99 = "[555555]";
				}
				string text100;
				if (itemTotal[i] > 0)
				{
					text100 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text100 = " ";
				}
				array[i] = text99 + "Shock Missile Class 1" + text100;
				array2[i] = "[ff0000]F";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Shock Missile Class 1";
					weaponDescription.text = "A missile that causes area damage\n[ff0000]Rank: F";
					if (itemTotal[i] > 0)
					{
						array[i] = text99 + "[00ffff]" + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text99 + "[00ffff]" + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.ShockMissileClass1 > 0)
			{
				i++;
				missileId[i] = 8;
				itemTotal[i] = PlayerSetup.ShockMissileClass2;
				string text101;
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.ShockMissileClass2;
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
					text101 = "[ffffff]";
				}
				else
				{
					text101 = "[555555]";
				}
				string text102;
				if (itemTotal[i] > 0)
				{
					text102 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text102 = " ";
				}
				array[i] = text101 + "   Shock Missile Class 2" + text102;
				array2[i] = "[ff8800]D";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Shock Missile Class 2";
					weaponDescription.text = "A strong missile that causes area damage\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						array[i] = text101 + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text101 + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.ShockMissileClass2 > 0)
			{
				i++;
				missileId[i] = 9;
				itemTotal[i] = PlayerSetup.ShockMissileClass3;
				string text103;
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.ShockMissileClass3;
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
					text103 = "[ffffff]";
				}
				else
				{
					text103 = "[555555]";
				}
				string text104;
				if (itemTotal[i] > 0)
				{
					text104 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text104 = " ";
				}
				array[i] = text103 + "      Shock Missile Class 3" + text104;
				array2[i] = "[00ff00]B";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Shock Missile Class 3";
					weaponDescription.text = "A very strong missile that causes area damage\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						array[i] = text103 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text103 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.ShockMissileClass1 > 0)
			{
				i++;
				missileId[i] = 12;
				itemTotal[i] = PlayerSetup.GuidedShockMissile;
				string text105;
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.GuidedShockMissile;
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
					text105 = "[ffffff]";
				}
				else
				{
					text105 = "[555555]";
				}
				string text106;
				if (itemTotal[i] > 0)
				{
					text106 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text106 = " ";
				}
				array[i] = text105 + "   Guided Shock Missile" + text106;
				array2[i] = "[ff8800]D";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Guided Shock Missile";
					weaponDescription.text = "A weak missile with a guidance system that causes area damage\n[ff8800]Rank: D";
					if (itemTotal[i] > 0)
					{
						array[i] = text105 + "[00ffff]   " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text105 + "[00ffff]   " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.GuidedShockMissile > 0)
			{
				i++;
				missileId[i] = 13;
				itemTotal[i] = PlayerSetup.GuidedShockMissilePrime;
				string text107;
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.GuidedShockMissilePrime;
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
					text107 = "[ffffff]";
				}
				else
				{
					text107 = "[555555]";
				}
				string text108;
				if (itemTotal[i] > 0)
				{
					text108 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text108 = " ";
				}
				array[i] = text107 + "      Guided Shock Missile Prime" + text108;
				array2[i] = "[fff000]C";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Guided Shock Missile Prime";
					weaponDescription.text = "A missile with a guidance system that causes area damage\n[fff000]Rank: C";
					if (itemTotal[i] > 0)
					{
						array[i] = text107 + "[00ffff]      " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text107 + "[00ffff]      " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.GuidedShockMissilePrime > 0)
			{
				i++;
				missileId[i] = 16;
				itemTotal[i] = PlayerSetup.HomingShockMissile;
				string text109;
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.HomingShockMissile;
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
					text109 = "[ffffff]";
				}
				else
				{
					text109 = "[555555]";
				}
				string text110;
				if (itemTotal[i] > 0)
				{
					text110 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text110 = " ";
				}
				array[i] = text109 + "         Homing Shock Missile" + text110;
				array2[i] = "[00ff00]B";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Homing Shock Missile";
					weaponDescription.text = "A missile with an advanced homing system that causes area damage\n[00ff00]Rank: B";
					if (itemTotal[i] > 0)
					{
						array[i] = text109 + "[00ffff]         " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text109 + "[00ffff]         " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
			if (i >= -1 && i < 21 && PlayerSetup.HomingShockMissile > 0)
			{
				i++;
				missileId[i] = 17;
				itemTotal[i] = PlayerSetup.HomingShockMissilePrime;
				string text111;
				if (itemTotal[i] >= 2)
				{
					array3[i] = "[555555]SOLD";
					weaponCost[i] = -1;
				}
				else
				{
					array3[i] = "$" + ItemCosts.HomingShockMissilePrime;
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
					text111 = "[ffffff]";
				}
				else
				{
					text111 = "[555555]";
				}
				string text112;
				if (itemTotal[i] > 0)
				{
					text112 = "[ff00ff] x" + itemTotal[i];
				}
				else
				{
					text112 = " ";
				}
				array[i] = text111 + "            Homing Shock Missile Prime" + text112;
				array2[i] = "[00ffff]A";
				if ((ButtonActive == 3 && PlayerSetup.missileFront == missileId[i]) || (ButtonActive == 5 && PlayerSetup.missileBack == missileId[i]))
				{
					WeaponCursor.bottomAnchor.absolute = -53 - i * 26;
					weaponName.text = "Homing Shock Missile Prime";
					weaponDescription.text = "A strong missile with an advanced homing system that causes area damage\n[00ffff]Rank: A";
					if (itemTotal[i] > 0)
					{
						array[i] = text111 + "[00ffff]            " + weaponName.text + " [ff00ff]ACTIVE";
						canEquip = true;
					}
					else
					{
						array[i] = text111 + "[00ffff]            " + weaponName.text;
					}
				}
			}
			else if (i < -1)
			{
				i++;
			}
		}
		// Rows 0 to 20 are written to the 21 labels. Index 21 is filled but never shown.
		for (int k = 1; k <= 21; k++)
		{
			weaponNameLabel[k - 1].text = array[k - 1];
			weaponRankLabel[k - 1].text = array2[k - 1];
			weaponCostLabel[k - 1].text = array3[k - 1];
		}
		// The cursor is one row, 26 units, tall.
		WeaponCursor.topAnchor.absolute = WeaponCursor.bottomAnchor.absolute + 26;
		if (ButtonActive == 3 || ButtonActive == 5)
		{
			// A down arrow shows when an entry exists past the last visible row. An up arrow shows
			// when row 0 holds an item rather than "No weapon", which means the list has been
			// scrolled.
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

	private void Update()
	{
		// checkedList is cleared when the screen fades out, so the list is rebuilt the first frame
		// after it returns.
		if (!checkedList)
		{
			int selectionMove = 0;
			UpdateList(selectionMove);
			while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
			{
				UpdateList(selectionMove);
				selectionMove++;
			}
		}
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
		// MenuActive: 1 = choosing a slot, 2 = browsing items, 3 = info popup, 4 = buy yes/no, 6 =
		// fading out.
		if (MenuActive == 1)
		{
			backLabel.text = "Return to Main Menu";
			buttonPrimaryTween.PlayForward();
			buttonForwardTween.PlayForward();
			buttonForwardMissileTween.PlayForward();
			buttonRearTween.PlayForward();
			buttonRearMissileTween.PlayForward();
			windowBackgrounSprite.spriteName = "ProjectileWindowDark";
			if (Input.GetAxis("Horizontal") > 0.5f && !horizontalHit)
			{
				horizontalHit = true;
				// Slots form a 2x3 grid. backToPrimary records whether the forward missile slot
				// was reached from primary or from the forward blaster, so moving left returns to
				// the same one.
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
				int selectionMove = 0;
				UpdateList(selectionMove);
				while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
				{
					UpdateList(selectionMove);
					selectionMove++;
				}
			}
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
				int selectionMove2 = 0;
				UpdateList(selectionMove2);
				while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
				{
					UpdateList(selectionMove2);
					selectionMove2++;
				}
			}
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
				int selectionMove3 = 0;
				UpdateList(selectionMove3);
				while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
				{
					UpdateList(selectionMove3);
					selectionMove3++;
				}
			}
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
				int selectionMove4 = 0;
				UpdateList(selectionMove4);
				while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
				{
					UpdateList(selectionMove4);
					selectionMove4++;
				}
			}
			if (Input.GetButton("Select") && !selectHit)
			{
				selectHit = true;
				bool flag = true;
				// Slots other than primary require the ship part, checked with
				// PlayerSetup.BlasterForward and the similar flags. Without the part, a popup
				// explains this instead of opening the list.
				if (ButtonActive == 2)
				{
					if (PlayerSetup.BlasterForward == 0)
					{
						flag = false;
					}
				}
				else if (ButtonActive == 3)
				{
					if (PlayerSetup.MissileForward == 0)
					{
						flag = false;
					}
				}
				else if (ButtonActive == 4)
				{
					if (PlayerSetup.BlasterRear == 0)
					{
						flag = false;
					}
				}
				else if (ButtonActive == 5 && PlayerSetup.MissileRear == 0)
				{
					flag = false;
				}
				if (flag)
				{
					MenuActive = 2;
					slectSound.Play();
					// The current loadout is saved on entry to browsing. Moving the cursor writes
					// directly to PlayerSetup, and Back restores these values.
					bulletMain = PlayerSetup.bulletMain;
					bulletFront = PlayerSetup.bulletFront;
					bulletBack = PlayerSetup.bulletBack;
					missileFront = PlayerSetup.missileFront;
					missileBack = PlayerSetup.missileBack;
				}
				else
				{
					errorSound.Play();
					popUpLabel.text = "You need to upgrade your Ship's Equipment before you can buy projectiles for this weapon slot.";
					continueButton.SetActive(true);
					noButton.SetActive(false);
					yesButton.SetActive(false);
					popUpWindow.PlayForward();
					// gotoToMenu is the state the popup returns to when it closes.
					MenuActive = 3;
					gotoToMenu = 1;
				}
			}
			if (Input.GetButton("Back") && !backHit)
			{
				backHit = true;
				StartCoroutine(LoadMainAfterFade());
			}
		}
		else if (MenuActive == 2)
		{
			backLabel.text = "Cancel";
			windowBackgrounSprite.spriteName = "ProjectileWindow";
			WeaponCursor.color = new Color(1f, 1f, 1f, 1f);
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
					// A bottom value below -53 means the cursor is on an item row, not on "No
					// weapon" at row 0. Row index = -(bottom + 53) / 26.
					if (WeaponCursor.bottomAnchor.absolute < -53)
					{
						// Confirming the item that was already equipped on entry just closes
						// browsing without changes.
						if (bulletMain == bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1])
						{
							MenuActive = 1;
							WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
							int selectionMove = 0;
							UpdateList(selectionMove);
							while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove);
								selectionMove++;
							}
						}
						else if (itemTotal[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] > 0)
						{
							PlayerSetup.bulletMain = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1];
							MenuActive = 1;
							WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
							int selectionMove2 = 0;
							UpdateList(selectionMove2);
							while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove2);
								selectionMove2++;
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
						// Row 0 was selected, so the slot is emptied.
						PlayerSetup.bulletMain = 0;
						MenuActive = 1;
						WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
						int selectionMove3 = 0;
						UpdateList(selectionMove3);
						while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove3);
							selectionMove3++;
						}
					}
				}
				else if (ButtonActive == 2)
				{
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
							int selectionMove4 = 0;
							UpdateList(selectionMove4);
							while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove4);
								selectionMove4++;
							}
						}
						else if (itemTotal[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] > 0)
						{
							PlayerSetup.bulletFront = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1];
							MenuActive = 1;
							WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
							int selectionMove5 = 0;
							UpdateList(selectionMove5);
							while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove5);
								selectionMove5++;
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
						int selectionMove6 = 0;
						UpdateList(selectionMove6);
						while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove6);
							selectionMove6++;
						}
					}
				}
				else if (ButtonActive == 3)
				{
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
							int selectionMove7 = 0;
							UpdateList(selectionMove7);
							while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove7);
								selectionMove7++;
							}
						}
						else if (itemTotal[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] > 0)
						{
							PlayerSetup.missileFront = missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1];
							MenuActive = 1;
							WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
							int selectionMove8 = 0;
							UpdateList(selectionMove8);
							while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove8);
								selectionMove8++;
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
						int selectionMove9 = 0;
						UpdateList(selectionMove9);
						while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove9);
							selectionMove9++;
						}
					}
				}
				else if (ButtonActive == 4)
				{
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
							int selectionMove10 = 0;
							UpdateList(selectionMove10);
							while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove10);
								selectionMove10++;
							}
						}
						else if (itemTotal[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] > 0)
						{
							PlayerSetup.bulletBack = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1];
							MenuActive = 1;
							WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
							int selectionMove11 = 0;
							UpdateList(selectionMove11);
							while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove11);
								selectionMove11++;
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
						int selectionMove12 = 0;
						UpdateList(selectionMove12);
						while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove12);
							selectionMove12++;
						}
					}
				}
				else if (ButtonActive == 5)
				{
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
							int selectionMove13 = 0;
							UpdateList(selectionMove13);
							while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove13);
								selectionMove13++;
							}
						}
						else if (itemTotal[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1] > 0)
						{
							PlayerSetup.missileBack = missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1];
							MenuActive = 1;
							WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
							int selectionMove14 = 0;
							UpdateList(selectionMove14);
							while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
							{
								UpdateList(selectionMove14);
								selectionMove14++;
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
						int selectionMove15 = 0;
						UpdateList(selectionMove15);
						while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove15);
							selectionMove15++;
						}
					}
				}
			}
			if (Input.GetButton("Back") && !backHit)
			{
				backHit = true;
				MenuActive = 1;
				WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
				// Back keeps the previewed loadout only when the highlighted item can be equipped.
				// Otherwise the saved loadout is restored.
				if (!canEquip)
				{
					PlayerSetup.bulletMain = bulletMain;
					PlayerSetup.bulletFront = bulletFront;
					PlayerSetup.bulletBack = bulletBack;
					PlayerSetup.missileFront = missileFront;
					PlayerSetup.missileBack = missileBack;
				}
				canEquip = false;
				int selectionMove16 = 0;
				UpdateList(selectionMove16);
				while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
				{
					UpdateList(selectionMove16);
					selectionMove16++;
				}
			}
			// Moving down previews the next row by equipping it at once. It stops at an empty row
			// (id 0), which ends the list.
			if (Input.GetAxis("Vertical") < -0.5f && !verticalHit)
			{
				verticalHit = true;
				if (ButtonActive == 1)
				{
					if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1] != 0)
					{
						curosrSound.Play();
						PlayerSetup.bulletMain = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1];
						int selectionMove17 = 0;
						UpdateList(selectionMove17);
						while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove17);
							selectionMove17++;
						}
					}
				}
				else if (ButtonActive == 2)
				{
					if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1] != 0)
					{
						curosrSound.Play();
						PlayerSetup.bulletFront = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1];
						int selectionMove18 = 0;
						UpdateList(selectionMove18);
						while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove18);
							selectionMove18++;
						}
					}
				}
				else if (ButtonActive == 3)
				{
					if (missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1] != 0)
					{
						curosrSound.Play();
						PlayerSetup.missileFront = missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1];
						int selectionMove19 = 0;
						UpdateList(selectionMove19);
						while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove19);
							selectionMove19++;
						}
					}
				}
				else if (ButtonActive == 4)
				{
					if (bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1] != 0)
					{
						curosrSound.Play();
						PlayerSetup.bulletBack = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1];
						int selectionMove20 = 0;
						UpdateList(selectionMove20);
						while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
						{
							UpdateList(selectionMove20);
							selectionMove20++;
						}
					}
				}
				else if (ButtonActive == 5 && missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1] != 0)
				{
					curosrSound.Play();
					PlayerSetup.missileBack = missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 + 1];
					int selectionMove21 = 0;
					UpdateList(selectionMove21);
					while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
					{
						UpdateList(selectionMove21);
						selectionMove21++;
					}
				}
			}
			// Moving up is blocked on row 0. From row 1, the row above is "No weapon", whose id 0
			// clears the slot.
			if (Input.GetAxis("Vertical") > 0.5f && !verticalHit && WeaponCursor.bottomAnchor.absolute < -53)
			{
				verticalHit = true;
				if (ButtonActive == 1)
				{
					curosrSound.Play();
					PlayerSetup.bulletMain = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 - 1];
					int selectionMove22 = 0;
					UpdateList(selectionMove22);
					while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
					{
						UpdateList(selectionMove22);
						selectionMove22++;
					}
				}
				else if (ButtonActive == 2)
				{
					curosrSound.Play();
					PlayerSetup.bulletFront = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 - 1];
					int selectionMove23 = 0;
					UpdateList(selectionMove23);
					while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
					{
						UpdateList(selectionMove23);
						selectionMove23++;
					}
				}
				else if (ButtonActive == 3)
				{
					curosrSound.Play();
					PlayerSetup.missileFront = missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 - 1];
					int selectionMove24 = 0;
					UpdateList(selectionMove24);
					while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
					{
						UpdateList(selectionMove24);
						selectionMove24++;
					}
				}
				else if (ButtonActive == 4)
				{
					curosrSound.Play();
					PlayerSetup.bulletBack = bulletId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 - 1];
					int selectionMove25 = 0;
					UpdateList(selectionMove25);
					while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
					{
						UpdateList(selectionMove25);
						selectionMove25++;
					}
				}
				else if (ButtonActive == 5)
				{
					curosrSound.Play();
					PlayerSetup.missileBack = missileId[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1 - 1];
					int selectionMove26 = 0;
					UpdateList(selectionMove26);
					while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
					{
						UpdateList(selectionMove26);
						selectionMove26++;
					}
				}
			}
		}
		else if (MenuActive == 3)
		{
			popUpBg.PlayForward();
			if (Input.GetButton("Select") && !selectHit)
			{
				selectHit = true;
				slectSound.Play();
				popUpWindow.PlayReverse();
				// The popup returns to the slot selection (1) or to the item list (2), depending
				// on what opened it.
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
			popUpBg.PlayForward();
			// Left selects Yes and right selects No. The yesSelect check keeps a held stick from
			// replaying the sound.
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
			if (Input.GetButton("Back") && !backHit)
			{
				backHit = true;
				popUpWindow.PlayReverse();
				popUpBg.PlayReverse();
				MenuActive = 2;
			}
			if (Input.GetButton("Select") && !selectHit)
			{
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
					// The cost is taken from the cursor row, which cannot move while the popup is
					// open. After the purchase the owned count for that id goes up, and the cursor
					// stays on the item, which is then re-rendered with the new count.
					GameStartup.PlayerOneMoney -= weaponCost[(WeaponCursor.bottomAnchor.absolute + 53) / 26 * -1];
					itemUp.Play();
					if (ButtonActive == 1 || ButtonActive == 2 || ButtonActive == 4)
					{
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
					selectHit = true;
					slectSound.Play();
					popUpWindow.PlayReverse();
					int selectionMove27 = 0;
					UpdateList(selectionMove27);
					while ((float)(WeaponCursor.bottomAnchor.absolute + 53) / 26f * -1f > 16f)
					{
						UpdateList(selectionMove27);
						selectionMove27++;
					}
					money.text = GameStartup.PlayerOneMoney.ToString();
					WeaponCursor.color = new Color(1f, 1f, 1f, 0f);
					popUpBg.PlayReverse();
					// The player returns to browsing with the bought item still under the cursor,
					// so a second Select equips it for free.
					MenuActive = 2;
				}
			}
		}
		// Input edges are re-armed only once a button is released or a stick returns to centre.
		// This gives one action per press.
		if (!Input.GetButton("Select"))
		{
			selectHit = false;
		}
		if (!Input.GetButton("Back"))
		{
			backHit = false;
		}
		if (Input.GetAxis("Horizontal") <= 0.5f && Input.GetAxis("Horizontal") >= -0.5f)
		{
			horizontalHit = false;
		}
		if (Input.GetAxis("Vertical") <= 0.5f && Input.GetAxis("Vertical") >= -0.5f)
		{
			allowCursorMove = 0f;
			allowCursorMoveTimerPoint = 0.35f;
			verticalHit = false;
		}
		// While browsing, a held vertical stick repeats faster over time. The delay starts at 0.35
		// s and drops by 0.15 s per repeat while above 0.05 s, so the delays run 0.35, 0.2, then
		// 0.05.
		if (MenuActive == 2)
		{
			allowCursorMove += Time.deltaTime;
			if (allowCursorMove > allowCursorMoveTimerPoint)
			{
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
