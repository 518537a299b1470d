/*
 * Holds the ship loadout, unlock flags and run settings as static fields, so the values belong to
 * no single object and persist across scene loads. PlayerShipBuild reads the upgrade levels,
 * shielding flags and weapon counts from here in its Start to build the ship and set Player stats.
 * Its testing mode writes preset loadouts back into these same fields.
 */
using UnityEngine;

public class PlayerSetup : MonoBehaviour {

	/// <summary>
	/// Starts at 1, but PlayerShipBuild only adds modules and handling from level 2, so the default
	/// gives no gravity-drive bonus; levels 2 and 3 each add 1.0 handling.
	/// </summary>
	public static int GravityDrive = 1;
	public static int GravityDriveOwnedLevel = 1;
	/// <summary>
	/// These five counts are copied unchanged into the matching Player fields when the ship is
	/// built.
	/// </summary>
	public static int bulletMain = 1;
	public static int bulletFront = 1;
	public static int bulletBack = 1;
	
	public static int missileFront = 0;
	public static int missileBack = 0;
	
	/// <summary>
	/// Upgrade levels that PlayerShipBuild turns into one enabled module object and one stat step
	/// per level reached. The blaster and missile mounts stop at 2 and the rest at 3, so higher
	/// values act like the top level, and zero or negative values add nothing.
	/// </summary>
	public static int BlastFuser = 0;
	public static int BlasterForward = 0;
	public static int BlasterRear = 0;
	public static int BoostManagement = 0;
	public static int BoostRecovery = 0;
	public static int CoolantPump = 0;
	public static int EnergyTransferShell = 0;
	public static int HyperThruster = 0;
	public static int MissileForward = 0;
	public static int MissileRear = 0;
	public static int OverheatRecovery = 0;
	public static int ShockPhaseInverter = 0;
	
	/// <summary>
	/// Equipped shielding flags that PlayerShipBuild turns into stat changes; building the ship
	/// does not read the Owned flags below.
	/// </summary>
	public static bool FuelSystemShielding = false;
	public static bool PrimaryWingShielding = false;
	public static bool SecondaryWingShielding = false;
	
	public static bool FuelSystemShieldingOwned = false;
	public static bool PrimaryWingShieldingOwned = false;
	public static bool SecondaryWingShieldingOwned = false;


	/// <summary>
	/// Starts at 3, while the weapon counters below have no initializer and so start at 0 as static
	/// ints.
	/// </summary>
	public static int SparkBlast = 3;

	public static int FireBallGamma;
	public static int FusionBlastGamma;
	public static int NitroWaveGamma;
	public static int SynthesisShotGamma;
	public static int FlameThrowerBeta;
	public static int FusionBlastBeta;
	public static int FireBallBeta;
	public static int NitroWaveBeta;
	public static int NeutronBeamGamma;
	public static int AetherBlastGamma;
	public static int SynthesisShotBeta;
	public static int SunShotGamma;
	public static int IonFoamGamma;
	public static int BlueFlameThrowerBeta;
	public static int NeutronBeamBeta;
	public static int PlasmaBeamBeta;
	public static int FusionBlastAlpha;
	public static int FireBallAlpha;
	public static int NitroWaveAlpha;
	public static int CompoundShotGamma;
	public static int BoltStormBeta;
	public static int FlameThrowerAlpha;
	public static int AetherBlastBeta;
	public static int SunShotBeta;
	public static int FlashWaveBeta;
	public static int CompoundShotBeta;
	public static int IonFoamBeta;
	public static int SynthesisShotAlpha;
	public static int NeutronBeamAlpha;
	public static int BoltStormAlpha;
	public static int BlueFlameThrowerAlpha;
	public static int SunShotAlpha;
	public static int SparkBurst;
	public static int CompoundShotAlpha;
	public static int IonFoamAlpha;
	public static int PlasmaBeamAlpha;
	public static int AetherBlastAlpha;
	public static int FlashWaveAlpha;
	public static int TacticalMissileClass1;
	public static int BallisticMissileClass1;
	public static int ShockMissileClass1;
	public static int TacticalMissileClass2;
	public static int BallisticMissileClass2;
	public static int ShockMissileClass2;
	public static int GuidedMissile;
	public static int GuidedShockMissile;
	public static int GuidedMissilePrime;
	public static int GuidedShockMissilePrime;
	public static int TacticalMissileClass3;
	public static int BallisticMissileClass3;
	public static int ShockMissileClass3;
	public static int HomingMissile;
	public static int HomingShockMissile;
	public static int HomingMissilePrime;
	public static int HomingShockMissilePrime;
	public static bool popedUpBlaster = false;
	public static bool popedUpMissile = false;
	public static bool popedUpOrb = false;
	public static int difficulty;
	public static bool HasSpentStartingMoney = false;
	public static bool HasSeenSpeedScoringPopup = false;
	public static float shipRank = 0.0f;
	
	public static int GhostOptionSelected = 1;
	public static string GhostUsername = string.Empty;
	/// <summary>
	/// An 11 by 6 grid whose elements stay null until assigned, since a new string array holds null
	/// references.
	/// </summary>
	public static string[,] GhostRun = new string[11,6];
	
	public static int playerId = 0;
}
