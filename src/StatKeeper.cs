/*
 * Collects per-run statistics in static fields and builds them into one delimited text record. The
 * record is Base64-encoded, a digit-based check value is derived from it, and both are stored in a
 * WWWForm on sendQueue. addBoost and addItem append events during play, and resetStats clears the
 * per-run strings. sendStats reads these together with many PlayerSetup and GameStartup values.
 * Nothing here sends the form; sendStats only assigns it.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System;


//This class is responsible for sending stats at the end of a playthrough
//And also storing those stats as they come in and keeping track of the current stats

public static class StatKeeper
{
	
	private static string boostString = "";
	public static string quality;
	private static string itemString = "";
	
	public static string username = "not logged in";
	public static string ghostrecording;
	public static string serial = "PreAlpha";
	public static string version = "0.0.6";
	public static string level = "";
	public static string upgraded_time = "";
	public static string total_time = "";
	public static string score = "";
	public static string died = "0";
	public static string usingkeyboard = "0";
	
	public static bool offlineMode;
	
	/// <summary>
	/// Holds the most recently built form; each sendStats call with a non-default username
	/// overwrites it.
	/// </summary>
	public static WWWForm sendQueue;
	
	public static WWWForm sendQueueSent;
	
	/// <summary>
	/// These counters are appended at the end of the record in the order smth, tmm, wasinv, pstl,
	/// srth, sth, oob, spth, which differs from declaration order; enemies in this program
	/// increment sth.
	/// </summary>
	public static int smth;
	public static int tmm;
	public static int oob;
	public static int wasinv;
	public static int pstl;
	public static int srth;
	public static int sth;
	public static int spth;
	
	/// <summary>
	/// Each boost event appends the current ghost frame counter, ending in a colon when turned on
	/// and a semicolon when off; on at frame 120 and off at 180 gives 120:180;
	/// </summary>
	public static void addBoost(bool isOn){
		if(isOn){
			boostString+=UIController.ghostFrameCounter +":";
		}else{
			boostString+=UIController.ghostFrameCounter +";";
		}
	}
	public static void addItem(string itemType, string itemId){
		
		// Records type:time:id; where time is seconds since level load minus FinishLine.LevelTime.
		itemString+= itemType + ":"+(Time.timeSinceLevelLoad - FinishLine.LevelTime).ToString() + ":" + itemId+";";
	}
	public static string lameEncrypt(string lameString){
		// Base64 of the UTF-8 bytes, so the result decodes back to the original text.
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(lameString);
		string encrypted = Convert.ToBase64String(bytes);
		
		return encrypted;
	}
	private static string createHash(string sendString){
		
		// Keeps only the digits of the Base64 text, and only the last six if there are more.
		// Example: digits ending in 234567 give 234567 + 5784891 = 6019458. If no digits remain,
		// int.Parse throws.
		string newCheckNum = Regex.Replace(sendString, "[^0-9]", "");
		int hash;
		if(newCheckNum.Length>6){
			hash = int.Parse(newCheckNum.Substring(newCheckNum.Length - 6));
		}else{
			hash = int.Parse(newCheckNum);
		}
		hash+=5784891;
		
		return hash.ToString();
		
	}
	
	public static void resetStats(){
		// Only the per-run strings are cleared; username, quality, usingkeyboard, ghostrecording
		// and the counters keep their values.
		boostString = "";
		itemString = "";
		level = "";
		upgraded_time = "";
		total_time = "";
		score = "";
		died = "0";
	}
	
	public static void sendStats(){
		

			string contentString  = "";
			// The first field is the username, or anonymous followed by the player id in offline
			// mode.
			if(!offlineMode){
				contentString += username + ";";
			}else{
				contentString += "anonymous"+PlayerSetup.playerId+";";
			}
			
			// Everything else, including encoding and queuing, happens only when username differs
			// from its default; otherwise sendQueue is left unchanged, even in offline mode.
			if (username != "not logged in") {
				contentString += version + ";";
				contentString += level + ";";
				contentString += total_time + ";";
				contentString += score + ";";
				contentString += usingkeyboard + ";";
				contentString += quality + ";";
				contentString += PlayerSetup.difficulty+ ";";
				contentString += GameStartup.PlayerOneMoney+ ";";
				// Fields within a group are separated by semicolons and groups by a caret; the
				// ghost recording and boost strings each form their own group.
				contentString += died + "^";
				contentString += ghostrecording + "^";
				contentString += boostString + "^";
				contentString += PlayerSetup.bulletMain + ";";
				contentString += PlayerSetup.bulletFront + ";";
				contentString += PlayerSetup.bulletBack + ";";
				contentString += PlayerSetup.missileFront + ";";
				contentString += PlayerSetup.missileBack + "^";
				contentString += PlayerSetup.BlasterForward + ";";
				contentString += PlayerSetup.BlasterRear + ";";
				contentString += PlayerSetup.MissileForward + ";";
				contentString += PlayerSetup.MissileRear + "^";
				// Booleans are written as 1 or 0.
				if(PlayerSetup.PrimaryWingShielding){
					contentString += "1;";
				}else{
					contentString += "0;";
				}
				if(PlayerSetup.SecondaryWingShielding){
					contentString += "1;";
				}else{
					contentString += "0;";
				}
				if(PlayerSetup.FuelSystemShielding){
					contentString += "1;";
				}else{
					contentString += "0;";
				}
				contentString += PlayerSetup.EnergyTransferShell + ";";
				contentString += PlayerSetup.ShockPhaseInverter + "^";
				contentString += PlayerSetup.CoolantPump + ";";
				contentString += PlayerSetup.OverheatRecovery + ";";
				contentString += PlayerSetup.BlastFuser + ";";
				contentString += PlayerSetup.HyperThruster + ";";
				contentString += PlayerSetup.BoostManagement + ";";
				contentString += PlayerSetup.BoostRecovery + ";";
				contentString += PlayerSetup.GravityDrive + "^";
				if(PlayerSetup.FuelSystemShieldingOwned){
					contentString += "1;";
				}else{
					contentString += "0;";
				}
				if(PlayerSetup.PrimaryWingShieldingOwned){
					contentString += "1;";
				}else{
					contentString += "0;";
				}
				if(PlayerSetup.SecondaryWingShieldingOwned){
					contentString += "1;";
				}else{
					contentString += "0;";
				}
				contentString += PlayerSetup.GravityDriveOwnedLevel + "^";
				contentString += PlayerSetup.SparkBlast + ";";
				contentString += PlayerSetup.FireBallGamma + ";";
				contentString += PlayerSetup.FusionBlastGamma + ";";
				contentString += PlayerSetup.NitroWaveGamma + ";";
				contentString += PlayerSetup.SynthesisShotGamma + ";";
				contentString += PlayerSetup.FlameThrowerBeta + ";";
				contentString += PlayerSetup.FusionBlastBeta + ";";
				contentString += PlayerSetup.FireBallBeta + ";";
				contentString += PlayerSetup.NitroWaveBeta + ";";
				contentString += PlayerSetup.NeutronBeamGamma + ";";
				contentString += PlayerSetup.AetherBlastGamma + ";";
				contentString += PlayerSetup.SynthesisShotBeta + ";";
				contentString += PlayerSetup.SunShotGamma + ";";
				contentString += PlayerSetup.IonFoamGamma + ";";
				contentString += PlayerSetup.BlueFlameThrowerBeta + ";";
				contentString += PlayerSetup.NeutronBeamBeta + ";";
				contentString += PlayerSetup.PlasmaBeamBeta + ";";
				contentString += PlayerSetup.FusionBlastAlpha + ";";
				contentString += PlayerSetup.FireBallAlpha + ";";
				contentString += PlayerSetup.NitroWaveAlpha + ";";
				contentString += PlayerSetup.CompoundShotGamma + ";";
				contentString += PlayerSetup.BoltStormBeta + ";";
				contentString += PlayerSetup.FlameThrowerAlpha + ";";
				contentString += PlayerSetup.AetherBlastBeta + ";";
				contentString += PlayerSetup.SunShotBeta + ";";
				contentString += PlayerSetup.FlashWaveBeta + ";";
				contentString += PlayerSetup.CompoundShotBeta + ";";
				contentString += PlayerSetup.IonFoamBeta + ";";
				contentString += PlayerSetup.SynthesisShotAlpha + ";";
				contentString += PlayerSetup.NeutronBeamAlpha + ";";
				contentString += PlayerSetup.BoltStormAlpha + ";";
				contentString += PlayerSetup.BlueFlameThrowerAlpha + ";";
				contentString += PlayerSetup.SunShotAlpha + ";";
				contentString += PlayerSetup.SparkBurst + ";";
				contentString += PlayerSetup.CompoundShotAlpha + ";";
				contentString += PlayerSetup.IonFoamAlpha + ";";
				contentString += PlayerSetup.PlasmaBeamAlpha + ";";
				contentString += PlayerSetup.AetherBlastAlpha + ";";
				contentString += PlayerSetup.FlashWaveAlpha + "^";
				contentString += PlayerSetup.TacticalMissileClass1 + ";";
				contentString += PlayerSetup.BallisticMissileClass1 + ";";
				contentString += PlayerSetup.ShockMissileClass1 + ";";
				contentString += PlayerSetup.TacticalMissileClass2 + ";";
				contentString += PlayerSetup.BallisticMissileClass2 + ";";
				contentString += PlayerSetup.ShockMissileClass2 + ";";
				contentString += PlayerSetup.GuidedMissile + ";";
				contentString += PlayerSetup.GuidedShockMissile + ";";
				contentString += PlayerSetup.GuidedMissilePrime + ";";
				contentString += PlayerSetup.GuidedShockMissilePrime + ";";
				contentString += PlayerSetup.TacticalMissileClass3 + ";";
				contentString += PlayerSetup.BallisticMissileClass3 + ";";
				contentString += PlayerSetup.ShockMissileClass3 + ";";
				contentString += PlayerSetup.HomingMissile + ";";
				contentString += PlayerSetup.HomingShockMissile + ";";
				contentString += PlayerSetup.HomingMissilePrime + ";";
				contentString += PlayerSetup.HomingShockMissilePrime + "^";
				contentString += PlayerSetup.GhostOptionSelected + ";";
				contentString += PlayerSetup.GhostUsername + "^";
				
				contentString += smth + ";";
				contentString += tmm + ";";
				contentString += wasinv + ";";
				contentString += pstl + ";";
				contentString += srth + ";";
				contentString += sth + ";";
				contentString += oob + ";";
				contentString += spth + "^";
				
				
				// The item log comes last and keeps its own semicolon terminators, with no closing
				// caret.
				contentString += itemString;
				
				contentString = lameEncrypt(contentString);
				
				// The check value is computed over the Base64 text, not the raw record.
				string hash = StatKeeper.createHash(contentString);
				
				WWWForm send = new WWWForm();
				send.AddField("contentstring", contentString);
				send.AddField("hash", hash);
				StatKeeper.sendQueue = send;
				
			
			}					
	}
}
