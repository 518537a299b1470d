/*
 * Keeps player progress and loadout between sessions. Save copies static fields of GameStartup,
 * PlayerSetup and RootMenu into a PlayerData object, writes it with BinaryFormatter to a temporary
 * file, and then swaps that file in for the save. Load reads the save only when it exists,
 * deserializes it through PlayerDataBinder, and assigns the stored fields back to the same
 * statics. Those statics are the shared state: Save writes whatever they hold at that moment, so
 * calling it before Load replaces the file with the current in-memory values. A field added to
 * PlayerData has to be copied in both methods to survive a save and load.
 */
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

/// <summary>
/// BinaryFormatter needs this attribute and stores each field by name. Renaming a field, or adding
/// one without OptionalField, makes older save files fail to load with a SerializationException.
/// </summary>
[System.Serializable] 
class PlayerData {

	/// <summary>
	/// Each array has 11 entries only in a fresh PlayerData. Save points it at the live GameStartup
	/// array, and Load hands back whatever length the file held.
	/// </summary>
	public int[] WorldScoreTotalLevel1 = new int[11];
	public int[] WorldScoreTotalLevel2 = new int[11];
	public int[] WorldScoreTotalLevel3 = new int[11];
	public int[] WorldScoreTotalLevel4 = new int[11];
	public int[] WorldScoreTotalLevel5 = new int[11];
	
	public bool[] Level1Visted = new bool[11];
	public bool[] Level2Visted = new bool[11];
	public bool[] Level3Visted = new bool[11];
	public bool[] Level4Visted = new bool[11];
	public bool[] Level5Visted = new bool[11];
	
	public float[] WorldTimeTotalLevel1 = new float[11];
	public float[] WorldTimeTotalLevel2 = new float[11];
	public float[] WorldTimeTotalLevel3 = new float[11];
	public float[] WorldTimeTotalLevel4 = new float[11];
	public float[] WorldTimeTotalLevel5 = new float[11];
	
	/// <summary>
	/// Stored under this name but read from and written to GameStartup.PlayerOneMoney.
	/// </summary>
	public int Money;
	
	/// <summary>
	/// Ship part values are ints, while the three shielding parts are bools. The Owned flags and
	/// GravityDriveOwnedLevel at the end of this group are saved as their own values, apart from
	/// these.
	/// </summary>
	public int BlastFuser;
	public int BlasterForward;
	public int BlasterRear;
	public int BoostManagement;
	public int BoostRecovery;
	public int CoolantPump;
	public int EnergyTransferShell;
	public bool FuelSystemShielding;
	public int GravityDrive;
	public int HyperThruster;
	public int MissileForward;
	public int MissileRear;
	public int OverheatRecovery;
	public bool PrimaryWingShielding;
	public bool SecondaryWingShielding;
	public int ShockPhaseInverter;
	public bool FuelSystemShieldingOwned;
	public bool PrimaryWingShieldingOwned;
	public bool SecondaryWingShieldingOwned;
	public int GravityDriveOwnedLevel;
	
	
	public int bulletMain;
	public int bulletFront;
	public int bulletBack;
	public int missileFront;
	public int missileBack;
	public int SparkBlast;
	public int FireBallGamma;
	public int FusionBlastGamma;
	public int NitroWaveGamma;
	public int SynthesisShotGamma;
	public int FlameThrowerBeta;
	public int FusionBlastBeta;
	public int FireBallBeta;
	public int NitroWaveBeta;
	public int NeutronBeamGamma;
	public int AetherBlastGamma;
	public int SynthesisShotBeta;
	public int SunShotGamma;
	public int IonFoamGamma;
	public int BlueFlameThrowerBeta;
	public int NeutronBeamBeta;
	public int PlasmaBeamBeta;
	public int FusionBlastAlpha;
	public int FireBallAlpha;
	public int NitroWaveAlpha;
	public int CompoundShotGamma;
	public int BoltStormBeta;
	public int FlameThrowerAlpha;
	public int AetherBlastBeta;
	public int SunShotBeta;
	public int FlashWaveBeta;
	public int CompoundShotBeta;
	public int IonFoamBeta;
	public int SynthesisShotAlpha;
	public int NeutronBeamAlpha;
	public int BoltStormAlpha;
	public int BlueFlameThrowerAlpha;
	public int SunShotAlpha;
	public int SparkBurst;
	public int CompoundShotAlpha;
	public int IonFoamAlpha;
	public int PlasmaBeamAlpha;
	public int AetherBlastAlpha;
	public int FlashWaveAlpha;
	public int TacticalMissileClass1;
	public int BallisticMissileClass1;
	public int ShockMissileClass1;
	public int TacticalMissileClass2;
	public int BallisticMissileClass2;
	public int ShockMissileClass2;
	public int GuidedMissile;
	public int GuidedShockMissile;
	public int GuidedMissilePrime;
	public int GuidedShockMissilePrime;
	public int TacticalMissileClass3;
	public int BallisticMissileClass3;
	public int ShockMissileClass3;
	public int HomingMissile;
	public int HomingShockMissile;
	public int HomingMissilePrime;
	public int HomingShockMissilePrime;
	public bool popedUpBlaster;
	public bool popedUpMissile;
	public bool popedUpOrb;
	public int difficulty;
	
