/*
 * Price of every item sold in the hangar, in whole dollars. EquipmentMenu reads the upgrade, mount
 * and shielding prices; ProjectileShop the blaster and missile prices. RootMenu.Start multiplies
 * each price by discount once per session (givenDiscount). Prices rise with the upgrade level and
 * with the rank ProjectileShop shows (F, D, C, B, A). Every price is above zero: EquipmentMenu
 * treats a cost of 0 as a free switch prompt and ProjectileShop a cost of -1 as sold out.
 */
public static class ItemCosts {
	
	/// <summary>
	/// 1 leaves every price as it is. RootMenu rounds each discounted price to a whole dollar.
	/// </summary>
	public static float discount = 1f;
	public static bool givenDiscount = false;
	
	// Upgrades, levels 1 to 3. The starting $20 buys any level 1 upgrade.
	public static int BlastFuser1 = 20;
	public static int BlastFuser2 = 60;
	public static int BlastFuser3 = 150;
	public static int CoolantPump1 = 20;
	public static int CoolantPump2 = 60;
	public static int CoolantPump3 = 150;
	public static int OverheatRecover1 = 20;
	public static int OverheatRecover2 = 60;
	public static int OverheatRecover3 = 150;
	public static int HyperThruster1 = 20;
	public static int HyperThruster2 = 70;
	public static int HyperThruster3 = 175;
	public static int BoostManagement1 = 20;
	public static int BoostManagement2 = 70;
	public static int BoostManagement3 = 175;
	public static int BoostRecovery1 = 20;
	public static int BoostRecovery2 = 70;
	public static int BoostRecovery3 = 175;
	public static int EnergyTransferShell1 = 25;
	public static int EnergyTransferShell2 = 80;
	public static int EnergyTransferShell3 = 200;
	public static int ShockPhaseInverter1 = 25;
	public static int ShockPhaseInverter2 = 80;
	public static int ShockPhaseInverter3 = 200;
	// Level 1 is owned from the start (PlayerSetup.GravityDriveOwnedLevel = 1).
	public static int GravityDrive1 = 20;
	public static int GravityDrive2 = 100;
	public static int GravityDrive3 = 250;
	
	// Weapon mounts, levels 1 and 2.
	public static int BlasterForward1 = 40;
	public static int BlasterForward2 = 120;
	public static int BlasterRear1 = 40;
	public static int BlasterRear2 = 120;
	public static int MissileForward1 = 50;
	public static int MissileForward2 = 150;
	public static int MissileRear1 = 50;
	public static int MissileRear2 = 150;
	
	// Shielding, bought once.
	public static int PrimaryWingShielding = 40;
	public static int SecondaryWingShielding = 60;
	public static int FuelSystemShielding = 80;
	
	// Blasters, rank F. Three SparkBlasts are owned from the start.
	public static int SparkBlast = 10;
	public static int FireBallGamma = 15;
	public static int FusionBlastGamma = 15;
	public static int NitroWaveGamma = 20;
	public static int SynthesisShotGamma = 20;
	public static int FlameThrowerBeta = 25;
	public static int FusionBlastBeta = 30;
	
	// Blasters, rank D.
	public static int FireBallBeta = 40;
	public static int NitroWaveBeta = 45;
	public static int NeutronBeamGamma = 45;
	public static int AetherBlastGamma = 50;
	public static int SynthesisShotBeta = 50;
	public static int SunShotGamma = 55;
	public static int IonFoamGamma = 60;
	public static int BlueFlameThrowerBeta = 65;
	public static int NeutronBeamBeta = 70;
	
	// Blasters, rank C.
	public static int PlasmaBeamBeta = 100;
	public static int FusionBlastAlpha = 100;
	public static int FireBallAlpha = 110;
	public static int NitroWaveAlpha = 110;
	public static int CompoundShotGamma = 120;
	public static int BoltStormBeta = 130;
	public static int FlameThrowerAlpha = 130;
	public static int AetherBlastBeta = 140;
	
	// Blasters, rank B.
	public static int SunShotBeta = 200;
	public static int FlashWaveBeta = 200;
	public static int CompoundShotBeta = 220;
	public static int IonFoamBeta = 220;
	public static int SynthesisShotAlpha = 240;
	public static int NeutronBeamAlpha = 250;
	public static int BoltStormAlpha = 260;
	public static int BlueFlameThrowerAlpha = 280;
	
	// Blasters, rank A.
	public static int SunShotAlpha = 400;
	public static int SparkBurst = 450;
	public static int CompoundShotAlpha = 450;
	public static int IonFoamAlpha = 480;
	public static int PlasmaBeamAlpha = 500;
	public static int AetherBlastAlpha = 550;
	public static int FlashWaveAlpha = 600;
	
	// Missiles, rank F.
	public static int TacticalMissileClass1 = 15;
	public static int BallisticMissileClass1 = 20;
	public static int ShockMissileClass1 = 25;
	
	// Missiles, rank D.
	public static int TacticalMissileClass2 = 40;
	public static int BallisticMissileClass2 = 50;
	public static int ShockMissileClass2 = 60;
	public static int GuidedMissile = 65;
	public static int GuidedShockMissile = 70;
	
	// Missiles, rank C.
	public static int TacticalMissileClass3 = 100;
	public static int BallisticMissileClass3 = 120;
	public static int GuidedMissilePrime = 130;
	public static int GuidedShockMissilePrime = 140;
	
	// Missiles, rank B.
	public static int ShockMissileClass3 = 200;
	public static int HomingMissile = 240;
	public static int HomingShockMissile = 280;
	
	// Missiles, rank A.
	public static int HomingMissilePrime = 500;
	public static int HomingShockMissilePrime = 600;
}
