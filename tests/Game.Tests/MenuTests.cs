// Hangar jobs (M1-M18) through the host's "Menu" scene, then the rules they rest on.
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>Loads the hangar and waits until its cursor takes input (frame 31).</summary>
	static void Open() { Load("Menu"); Run("frames 40"); }
	static void Move(string axis, int value) { Run("axis " + axis + " " + value, "frames 1", "axis " + axis + " 0", "frames 1"); }
	static void Down(int times) { for (int i = 0; i < times; i++) Move("Vertical", -1); }
	/// <summary>Main entry 1-4 (Map, Equipment, Projectiles, Ghost), chosen after the fade; the upgrade list then takes input.</summary>
	static void Enter(int entry) { Open(); Down(entry - 1); Run("press Select", "frames 150"); }
	/// <summary>Upgrade shop category 1-3 (Armament, Armor, Accessories), then its row.</summary>
	static void Category(int category, int row) { Enter(2); Down(category - 1); Run("press Select", "frames 30"); Down(row - 1); }
	static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
	static int Direction(string path) { return GameObject.Find(path).GetComponent<UITweener>().direction; }
	static string Popup() { return Text("Equipment/EquipmentMenu/PopupLabel"); }

	// ---- jobs ----

	// M1, M2 (rank on open): opening twice discounts the prices once; the hangar then runs idle and with Fire1 held without faults.
	[Fact]
	public void OpenShowsLoginMoneyRankAndDiscountsPricesOnce()
	{
		ItemCosts.discount = 0.5f;
		StatKeeper.offlineMode = true;
		GameStartup.PlayerOneMoney = 35;
		Load("Menu");
		Run("frames 1");
		Load("Menu");
		Run("frames 1");
		Assert.Equal(10, ItemCosts.BlastFuser1);
		Assert.StartsWith("Anonymous Mode", Text("Main/RootMenu/loggedIn"));
		Assert.Equal("$35", Text("LoadBridge/money"));
		Assert.Equal("[8899ff]Ship Power Rank: [ffffff]1%", Text("LoadBridge/rank"));
		Run("frames 600", "hold Fire1", "frames 600");
		Assert.Empty(Engine.Exceptions);
	}

	// M3
	[Fact]
	public void CursorMovesOverTheFourEntriesAndWraps()
	{
		Open();
		Down(1);
		Assert.Equal(1, Direction("Main/RootMenu/EquipmentHighlight"));
		Assert.Equal(-1, Direction("Main/RootMenu/MapHighlight"));
		Move("Vertical", 1);
		Move("Vertical", 1);
		Assert.Equal(1, Direction("Main/RootMenu/GhostHighlight"));
	}

	// M4
	[Fact]
	public void MapEntryShowsTheStartingMoneyPopupOnceThenLoadsMap()
	{
		Open();
		Run("press Select", "frames 60");
		Assert.Equal(1, Direction("Main/RootMenu/popUp"));
		Assert.Equal("Menu", Application.loadedLevelName);
		Run("press Back", "press Select", "frames 60");
		Assert.True(PlayerSetup.HasSpentStartingMoney);
		Assert.Equal("Map", Application.loadedLevelName);
	}

	// M5
	[Fact]
	public void EquipmentEntryShowsTheUpgradeShop()
	{
		Enter(2);
		Assert.False(GameObject.Find("Main"));
		Assert.True(GameObject.Find("EquipmentCamera"));
		Assert.Equal("Equipment", Text("Equipment/EquipmentMenu/title"));
	}

	// M6
	[Fact]
	public void ProjectilesEntryStartsTheProjectileShop()
	{
		Enter(3);
		Assert.True(GameObject.Find("ProjectilesCamera"));
		Assert.True(Find<PlayerShipMenuScreen>().lockRotate);
		Assert.Equal("Primary Blaster", Text("Projectiles/ProjectileShop/weaponSlotName"));
		Assert.Equal("Spark Blast", Text("Projectiles/ProjectileShop/weaponName"));
	}

	// M7
	[Fact]
	public void BackSavesAndLoadsStart()
	{
		Open();
		GameStartup.PlayerOneMoney = 77;
		Run("press Back", "frames 60");
		Assert.Equal("Start", Application.loadedLevelName);
		GameStartup.PlayerOneMoney = 0;
		DataManagement.Load();
		Assert.Equal(77, GameStartup.PlayerOneMoney);
	}

	// M8
	[Fact]
	public void GhostOptionsFollowTheCursorAndWrap()
	{
		Open();
		Move("Vertical", 1);
		Run("press Select");
		Assert.Equal(1, Direction("Main/RootMenu/GhostPopup"));
		Move("Vertical", 1);
		Assert.Equal("Not showing any runs", Text("Main/RootMenu/GhostSubLabel"));
		Move("Vertical", -1);
		Move("Vertical", -1);
		Assert.Equal("Showing world record ship", Text("Main/RootMenu/GhostSubLabel"));
		Run("press Select");
		Assert.Equal(-1, Direction("Main/RootMenu/GhostPopup"));
		Assert.Equal(2, PlayerSetup.GhostOptionSelected);
	}

	// M9: Success (a player with runs) closes the message at once, Warning (an account without runs) shows it, both
	// take the name; Error (no such user) and no answer leave it unverified.
	[Theory]
	[InlineData(true, "ace", null, "ace")]
	[InlineData(true, "bob", "bob has no runs yet", "bob")]
	[InlineData(true, "zed", "[FF2222]No user named zed", "")]
	[InlineData(false, "zed", "Connectivity Error", "")]
	public void AnotherPlayersNameIsCheckedAtTheService(bool serverUp, string name, string message, string kept)
	{
		if (serverUp)
		{
			Serve();
			StatKeeper.username = "ace";
			StatKeeper.level = "0;1";
			StatKeeper.sendStats(); // the hangar's Relay posts ace's run
		}
		Open();
		Move("Vertical", 1);
		Run("press Select");
		Down(2);
		Run("press Select", "type " + name, "press Select", "frames 60");
		if (message == null) Assert.Equal(-1, Direction("Main/RootMenu/usernameVerifyPopup"));
		else Assert.Equal(message, Text("Main/RootMenu/usernameVerify"));
		Run("frames 240");
		Assert.Equal(kept != "", RootMenu.usernameVerified);
		Assert.Equal(kept, PlayerSetup.GhostUsername);
		if (kept != "") Assert.Equal(kept + "'s ship", Text("Main/RootMenu/GhostSubLabel"));
	}

	// M10
	[Fact]
	public void UpgradeShopListsRowsPricesAndStatBars()
	{
		Enter(2);
		Assert.Equal(49, Find<EquipmentMenu>().OffenseBarSprite.width);
		Assert.Equal(68, Find<EquipmentMenu>().SpeedBarSprite.width);
		Run("press Select", "frames 30");
		Assert.Equal("Armament", Text("Equipment/EquipmentMenu/title"));
		Assert.Equal("Purchase for [ffd800]$40", Text("Equipment/EquipmentMenu/ForwardBlasterSubLabel"));
		Assert.Equal(26, Find<EquipmentMenu>().OffenseBarPreivewSprite.leftAnchor.absolute);
		Assert.Equal("-->", Text("Equipment/EquipmentMenu/OffenseBarPreivewLabel"));
	}

	// M11: Yes on a levelled upgrade deducts its price and raises its level; short of money, the notice changes nothing.
	// Select while Back slides the list out buys nothing more.
	[Theory]
	[InlineData(20, "Would you like to purchase the Level 1 Blast Fuser?\nThis item costs $20", 0, 1, "(Level 1) Upgrade for [ffd800]$60")]
	[InlineData(10, "Sorry, you do not have enough money to purchase this item.", 10, 0, "Purchase for [ffd800]$20")]
	public void BuyingBlastFuserDeductsItsPriceOrGivesTheNotice(int money, string popup, int moneyAfter, int level, string row)
	{
		GameStartup.PlayerOneMoney = money;
		Category(3, 3);
		Run("press Select");
		Assert.Equal(popup, Popup());
		Run("press Select", "press Back", "press Select", "frames 30");
		Assert.Equal(moneyAfter, GameStartup.PlayerOneMoney);
		Assert.Equal(level, PlayerSetup.BlastFuser);
		Assert.Equal(row, Text("Equipment/EquipmentMenu/BlastFuserSubLabel"));
	}

	// M12
	[Fact]
	public void OwnedShieldingSwitchesOffAndOnForFree()
	{
		GameStartup.PlayerOneMoney = 40;
		Category(2, 1);
		Run("press Select", "press Select");
		Assert.True(PlayerSetup.PrimaryWingShieldingOwned && PlayerSetup.PrimaryWingShielding);
		Run("press Select");
		Assert.Equal("Would you like to turn your Primary Wing Shielding off?", Popup());
		Run("press Select");
		Assert.Equal("[000000]On [ffffff]/ Off", Text("Equipment/EquipmentMenu/PrimaryWingShieldingSubLabel"));
		Run("press Select", "press Select");
		Assert.True(PlayerSetup.PrimaryWingShielding);
		Assert.Equal(0, GameStartup.PlayerOneMoney);
	}

	// M13
	[Fact]
	public void GravityDriveBuysUpgradesAndDowngrades()
	{
		GameStartup.PlayerOneMoney = 350;
		Category(3, 1);
		Move("Vertical", 1);
		Run("press Select", "press Select");
		Assert.Equal(2, PlayerSetup.GravityDriveOwnedLevel);
		Assert.Equal(250, GameStartup.PlayerOneMoney);
		Run("press Select");
		Move("Horizontal", 1);
		Run("press Select");
		Assert.Equal("Would you like to downgrade the Gravity Drive?", Popup());
		Move("Horizontal", -1);
		Run("press Select");
		Assert.Equal(1, PlayerSetup.GravityDrive);
		Run("press Select");
		Assert.Equal("Would you like to upgrade the Gravity Drive?", Popup());
		Run("press Select");
		Assert.Equal(2, PlayerSetup.GravityDrive);
		Assert.Equal(250, GameStartup.PlayerOneMoney);
	}

	// M14, M2 (rank on return)
	[Fact]
	public void BackFromTheShopRecomputesRankSavesAndRefreshesMoney()
	{
		Enter(2);
		PlayerSetup.ShockPhaseInverter = 3;
		GameStartup.PlayerOneMoney = 5;
		Run("press Back", "frames 60");
		Assert.True(GameObject.Find("Main/RootMenu"));
		Assert.Equal("[8899ff]Ship Power Rank: [ffffff]19%", Text("LoadBridge/rank"));
		Assert.Equal("$5", Text("LoadBridge/money"));
		PlayerSetup.ShockPhaseInverter = 0;
		DataManagement.Load();
		Assert.Equal(3, PlayerSetup.ShockPhaseInverter);
	}

	// M15
	[Fact]
	public void KeyMInTheUpgradeShopLoadsMap()
	{
		Enter(2);
		Run("key m");
		Assert.Equal("Map", Application.loadedLevelName);
	}

	// M16
	[Fact]
	public void ProjectileShopPreviewsBuysFitsAndGoesBack()
	{
		Enter(3);
		Run("press Select");
		Down(1);
		Run("frames 12");
		Assert.Equal(2, PlayerSetup.bulletMain);
		Assert.True(PoolManager.Pools["Bullet2"].Count > 0);
		Run("press Select");
		Assert.Equal("Would you like to purchase this item for $15.", Text("Projectiles/ProjectileShop/popUpLabel"));
		Run("press Select", "press Select");
		Assert.Equal(1, PlayerSetup.FireBallGamma);
		Assert.Equal(5, GameStartup.PlayerOneMoney);
		Run("press Back", "frames 60");
		Assert.True(GameObject.Find("Main/RootMenu"));
		Assert.False(Find<LoadBridge>().ProjectilesCamera.activeSelf);
		Assert.Equal(2, PlayerSetup.bulletMain);
		Assert.Empty(Engine.Exceptions);
	}

	// M17
	[Fact]
	public void DisplayShipShowsTheInstalledParts()
	{
		PlayerSetup.BlastFuser = 2;
		PlayerSetup.GravityDrive = 3;
		PlayerSetup.PrimaryWingShielding = true;
		Load("Menu");
		Run("frames 1");
		var ship = Find<PlayerShipMenuScreen>();
		Assert.True(ship.BlastFuser2.activeSelf && ship.GravityDrive3.activeSelf && ship.PrimaryWingShielding.activeSelf);
		Assert.False(ship.BlastFuser3.activeSelf || ship.MissileForward1.activeSelf || ship.SecondaryWingShielding.activeSelf);
	}

	// M18: a player not logged in queues no record; a queued one is posted once, under the name or, offline, as
	// "anonymous" and the player id (the service takes it only with the hash of its last six digits); a later queue
	// is posted too.
	[Theory]
	[InlineData(false, "bob")]
	[InlineData(true, "anonymous1218")]
	public void RelayPostsAQueuedStatsRecordOnce(bool offline, string user)
	{
		Serve();
		StatKeeper.sendStats();
		Assert.Null(StatKeeper.sendQueue);
		StatKeeper.offlineMode = offline;
		StatKeeper.username = "bob";
		PlayerSetup.playerId = 1218;
		StatKeeper.level = "3;2";
		StatKeeper.sendStats();
		Load("Menu");
		Run("frames 30");
		GameServer.StatsRecord record = server.StatsRecords.Single();
		Assert.Equal(user, record.User);
		Assert.Equal(3, record.World);
		Assert.StartsWith(user + ";0.0.6;3;2;", record.Text);
		StatKeeper.sendStats();
		Run("frames 30");
		Assert.Equal(2, server.StatsRecords.Count);
	}

	// ---- rules ----

	// M2: each weapon slot and upgrade adds its share (front bullets only with blasters fitted).
	[Theory]
	[InlineData(1, 0, 0, 0, 0, 0, 0, 1)]
	[InlineData(0, 2, 15, 0, 0, 0, 0, 15)]
	[InlineData(0, 0, 15, 0, 0, 0, 0, 0)]
	[InlineData(0, 0, 0, 3, 17, 0, 0, 9)]
	[InlineData(0, 0, 0, 0, 0, 3, 3, 38)]
	public void ShipPowerRankSumsWeaponsAndUpgrades(int main, int blasters, int front, int missiles, int back, int shock, int shell, int percent)
	{
		PlayerSetup.bulletMain = main;
		PlayerSetup.BlasterForward = blasters;
		PlayerSetup.bulletFront = front;
		PlayerSetup.MissileRear = missiles;
		PlayerSetup.missileBack = back;
		PlayerSetup.ShockPhaseInverter = shock;
		PlayerSetup.EnergyTransferShell = shell;
		Load("Menu");
		Run("frames 1");
		Assert.Equal(percent, PlayerSetup.shipRank);
	}

	// M10: switched-on shieldings move the stat bars.
	[Fact]
	public void ActiveShieldingsTradeSpeedAndOffenseForDefense()
	{
		PlayerSetup.PrimaryWingShielding = PlayerSetup.SecondaryWingShielding = PlayerSetup.FuelSystemShielding = true;
		Enter(2);
		var shop = Find<EquipmentMenu>();
		Assert.Equal(new[] { 42, 82, 42 }, new[] { shop.OffenseBarSprite.width, shop.DefenseBarSprite.width, shop.SpeedBarSprite.width });
	}

	// M8: no option chosen, or option 3 without a stored name, falls back to the own ship.
	[Theory]
	[InlineData(3, "")]
	[InlineData(0, "bob")]
	public void GhostOptionWithoutAChoiceOrNameFallsBackToOwnShip(int option, string name)
	{
		PlayerSetup.GhostOptionSelected = option;
		PlayerSetup.GhostUsername = name;
		Load("Menu");
		Run("frames 1");
		Assert.Equal("Showing your own ship", Text("Main/RootMenu/GhostSubLabel"));
	}
}