	public bool HasSpentStartingMoney;
	public bool HasSeenSpeedScoringPopup;
	public int playerId;
	
	public int GhostOptionSelected;
	public string GhostUsername;
	/// <summary>
	/// This two-dimensional string array passes the binder as an array type from the core library.
	/// Load replaces a null here with a fresh 11 by 6 grid.
	/// </summary>
	public string[,] GhostRun = new string[11, 6];
	
	/// <summary>
	/// Mirrors RootMenu.usernameVerified rather than a PlayerSetup field.
	/// </summary>
	public bool usernameVerified;
}

// Only lets the save file bring back PlayerData and plain framework values.
sealed class PlayerDataBinder : SerializationBinder {
	/// <summary>
	/// BinaryFormatter calls this for each type named in the stream. The name is resolved with
	/// Type.GetType; a type that can't be found gives null and falls through to the throw.
	/// Otherwise the type is accepted when it is PlayerData itself, or when it comes from the same
	/// assembly as object and is a primitive, an array or string. For example, the int[] score
	/// arrays and the string[,] GhostRun pass as core arrays, while any other type outside
	/// PlayerData is refused.
	/// </summary>
	public override System.Type BindToType(string assemblyName, string typeName) {
		System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
		if (type == typeof(PlayerData) || (type != null && type.Assembly == typeof(object).Assembly && (type.IsPrimitive || type.IsArray || type == typeof(string)))) {
			return type;
		}
		// The exception leaves Deserialize, so Load stops before any static is assigned.
		throw new SerializationException("Unexpected type in save file: " + typeName);
	}
}

