/*
 * Builds the player's ship when the scene starts by turning the static loadout in PlayerSetup into
 * visible modules and Player stats. Start can first overwrite PlayerSetup with a per-scene preset,
 * then resets the Player's tunables to base values and copies the weapon counts. It then walks
 * each upgrade tier by tier, enabling one module object and applying one additive stat step per
 * level. A fixed acceleration bonus is added last, and two StatKeeper counters are bumped when
 * shield or fire rate pass set thresholds.
 */
using UnityEngine;

public class PlayerShipBuild : MonoBehaviour {
	/// <summary>
	/// Must be assigned before Start runs, as every stat below is written straight into it.
	/// </summary>
	public Player myPlayer;
	/// <summary>
	/// Private and not marked for serialization, so the inspector cannot change it; only an edit
	/// here turns the preset block on.
	/// </summary>
	bool testing = false; //SWITCH TO TRUE FOR GOOD OLD DEBUGGING
	/// <summary>
	/// Start only ever calls SetActive(true) on these, so one left active in the scene stays
	/// visible whatever the upgrade level.
	/// </summary>
	public GameObject BlastFuser1;
	public GameObject BlastFuser2;
	public GameObject BlastFuser3;
	public GameObject BlasterForward1;
	public GameObject BlasterForward2;
	public GameObject BlasterRear1;
	public GameObject BlasterRear2;
	public GameObject BoostManagement1;
	public GameObject BoostManagement2;
	public GameObject BoostManagement3;
	public GameObject BoostRecovery1;
	public GameObject BoostRecovery2;
	public GameObject BoostRecovery3;
	public GameObject CoolantPump1;
	public GameObject CoolantPump2;
	public GameObject CoolantPump3;
	public GameObject EnergyTransferShell1;
	public GameObject EnergyTransferShell2;
	public GameObject EnergyTransferShell3;
	public GameObject FuelSystemShielding;
	public GameObject GravityDrive1;
	public GameObject GravityDrive2;
	public GameObject GravityDrive3;
	public GameObject HyperThruster1;
	public GameObject HyperThruster2;
	public GameObject HyperThruster3;
	public GameObject MissileForward1;
	public GameObject MissileForward2;
	public GameObject MissileRear1;
	public GameObject MissileRear2;
	public GameObject OverheatRecover1;
	public GameObject OverheatRecover2;
	public GameObject OverheatRecover3;
	public GameObject PrimaryWingShielding;
	public GameObject SecondaryWingShielding;
	public GameObject ShockPhaseInverter1;
	public GameObject ShockPhaseInverter2;
	public GameObject ShockPhaseInverter3;
	// Use this for initialization
	void Start () {
		// With testing on, difficulty and the three pop-up flags are forced for every scene. A
		// preset loadout is written only when the loaded scene name matches one of the listed
		// names exactly; the names differ, so at most one block runs, and any other scene keeps
		// the PlayerSetup values already set.
		if(testing == true)
		{
			PlayerSetup.difficulty = 2;
			PlayerSetup.popedUpBlaster = true;
			PlayerSetup.popedUpMissile = true;
			PlayerSetup.popedUpOrb = true;
			Debug.Log("TESTING MODE IS ACTIVATED");
			if(Application.loadedLevelName == "Terradomus - Level 1")
			{
				PlayerSetup.BlastFuser = 0;
				PlayerSetup.BlasterForward = 0;
				PlayerSetup.BlasterRear = 0;
				PlayerSetup.BoostManagement = 0;
				PlayerSetup.BoostRecovery = 0;
				PlayerSetup.CoolantPump = 0;
				PlayerSetup.EnergyTransferShell = 0;
				PlayerSetup.FuelSystemShielding =  false;
				PlayerSetup.GravityDrive = 0;
				PlayerSetup.HyperThruster = 0;
				PlayerSetup.MissileForward = 0;
				PlayerSetup.MissileRear = 0;
				PlayerSetup.OverheatRecovery = 0;
				PlayerSetup.PrimaryWingShielding = false;
				PlayerSetup.SecondaryWingShielding = false;
				PlayerSetup.ShockPhaseInverter = 0;
				
				PlayerSetup.bulletMain = 1;
				PlayerSetup.bulletFront = 0;
				PlayerSetup.bulletBack = 0;
				
				PlayerSetup.missileFront = 0;
				PlayerSetup.missileBack = 0;
			}
			if(Application.loadedLevelName == "Katora - Level 1")
			{
				PlayerSetup.BlastFuser = 0;
				PlayerSetup.BlasterForward = 0;
				PlayerSetup.BlasterRear = 1;
				PlayerSetup.BoostManagement = 1;
				PlayerSetup.BoostRecovery = 0;
				PlayerSetup.CoolantPump = 0;
				PlayerSetup.EnergyTransferShell = 0;
				PlayerSetup.FuelSystemShielding =  false;
				PlayerSetup.GravityDrive = 0;
				PlayerSetup.HyperThruster = 0;
				PlayerSetup.MissileForward = 0;
				PlayerSetup.MissileRear = 0;
				PlayerSetup.OverheatRecovery = 0;
				PlayerSetup.PrimaryWingShielding = false;
				PlayerSetup.SecondaryWingShielding = false;
				PlayerSetup.ShockPhaseInverter = 0;
				
				PlayerSetup.bulletMain = 11;
				PlayerSetup.bulletFront = 0;
				PlayerSetup.bulletBack = 1;
				
				PlayerSetup.missileFront = 0;
				PlayerSetup.missileBack = 0;
			}
			if(Application.loadedLevelName == "Debris Field - Level 1")
			{
				PlayerSetup.BlastFuser = 0;
				PlayerSetup.BlasterForward = 0;
				PlayerSetup.BlasterRear = 1;
				PlayerSetup.BoostManagement = 1;
				PlayerSetup.BoostRecovery = 0;
				PlayerSetup.CoolantPump = 0;
				PlayerSetup.EnergyTransferShell = 0;
				PlayerSetup.FuelSystemShielding =  false;
				PlayerSetup.GravityDrive = 0;
				PlayerSetup.HyperThruster = 0;
				PlayerSetup.MissileForward = 0;
				PlayerSetup.MissileRear = 0;
				PlayerSetup.OverheatRecovery = 1;
				PlayerSetup.PrimaryWingShielding = true;
				PlayerSetup.SecondaryWingShielding = false;
				PlayerSetup.ShockPhaseInverter = 0;
				
				PlayerSetup.bulletMain = 6;
				PlayerSetup.bulletFront = 0;
				PlayerSetup.bulletBack = 2;
				
				PlayerSetup.missileFront = 0;
				PlayerSetup.missileBack = 0;
			}
			if(Application.loadedLevelName == "Terradomus - Boss")
			{
				PlayerSetup.BlastFuser = 0;
				PlayerSetup.BlasterForward = 0;
				PlayerSetup.BlasterRear = 1;
				PlayerSetup.BoostManagement = 1;
				PlayerSetup.BoostRecovery = 0;
				PlayerSetup.CoolantPump = 0;
				PlayerSetup.EnergyTransferShell = 0;
				PlayerSetup.FuelSystemShielding =  false;
				PlayerSetup.GravityDrive = 0;
				PlayerSetup.HyperThruster = 0;
				PlayerSetup.MissileForward = 1;
				PlayerSetup.MissileRear = 0;
				PlayerSetup.OverheatRecovery = 1;
				PlayerSetup.PrimaryWingShielding = true;
				PlayerSetup.SecondaryWingShielding = false;
				PlayerSetup.ShockPhaseInverter = 0;
				
				PlayerSetup.bulletMain = 8;
				PlayerSetup.bulletFront = 0;
				PlayerSetup.bulletBack = 2;
				
				PlayerSetup.missileFront = 1;
				PlayerSetup.missileBack = 0;
			}
			if(Application.loadedLevelName == "Eremos - Level 1")
			{
				PlayerSetup.BlastFuser = 0;
				PlayerSetup.BlasterForward = 1;
				PlayerSetup.BlasterRear = 1;
				PlayerSetup.BoostManagement = 1;
				PlayerSetup.BoostRecovery = 0;
				PlayerSetup.CoolantPump = 0;
				PlayerSetup.EnergyTransferShell = 0;
				PlayerSetup.FuelSystemShielding =  false;
				PlayerSetup.GravityDrive = 0;
				PlayerSetup.HyperThruster = 1;
				PlayerSetup.MissileForward = 1;
				PlayerSetup.MissileRear = 0;
				PlayerSetup.OverheatRecovery = 1;
				PlayerSetup.PrimaryWingShielding = true;
				PlayerSetup.SecondaryWingShielding = false;
				PlayerSetup.ShockPhaseInverter = 0;
				
				PlayerSetup.bulletMain = 8;
				PlayerSetup.bulletFront = 11;
				PlayerSetup.bulletBack = 6;
				
				PlayerSetup.missileFront = 1;
				PlayerSetup.missileBack = 0;
			}
			if(Application.loadedLevelName == "Katora - Boss")
			{
				PlayerSetup.BlastFuser = 0;
				PlayerSetup.BlasterForward = 1;
				PlayerSetup.BlasterRear = 1;
				PlayerSetup.BoostManagement = 1;
				PlayerSetup.BoostRecovery = 1;
				PlayerSetup.CoolantPump = 0;
				PlayerSetup.EnergyTransferShell = 1;
				PlayerSetup.FuelSystemShielding =  false;
				PlayerSetup.GravityDrive = 0;
				PlayerSetup.HyperThruster = 1;
				PlayerSetup.MissileForward = 1;
				PlayerSetup.MissileRear = 0;
				PlayerSetup.OverheatRecovery = 1;
				PlayerSetup.PrimaryWingShielding = true;
				PlayerSetup.SecondaryWingShielding = false;
				PlayerSetup.ShockPhaseInverter = 0;
				
				PlayerSetup.bulletMain = 12;
				PlayerSetup.bulletFront = 5;
				PlayerSetup.bulletBack = 6;
				
				PlayerSetup.missileFront = 7;
				PlayerSetup.missileBack = 0;
			}
			if(Application.loadedLevelName == "Nimbulos - Level 1")
			{
				PlayerSetup.BlastFuser = 0;
				PlayerSetup.BlasterForward = 2;
				PlayerSetup.BlasterRear = 1;
				PlayerSetup.BoostManagement = 1;
				PlayerSetup.BoostRecovery = 1;
				PlayerSetup.CoolantPump = 1;
				PlayerSetup.EnergyTransferShell = 1;
				PlayerSetup.FuelSystemShielding =  false;
				PlayerSetup.GravityDrive = 2;
				PlayerSetup.HyperThruster = 1;
				PlayerSetup.MissileForward = 1;
				PlayerSetup.MissileRear = 1;
				PlayerSetup.OverheatRecovery = 1;
				PlayerSetup.PrimaryWingShielding = true;
				PlayerSetup.SecondaryWingShielding = false;
				PlayerSetup.ShockPhaseInverter = 1;
				
				PlayerSetup.bulletMain = 22;
				PlayerSetup.bulletFront = 3;
				PlayerSetup.bulletBack = 3;
				
				PlayerSetup.missileFront = 5;
				PlayerSetup.missileBack = 7;
			}
			if(Application.loadedLevelName == "Eremos - Level 3")
			{
				PlayerSetup.BlastFuser = 0;
				PlayerSetup.BlasterForward = 2;
				PlayerSetup.BlasterRear = 2;
				PlayerSetup.BoostManagement = 1;
				PlayerSetup.BoostRecovery = 1;
				PlayerSetup.CoolantPump = 1;
				PlayerSetup.EnergyTransferShell = 1;
				PlayerSetup.FuelSystemShielding =  true;
				PlayerSetup.GravityDrive = 3;
				PlayerSetup.HyperThruster = 1;
				PlayerSetup.MissileForward = 1;
				PlayerSetup.MissileRear = 1;
				PlayerSetup.OverheatRecovery = 2;
				PlayerSetup.PrimaryWingShielding = true;
				PlayerSetup.SecondaryWingShielding = false;
				PlayerSetup.ShockPhaseInverter = 1;
				
				PlayerSetup.bulletMain = 20;
				PlayerSetup.bulletFront = 25;
				PlayerSetup.bulletBack = 22;
				
				PlayerSetup.missileFront = 12;
				PlayerSetup.missileBack = 5;
			}
			if(Application.loadedLevelName == "Nimbulos - Level 3")
			{
				PlayerSetup.BlastFuser = 1;
				PlayerSetup.BlasterForward = 2;
				PlayerSetup.BlasterRear = 2;
				PlayerSetup.BoostManagement = 2;
				PlayerSetup.BoostRecovery = 2;
				PlayerSetup.CoolantPump = 2;
				PlayerSetup.EnergyTransferShell = 2;
				PlayerSetup.FuelSystemShielding =  true;
				PlayerSetup.GravityDrive = 3;
				PlayerSetup.HyperThruster = 2;
				PlayerSetup.MissileForward = 2;
				PlayerSetup.MissileRear = 1;
				PlayerSetup.OverheatRecovery = 2;
				PlayerSetup.PrimaryWingShielding = true;
				PlayerSetup.SecondaryWingShielding = false;
				PlayerSetup.ShockPhaseInverter = 1;
				
				PlayerSetup.bulletMain = 25;
				PlayerSetup.bulletFront = 13;
				PlayerSetup.bulletBack = 4;
				
				PlayerSetup.missileFront = 11;
				PlayerSetup.missileBack = 3;
			}
			if(Application.loadedLevelName == "Zirgonian Mega Star Ship - Level 3")
			{
				PlayerSetup.BlastFuser = 2;
				PlayerSetup.BlasterForward = 2;
				PlayerSetup.BlasterRear = 2;
				PlayerSetup.BoostManagement = 3;
				PlayerSetup.BoostRecovery = 2;
				PlayerSetup.CoolantPump = 2;
				PlayerSetup.EnergyTransferShell = 3;
				PlayerSetup.FuelSystemShielding =  true;
				PlayerSetup.GravityDrive = 3;
				PlayerSetup.HyperThruster = 3;
				PlayerSetup.MissileForward = 2;
				PlayerSetup.MissileRear = 2;
				PlayerSetup.OverheatRecovery = 3;
				PlayerSetup.PrimaryWingShielding = true;
				PlayerSetup.SecondaryWingShielding = false;
				PlayerSetup.ShockPhaseInverter = 2;
				
				PlayerSetup.bulletMain = 26;
				PlayerSetup.bulletFront = 15;
				PlayerSetup.bulletBack = 13;
				
				PlayerSetup.missileFront = 16;
				PlayerSetup.missileBack = 14;
			}
		}
		//BASE Stats no upgrades
		myPlayer.playerShield = 1.0f;
		// Together with the shield line above, these base values are written before any upgrade
		// step, so the result depends only on PlayerSetup and not on what the Player held before.
		myPlayer.cooldownWaitTime = 0.75f;		
		myPlayer.handling = 9.0f;
		myPlayer.coolingSystemEffectiveness = 1.333f;
		myPlayer.boostRefreshRate = 0.0f;
		myPlayer.boostDepleteRate = 11.0f;
		myPlayer.ShootRate = 1.0f;
		myPlayer.acceleration = 0.001f;
//---------------------------------------------------
		myPlayer.bulletMain = PlayerSetup.bulletMain;
		// The bullet and missile counts pass through without any range check.
		myPlayer.bulletFront = PlayerSetup.bulletFront;
		myPlayer.bulletBack = PlayerSetup.bulletBack;
		
		myPlayer.missileFront = PlayerSetup.missileFront;
		myPlayer.missileBack = PlayerSetup.missileBack;
		
		// Maps the level to a mount count: 0 or below gives 0, 1 enables the first object and
		// gives 1, and 2 or more enables both and gives 2. The rear missile and both blaster
		// blocks follow the same pattern.
		if(PlayerSetup.MissileForward >= 1)
		{
			MissileForward1.SetActive(true);
			myPlayer.GunMissileFront = 1;
			if(PlayerSetup.MissileForward >= 2)
			{
				MissileForward2.SetActive(true);
				myPlayer.GunMissileFront = 2;
			}
		}
		else
		{
			myPlayer.GunMissileFront = 0;
		}
		if(PlayerSetup.MissileRear >= 1)
		{
			MissileRear1.SetActive(true);
			myPlayer.GunMissileBack = 1;
			if(PlayerSetup.MissileRear >= 2)
			{
				MissileRear2.SetActive(true);
				myPlayer.GunMissileBack = 2;
			}
		}
		else
		{
			myPlayer.GunMissileBack = 0;
		}
		
		if(PlayerSetup.BlasterForward >= 1)
		{
			BlasterForward1.SetActive(true);
			myPlayer.GunBulletFront = 1;
			if(PlayerSetup.BlasterForward >= 2)
			{
				BlasterForward2.SetActive(true);
				myPlayer.GunBulletFront = 2;
			}
		}
		else
		{
			myPlayer.GunBulletFront = 0;
		}
		if(PlayerSetup.BlasterRear >= 1)
		{
			BlasterRear1.SetActive(true);
			myPlayer.GunBulletBack = 1;
			if(PlayerSetup.BlasterRear >= 2)
			{
				BlasterRear2.SetActive(true);
				myPlayer.GunBulletBack = 2;
			}
		}
		else
		{
			myPlayer.GunBulletBack = 0;
		}
		
		//Blast Fuser
		if(PlayerSetup.BlastFuser >= 1)
		{
			BlastFuser1.SetActive(true);
			// Each level adds 0.0667 to the base 1.0, so level 3 gives about 1.2001, the same
			// figure the fire-rate check at the end compares against.
			myPlayer.ShootRate += 0.0667f;		
			if(PlayerSetup.BlastFuser >= 2)
			{
				BlastFuser2.SetActive(true);
				myPlayer.ShootRate += 0.0667f;
				if(PlayerSetup.BlastFuser >= 3)
				{
					BlastFuser3.SetActive(true);
					myPlayer.ShootRate += 0.0667f;
				}
			}
		}
		//BoostManagement
		if(PlayerSetup.BoostManagement >= 1)
		{
			BoostManagement1.SetActive(true);
			// From 11.0, levels 1 to 3 give about 10.333, 9.666 and 8.999.
			myPlayer.boostDepleteRate -= 0.667f;
			if(PlayerSetup.BoostManagement >= 2)
			{
				BoostManagement2.SetActive(true);
				myPlayer.boostDepleteRate -= 0.667f;
				if(PlayerSetup.BoostManagement >= 3)
				{
					BoostManagement3.SetActive(true);
					myPlayer.boostDepleteRate -= 0.667f;
				}
			}
		}
		//BoostRecovery
		if(PlayerSetup.BoostRecovery >= 1)
		{
			BoostRecovery1.SetActive(true);
			// The base is 0, so without this upgrade the refresh rate stays 0; level 3 reaches
			// about 5.001.
			myPlayer.boostRefreshRate += 1.667f;
			if(PlayerSetup.BoostRecovery >= 2)
			{
				BoostRecovery2.SetActive(true);
				myPlayer.boostRefreshRate += 1.667f;
				if(PlayerSetup.BoostRecovery >= 3)
				{
					BoostRecovery3.SetActive(true);
					myPlayer.boostRefreshRate += 1.667f;	
				}
			}
		}
		//CoolantPump
		if(PlayerSetup.CoolantPump >= 1)
		{
			CoolantPump1.SetActive(true);
			// From 1.333, level 3 gives about 1.999.
			myPlayer.coolingSystemEffectiveness += 0.222f;
			if(PlayerSetup.CoolantPump >= 2)
			{
				CoolantPump2.SetActive(true);
				myPlayer.coolingSystemEffectiveness += 0.222f;
				if(PlayerSetup.CoolantPump >= 3)
				{
					CoolantPump3.SetActive(true);
					myPlayer.coolingSystemEffectiveness += 0.222f;	
				}
			}
		}
		//ShockPhaseInverter
		if(PlayerSetup.ShockPhaseInverter >= 1)
		{
			ShockPhaseInverter1.SetActive(true);
			// Several upgrades below also reduce the shield. At their highest, this one takes
			// 0.21, the energy transfer shell 0.228 and the three shieldings 0.26, for 0.698 in
			// all, leaving about 0.302 of the base 1.0.
			myPlayer.playerShield -= 0.07f;
			if(PlayerSetup.ShockPhaseInverter >= 2)
			{
				ShockPhaseInverter2.SetActive(true);
				myPlayer.playerShield -= 0.07f;
				if(PlayerSetup.ShockPhaseInverter >= 3)
				{
					ShockPhaseInverter3.SetActive(true);
					myPlayer.playerShield -= 0.07f;
				}
			}
		}
		//GravityDrive
		if(PlayerSetup.GravityDrive >= 2)
		{
			GravityDrive1.SetActive(true);
			myPlayer.handling += 1.0f;		
			if(PlayerSetup.GravityDrive >= 3)
			{
				GravityDrive2.SetActive(true);
				GravityDrive3.SetActive(true);
				myPlayer.handling += 1.0f;		
			}
		}
		//OverHeatRecovery
		if(PlayerSetup.OverheatRecovery >= 1)
		{
			OverheatRecover1.SetActive(true);
			// From 0.75, level 3 leaves about 0.201, and fuel system shielding adds 0.08 back for
			// about 0.281.
			myPlayer.cooldownWaitTime -= 0.183f;
			if(PlayerSetup.OverheatRecovery >= 2)
			{
				OverheatRecover2.SetActive(true);
				myPlayer.cooldownWaitTime -= 0.183f;
				if(PlayerSetup.OverheatRecovery >= 3)
				{
					OverheatRecover3.SetActive(true);
					myPlayer.cooldownWaitTime -= 0.183f;
				}
			}
		}
		//EnergyTransferShell
		if(PlayerSetup.EnergyTransferShell >= 1)
		{
			EnergyTransferShell1.SetActive(true);
			// Three levels take 0.228 from the shield, and no other stat changes.
			myPlayer.playerShield -= 0.076f;
			if(PlayerSetup.EnergyTransferShell >= 2)
			{
				EnergyTransferShell2.SetActive(true);
				myPlayer.playerShield -= 0.076f;
				if(PlayerSetup.EnergyTransferShell >= 3)
				{
					EnergyTransferShell3.SetActive(true);
					myPlayer.playerShield -= 0.076f;
				}
			}
		}
		//SHIELDS
		if(PlayerSetup.FuelSystemShielding == true)
		{
			// Each shielding flag is checked on its own and pairs a shield reduction with a cost
			// elsewhere; this one lowers acceleration and lengthens the cooldown wait.
			FuelSystemShielding.SetActive(true);
			myPlayer.playerShield -= 0.1f;
			myPlayer.acceleration -= 0.004f;
			myPlayer.cooldownWaitTime += 0.08f;
		}
		//PrimaryWingShielding
		if(PlayerSetup.PrimaryWingShielding == true)
		{
			PrimaryWingShielding.SetActive(true);
			myPlayer.playerShield -= 0.08f;
			// Cancels one gravity-drive step, so gravity drive level 3 with this shielding gives
			// 10.0 handling.
			myPlayer.handling -= 1.0f;
		}
		//SecondaryWingShielding
		if(PlayerSetup.SecondaryWingShielding == true)
		{
			SecondaryWingShielding.SetActive(true);	
			myPlayer.playerShield -= 0.08f;
			// With both acceleration-costing shieldings, acceleration drops from 0.001 to about
			// -0.007 before the thruster and flat bonuses are added. Every step is a sum, so their
			// order does not change the result.
			myPlayer.acceleration -= 0.004f;
		}
		//HyperThruster
		if(PlayerSetup.HyperThruster >= 1)
		{
			HyperThruster1.SetActive(true); 
			// Each level adds 0.1, so level 3 adds 0.3 in all.
			myPlayer.acceleration += 0.1f;
			if(PlayerSetup.HyperThruster >= 2)
			{
				HyperThruster2.SetActive(true); 
				myPlayer.acceleration += 0.1f;
				if(PlayerSetup.HyperThruster >= 3)
				{
					HyperThruster3.SetActive(true); 
					myPlayer.acceleration += 0.1f;
				}
			}
		}
		// Applied once after every upgrade. A bare ship ends at 0.04, and level 3 thrusters with
		// both costing shieldings end at 0.001 - 0.008 + 0.3 + 0.039 = 0.332.
		myPlayer.acceleration += 0.039f;
		// The reductions above bottom out at about 0.302 with every one at its highest, so only a
		// loadout at or near that maximum can meet this.
		if(myPlayer.playerShield < 0.302f)
		{
			StatKeeper.pstl++;
		}
		// Blast Fuser is the only source of extra fire rate here, and its top level gives about
		// 1.2001, so only that level can come near this check.
		if(myPlayer.ShootRate > 1.2001f)
		{
			StatKeeper.srth++;
		}
	}
}