public class DataManagement : MonoBehaviour
{
    /// <summary>
    /// The file sits one folder above Application.dataPath and is replaced whole on each call; it is
    /// written beside it first, so a throw while writing leaves the last save as it was.
    /// </summary>
    public static void Save() {
        BinaryFormatter bf = new BinaryFormatter();
		// File.Create truncates a .tmp file left behind by an earlier failed save, so old bytes
		// never mix with the new snapshot.
		FileStream file = File.Create (Application.dataPath + "/../PythetronSaveGame.dat.tmp"); 
		
		// The default arrays created here are dropped at once. The assignments below store
		// references to the live static arrays, so Serialize writes their contents as they stand
		// at that moment.
		PlayerData data = new PlayerData();
		data.WorldScoreTotalLevel1 = GameStartup.WorldScoreTotalLevel1;
		data.WorldScoreTotalLevel2 = GameStartup.WorldScoreTotalLevel2;
		data.WorldScoreTotalLevel3 = GameStartup.WorldScoreTotalLevel3;
		data.WorldScoreTotalLevel4 = GameStartup.WorldScoreTotalLevel4;
		data.WorldScoreTotalLevel5 = GameStartup.WorldScoreTotalLevel5;
		
		data.WorldTimeTotalLevel1 = GameStartup.WorldTimeTotalLevel1;
		data.WorldTimeTotalLevel2 = GameStartup.WorldTimeTotalLevel2;
		data.WorldTimeTotalLevel3 = GameStartup.WorldTimeTotalLevel3;
		data.WorldTimeTotalLevel4 = GameStartup.WorldTimeTotalLevel4;
		data.WorldTimeTotalLevel5 = GameStartup.WorldTimeTotalLevel5;
		
		data.Level1Visted = GameStartup.Level1Visted;
		data.Level2Visted = GameStartup.Level2Visted;
		data.Level3Visted = GameStartup.Level3Visted;
		data.Level4Visted = GameStartup.Level4Visted;
		data.Level5Visted = GameStartup.Level5Visted;
		
		data.Money = GameStartup.PlayerOneMoney;
		
		// Each PlayerSetup value is copied under the same name, and Load mirrors this list. A name
		// left out on this side is saved as 0 or false; one left out in Load leaves that static at
		// its in-memory value.
		data.BlastFuser = PlayerSetup.BlastFuser;
		data.BlasterForward = PlayerSetup.BlasterForward;
		data.BlasterRear = PlayerSetup.BlasterRear;
		data.BoostManagement = PlayerSetup.BoostManagement;
		data.BoostRecovery = PlayerSetup.BoostRecovery;
		data.CoolantPump = PlayerSetup.CoolantPump;
		data.EnergyTransferShell = PlayerSetup.EnergyTransferShell;
		data.FuelSystemShielding = PlayerSetup.FuelSystemShielding;
		data.GravityDrive = PlayerSetup.GravityDrive;
		data.HyperThruster = PlayerSetup.HyperThruster;
		data.MissileForward = PlayerSetup.MissileForward;
		data.MissileRear = PlayerSetup.MissileRear;
		data.OverheatRecovery = PlayerSetup.OverheatRecovery;
		data.PrimaryWingShielding = PlayerSetup.PrimaryWingShielding;
		data.SecondaryWingShielding = PlayerSetup.SecondaryWingShielding;
		data.ShockPhaseInverter = PlayerSetup.ShockPhaseInverter;
		
		data.FuelSystemShieldingOwned = PlayerSetup.FuelSystemShieldingOwned;
		data.PrimaryWingShieldingOwned = PlayerSetup.PrimaryWingShieldingOwned;
		data.SecondaryWingShieldingOwned = PlayerSetup.SecondaryWingShieldingOwned;
		data.GravityDriveOwnedLevel = PlayerSetup.GravityDriveOwnedLevel;
		
		data.bulletMain = PlayerSetup.bulletMain;
		data.bulletFront = PlayerSetup.bulletFront;
		data.bulletBack = PlayerSetup.bulletBack;
		data.missileFront = PlayerSetup.missileFront;
		data.missileBack = PlayerSetup.missileBack;
		data.SparkBlast = PlayerSetup.SparkBlast;
		data.FireBallGamma = PlayerSetup.FireBallGamma;
		data.FusionBlastGamma = PlayerSetup.FusionBlastGamma;
		data.NitroWaveGamma = PlayerSetup.NitroWaveGamma;
		data.SynthesisShotGamma = PlayerSetup.SynthesisShotGamma;
		data.FlameThrowerBeta = PlayerSetup.FlameThrowerBeta;
		data.FusionBlastBeta = PlayerSetup.FusionBlastBeta;
		data.FireBallBeta = PlayerSetup.FireBallBeta;
		data.NitroWaveBeta = PlayerSetup.NitroWaveBeta;
		data.NeutronBeamGamma = PlayerSetup.NeutronBeamGamma;
		data.AetherBlastGamma = PlayerSetup.AetherBlastGamma;
		data.SynthesisShotBeta = PlayerSetup.SynthesisShotBeta;
		data.SunShotGamma = PlayerSetup.SunShotGamma;
		data.IonFoamGamma = PlayerSetup.IonFoamGamma;
		data.BlueFlameThrowerBeta = PlayerSetup.BlueFlameThrowerBeta;
		data.NeutronBeamBeta = PlayerSetup.NeutronBeamBeta;
		data.PlasmaBeamBeta = PlayerSetup.PlasmaBeamBeta;
		data.FusionBlastAlpha = PlayerSetup.FusionBlastAlpha;
		data.FireBallAlpha = PlayerSetup.FireBallAlpha;
		data.NitroWaveAlpha = PlayerSetup.NitroWaveAlpha;
		data.CompoundShotGamma = PlayerSetup.CompoundShotGamma;
		data.BoltStormBeta = PlayerSetup.BoltStormBeta;
		data.FlameThrowerAlpha = PlayerSetup.FlameThrowerAlpha;
		data.AetherBlastBeta = PlayerSetup.AetherBlastBeta;
		data.SunShotBeta = PlayerSetup.SunShotBeta;
		data.FlashWaveBeta = PlayerSetup.FlashWaveBeta;
		data.CompoundShotBeta = PlayerSetup.CompoundShotBeta;
		data.IonFoamBeta = PlayerSetup.IonFoamBeta;
		data.SynthesisShotAlpha = PlayerSetup.SynthesisShotAlpha;
		data.NeutronBeamAlpha = PlayerSetup.NeutronBeamAlpha;
		data.BoltStormAlpha = PlayerSetup.BoltStormAlpha;
		data.BlueFlameThrowerAlpha = PlayerSetup.BlueFlameThrowerAlpha;
		data.SunShotAlpha = PlayerSetup.SunShotAlpha;
		data.SparkBurst = PlayerSetup.SparkBurst;
		data.CompoundShotAlpha = PlayerSetup.CompoundShotAlpha;
		data.IonFoamAlpha = PlayerSetup.IonFoamAlpha;
		data.PlasmaBeamAlpha = PlayerSetup.PlasmaBeamAlpha;
		data.AetherBlastAlpha = PlayerSetup.AetherBlastAlpha;
		data.FlashWaveAlpha = PlayerSetup.FlashWaveAlpha;
		data.TacticalMissileClass1 = PlayerSetup.TacticalMissileClass1;
		data.BallisticMissileClass1 = PlayerSetup.BallisticMissileClass1;
		data.ShockMissileClass1 = PlayerSetup.ShockMissileClass1;
		data.TacticalMissileClass2 = PlayerSetup.TacticalMissileClass2;
		data.BallisticMissileClass2 = PlayerSetup.BallisticMissileClass2;
		data.ShockMissileClass2 = PlayerSetup.ShockMissileClass2;
		data.GuidedMissile = PlayerSetup.GuidedMissile;
		data.GuidedShockMissile = PlayerSetup.GuidedShockMissile;
		data.GuidedMissilePrime = PlayerSetup.GuidedMissilePrime;
		data.GuidedShockMissilePrime = PlayerSetup.GuidedShockMissilePrime;
		data.TacticalMissileClass3 = PlayerSetup.TacticalMissileClass3;
		data.BallisticMissileClass3 = PlayerSetup.BallisticMissileClass3;
		data.ShockMissileClass3 = PlayerSetup.ShockMissileClass3;
		data.HomingMissile = PlayerSetup.HomingMissile;
		data.HomingShockMissile = PlayerSetup.HomingShockMissile;
		data.HomingMissilePrime = PlayerSetup.HomingMissilePrime;
		data.HomingShockMissilePrime = PlayerSetup.HomingShockMissilePrime;
		
		data.popedUpBlaster = PlayerSetup.popedUpBlaster;
		data.popedUpMissile = PlayerSetup.popedUpMissile;
		data.popedUpOrb = PlayerSetup.popedUpOrb;
		
		data.difficulty = PlayerSetup.difficulty;
		data.HasSpentStartingMoney = PlayerSetup.HasSpentStartingMoney;
		
		data.HasSeenSpeedScoringPopup = PlayerSetup.HasSeenSpeedScoringPopup;
		
		data.playerId = PlayerSetup.playerId;
		
		data.GhostOptionSelected = PlayerSetup.GhostOptionSelected;
		data.GhostUsername = PlayerSetup.GhostUsername;
		data.GhostRun = PlayerSetup.GhostRun;
		
		data.usernameVerified = RootMenu.usernameVerified;
		
		// Closing in finally releases the handle on the .tmp file even when Serialize throws; the
		// exception then skips the swap below. On success the handle is closed before the swap
		// moves the file.
		try { bf.Serialize(file, data); } finally { file.Close(); }
		// File.Replace with a null backup path swaps the new file in for the old one without
		// keeping a copy. It needs the destination to exist, hence the Exists check and the
		// File.Move branch for the very first save.
		if (File.Exists(Application.dataPath + "/../PythetronSaveGame.dat")) File.Replace(Application.dataPath + "/../PythetronSaveGame.dat.tmp", Application.dataPath + "/../PythetronSaveGame.dat", null);
		else File.Move(Application.dataPath + "/../PythetronSaveGame.dat.tmp", Application.dataPath + "/../PythetronSaveGame.dat");
    }
	
	/// <summary>
	/// When there is no save file, nothing happens and the statics keep their current values.
	/// </summary>
	public static void Load() {
		if(File.Exists(Application.dataPath + "/../PythetronSaveGame.dat")) {
			BinaryFormatter bf = new BinaryFormatter();
			// The binder is set before Deserialize so that every type name in the stream goes
			// through PlayerDataBinder.BindToType.
			bf.Binder = new PlayerDataBinder();
			// A corrupt, truncated or rejected file throws from Deserialize; the stream is closed
			// and no value is changed.
			FileStream file = File.Open(Application.dataPath + "/../PythetronSaveGame.dat", FileMode.Open);
			PlayerData data;
			// Reading into a local first means the statics below are assigned only after the whole
			// object has been read. A root object of an allowed type other than PlayerData, such
			// as a string, fails at this cast after the stream is closed.
			try { data = (PlayerData)bf.Deserialize(file); } finally { file.Close(); }
			
			// Arrays are taken over by reference from the object just read, so GameStartup ends up
			// holding the file's arrays with their stored lengths.
			GameStartup.WorldScoreTotalLevel1 = data.WorldScoreTotalLevel1;
			GameStartup.WorldScoreTotalLevel2 = data.WorldScoreTotalLevel2;
			GameStartup.WorldScoreTotalLevel3 = data.WorldScoreTotalLevel3;
			GameStartup.WorldScoreTotalLevel4 = data.WorldScoreTotalLevel4;
			GameStartup.WorldScoreTotalLevel5 = data.WorldScoreTotalLevel5;
			
			GameStartup.WorldTimeTotalLevel1 = data.WorldTimeTotalLevel1;
			GameStartup.WorldTimeTotalLevel2 = data.WorldTimeTotalLevel2;
			GameStartup.WorldTimeTotalLevel3 = data.WorldTimeTotalLevel3;
			GameStartup.WorldTimeTotalLevel4 = data.WorldTimeTotalLevel4;
			GameStartup.WorldTimeTotalLevel5 = data.WorldTimeTotalLevel5;
			
			GameStartup.Level1Visted = data.Level1Visted;
			GameStartup.Level2Visted = data.Level2Visted;
			GameStartup.Level3Visted = data.Level3Visted;
			GameStartup.Level4Visted = data.Level4Visted;
			GameStartup.Level5Visted = data.Level5Visted;
			
			GameStartup.PlayerOneMoney = data.Money;
			
			PlayerSetup.BlastFuser = data.BlastFuser;
			PlayerSetup.BlasterForward = data.BlasterForward;
			PlayerSetup.BlasterRear = data.BlasterRear;
			PlayerSetup.BoostManagement = data.BoostManagement;
			PlayerSetup.BoostRecovery = data.BoostRecovery;
			PlayerSetup.CoolantPump = data.CoolantPump;
			PlayerSetup.EnergyTransferShell = data.EnergyTransferShell;
			PlayerSetup.FuelSystemShielding = data.FuelSystemShielding;
			PlayerSetup.GravityDrive = data.GravityDrive;
			PlayerSetup.HyperThruster = data.HyperThruster;
			PlayerSetup.MissileForward = data.MissileForward;
			PlayerSetup.MissileRear = data.MissileRear;
			PlayerSetup.OverheatRecovery = data.OverheatRecovery;
			PlayerSetup.PrimaryWingShielding = data.PrimaryWingShielding;
			PlayerSetup.SecondaryWingShielding = data.SecondaryWingShielding;
			PlayerSetup.ShockPhaseInverter = data.ShockPhaseInverter;
			
			PlayerSetup.FuelSystemShieldingOwned = data.FuelSystemShieldingOwned;
			PlayerSetup.PrimaryWingShieldingOwned = data.PrimaryWingShieldingOwned;
			PlayerSetup.SecondaryWingShieldingOwned = data.SecondaryWingShieldingOwned;
			PlayerSetup.GravityDriveOwnedLevel = data.GravityDriveOwnedLevel;
			
			
			PlayerSetup.bulletMain = data.bulletMain;
			PlayerSetup.bulletFront = data.bulletFront;
			PlayerSetup.bulletBack = data.bulletBack;
			PlayerSetup.missileFront = data.missileFront;
			PlayerSetup.missileBack = data.missileBack;
			PlayerSetup.SparkBlast = data.SparkBlast;
			PlayerSetup.FireBallGamma = data.FireBallGamma;
			PlayerSetup.FusionBlastGamma = data.FusionBlastGamma;
			PlayerSetup.NitroWaveGamma = data.NitroWaveGamma;
			PlayerSetup.SynthesisShotGamma = data.SynthesisShotGamma;
			PlayerSetup.FlameThrowerBeta = data.FlameThrowerBeta;
			PlayerSetup.FusionBlastBeta = data.FusionBlastBeta;
			PlayerSetup.FireBallBeta = data.FireBallBeta;
			PlayerSetup.NitroWaveBeta = data.NitroWaveBeta;
			PlayerSetup.NeutronBeamGamma = data.NeutronBeamGamma;
			PlayerSetup.AetherBlastGamma = data.AetherBlastGamma;
			PlayerSetup.SynthesisShotBeta = data.SynthesisShotBeta;
			PlayerSetup.SunShotGamma = data.SunShotGamma;
			PlayerSetup.IonFoamGamma = data.IonFoamGamma;
			PlayerSetup.BlueFlameThrowerBeta = data.BlueFlameThrowerBeta;
			PlayerSetup.NeutronBeamBeta = data.NeutronBeamBeta;
			PlayerSetup.PlasmaBeamBeta = data.PlasmaBeamBeta;
			PlayerSetup.FusionBlastAlpha = data.FusionBlastAlpha;
			PlayerSetup.FireBallAlpha = data.FireBallAlpha;
			PlayerSetup.NitroWaveAlpha = data.NitroWaveAlpha;
			PlayerSetup.CompoundShotGamma = data.CompoundShotGamma;
			PlayerSetup.BoltStormBeta = data.BoltStormBeta;
			PlayerSetup.FlameThrowerAlpha = data.FlameThrowerAlpha;
			PlayerSetup.AetherBlastBeta = data.AetherBlastBeta;
			PlayerSetup.SunShotBeta = data.SunShotBeta;
			PlayerSetup.FlashWaveBeta = data.FlashWaveBeta;
			PlayerSetup.CompoundShotBeta = data.CompoundShotBeta;
			PlayerSetup.IonFoamBeta = data.IonFoamBeta;
			PlayerSetup.SynthesisShotAlpha = data.SynthesisShotAlpha;
			PlayerSetup.NeutronBeamAlpha = data.NeutronBeamAlpha;
			PlayerSetup.BoltStormAlpha = data.BoltStormAlpha;
			PlayerSetup.BlueFlameThrowerAlpha = data.BlueFlameThrowerAlpha;
			PlayerSetup.SunShotAlpha = data.SunShotAlpha;
			PlayerSetup.SparkBurst = data.SparkBurst;
			PlayerSetup.CompoundShotAlpha = data.CompoundShotAlpha;
			PlayerSetup.IonFoamAlpha = data.IonFoamAlpha;
			PlayerSetup.PlasmaBeamAlpha = data.PlasmaBeamAlpha;
			PlayerSetup.AetherBlastAlpha = data.AetherBlastAlpha;
			PlayerSetup.FlashWaveAlpha = data.FlashWaveAlpha;
			PlayerSetup.TacticalMissileClass1 = data.TacticalMissileClass1;
			PlayerSetup.BallisticMissileClass1 = data.BallisticMissileClass1;
			PlayerSetup.ShockMissileClass1 = data.ShockMissileClass1;
			PlayerSetup.TacticalMissileClass2 = data.TacticalMissileClass2;
			PlayerSetup.BallisticMissileClass2 = data.BallisticMissileClass2;
			PlayerSetup.ShockMissileClass2 = data.ShockMissileClass2;
			PlayerSetup.GuidedMissile = data.GuidedMissile;
			PlayerSetup.GuidedShockMissile = data.GuidedShockMissile;
			PlayerSetup.GuidedMissilePrime = data.GuidedMissilePrime;
			PlayerSetup.GuidedShockMissilePrime = data.GuidedShockMissilePrime;
			PlayerSetup.TacticalMissileClass3 = data.TacticalMissileClass3;
			PlayerSetup.BallisticMissileClass3 = data.BallisticMissileClass3;
			PlayerSetup.ShockMissileClass3 = data.ShockMissileClass3;
			PlayerSetup.HomingMissile = data.HomingMissile;
			PlayerSetup.HomingShockMissile = data.HomingShockMissile;
			PlayerSetup.HomingMissilePrime = data.HomingMissilePrime;
			PlayerSetup.HomingShockMissilePrime = data.HomingShockMissilePrime;
			
			PlayerSetup.popedUpBlaster = data.popedUpBlaster;
			PlayerSetup.popedUpMissile = data.popedUpMissile;
			PlayerSetup.popedUpOrb = data.popedUpOrb;
			
			PlayerSetup.difficulty = data.difficulty;
			PlayerSetup.HasSpentStartingMoney = data.HasSpentStartingMoney;
			
			PlayerSetup.HasSeenSpeedScoringPopup = data.HasSeenSpeedScoringPopup;
			
			PlayerSetup.GhostOptionSelected = data.GhostOptionSelected;
			PlayerSetup.GhostUsername = data.GhostUsername;
			PlayerSetup.GhostRun = data.GhostRun;
			// A null GhostRun in the file becomes an empty 11 by 6 grid, so PlayerSetup.GhostRun
			// is never left null after a load.
			if (PlayerSetup.GhostRun == null) {
				PlayerSetup.GhostRun = new string[11, 6];
			}
			
			RootMenu.usernameVerified = data.usernameVerified;
			
			PlayerSetup.playerId = data.playerId;
		}
	}

}
