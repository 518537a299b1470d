/*
 * Drives the menu's display ship. FixedUpdate floats its rigidbody toward targetYposition and
 * either spins it freely or, when lockRotate is set, turns its yaw toward targetRotation by the
 * shorter way round. LateUpdate reads the static upgrade levels on PlayerSetup every frame and
 * switches on the matching child models, so the ship shows what the player has installed. Every
 * model field that a reached branch uses must be assigned. Models are only switched on here and
 * never off, so a level that drops while this object lives still shows its parts.
 */
using UnityEngine;

public class PlayerShipMenuScreen : MonoBehaviour
{
	/// <summary>
	/// Cached in Start and used by FixedUpdate, so this component needs a Rigidbody on the same
	/// object.
	/// </summary>
	private Rigidbody myRigidbody;
    public Quaternion targetRotation;
    public float targetYposition;
    public bool lockRotate = false;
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
	void Start ()
	{
		myRigidbody = rigidbody;
	}
    void FixedUpdate()
    {

        // Spring-like lift: the force grows with the gap and reverses once the ship passes the
        // target. For example, target 2 and position 0.5 give an upward push of 7.5 each step.
        myRigidbody.AddForce(0, (targetYposition-myRigidbody.position.y) * 5, 0);
            
        if(!lockRotate)
        {
            // Free spin: a constant yaw torque is added every physics step while rotation is
            // unlocked.
            myRigidbody.AddTorque(0, 2, 0);
        }
        else
        {
            // Euler y lies in 0..360, so the raw gap is wrapped into -180..180 before use. For
            // example, target 10 and current 350 give -340, plus 360 is 20, applied as an angular
            // velocity change of 20 * 0.02 * 10 = 4.
            if (targetRotation.eulerAngles.y - myRigidbody.rotation.eulerAngles.y > 180)
            {
                myRigidbody.AddTorque(0, (targetRotation.eulerAngles.y - myRigidbody.rotation.eulerAngles.y - 360) * 0.02f * 10, 0, ForceMode.VelocityChange);
            }

            else if (targetRotation.eulerAngles.y - myRigidbody.rotation.eulerAngles.y < -180)
            {
                myRigidbody.AddTorque(0, (targetRotation.eulerAngles.y - myRigidbody.rotation.eulerAngles.y + 360) * 0.02f * 10, 0, ForceMode.VelocityChange);
            }

            else
            {
                myRigidbody.AddTorque(0, (targetRotation.eulerAngles.y - myRigidbody.rotation.eulerAngles.y) * 0.02f * 10, 0, ForceMode.VelocityChange);
            }    
        }
    }

	void LateUpdate ()
	{
		// Each part has nested tiers: level 1 shows piece 1, level 2 adds piece 2 and level 3 adds
		// piece 3. A level of 0 or less shows nothing.
		if (PlayerSetup.MissileForward >= 1) {
			MissileForward1.SetActive(true);
			if (PlayerSetup.MissileForward >= 2) {
			MissileForward2.SetActive(true);
			}
		}

		if (PlayerSetup.MissileRear >= 1) {
			MissileRear1.SetActive(true);
			if (PlayerSetup.MissileRear >= 2) {
			MissileRear2.SetActive(true);
			}
		}

		if (PlayerSetup.BlasterForward >= 1) {
			BlasterForward1.SetActive(true);
			if (PlayerSetup.BlasterForward >= 2) {
			BlasterForward2.SetActive(true);
			}
		}

		if (PlayerSetup.BlasterRear >= 1) {
			BlasterRear1.SetActive(true);
			if (PlayerSetup.BlasterRear >= 2) {
			BlasterRear2.SetActive(true);
			}
		}

		if (PlayerSetup.BlastFuser >= 1) {
			BlastFuser1.SetActive(true);
			if (PlayerSetup.BlastFuser >= 2) {
			BlastFuser2.SetActive(true);
				if (PlayerSetup.BlastFuser >= 3) {
				BlastFuser3.SetActive(true);
				}
			}
		}

		if (PlayerSetup.BoostManagement >= 1) {
			BoostManagement1.SetActive(true);
			if (PlayerSetup.BoostManagement >= 2) {
			BoostManagement2.SetActive(true);
				if (PlayerSetup.BoostManagement >= 3) {
				BoostManagement3.SetActive(true);
				}
			}
		}

		if (PlayerSetup.BoostRecovery >= 1) {
			BoostRecovery1.SetActive(true);
			if (PlayerSetup.BoostRecovery >= 2) {
			BoostRecovery2.SetActive(true);
				if (PlayerSetup.BoostRecovery >= 3) {
				BoostRecovery3.SetActive(true);
				}
			}
		}

		if (PlayerSetup.CoolantPump >= 1) {
			CoolantPump1.SetActive(true);
			if (PlayerSetup.CoolantPump >= 2) {
			CoolantPump2.SetActive(true);
				if (PlayerSetup.CoolantPump >= 3) {
				CoolantPump3.SetActive(true);
				}
			}
		}

		if (PlayerSetup.ShockPhaseInverter >= 1) {
			ShockPhaseInverter1.SetActive(true);
			if (PlayerSetup.ShockPhaseInverter >= 2) {
			ShockPhaseInverter2.SetActive(true);
				if (PlayerSetup.ShockPhaseInverter >= 3) {
				ShockPhaseInverter3.SetActive(true);
				}
			}
		}

		// Gravity drive is offset from the other parts: level 1 shows nothing, level 2 shows piece
		// 1, and level 3 shows pieces 2 and 3 together.
		if (PlayerSetup.GravityDrive >= 2) {
			GravityDrive1.SetActive(true);
				if (PlayerSetup.GravityDrive >= 3) {
				GravityDrive2.SetActive(true);
				GravityDrive3.SetActive(true);
				}
		}

		if (PlayerSetup.OverheatRecovery >= 1) {
			OverheatRecover1.SetActive(true);
			if (PlayerSetup.OverheatRecovery >= 2) {
			OverheatRecover2.SetActive(true);
				if (PlayerSetup.OverheatRecovery >= 3) {
				OverheatRecover3.SetActive(true);
				}
			}
		}

		if (PlayerSetup.EnergyTransferShell >= 1) {
			EnergyTransferShell1.SetActive(true);
			if (PlayerSetup.EnergyTransferShell >= 2) {
			EnergyTransferShell2.SetActive(true);
				if (PlayerSetup.EnergyTransferShell >= 3) {
				EnergyTransferShell3.SetActive(true);
				}
			}
		}

		// The shielding upgrades are plain on/off flags with a single model each.
		if (PlayerSetup.FuelSystemShielding == true) {
			FuelSystemShielding.SetActive(true);

		}

		if (PlayerSetup.PrimaryWingShielding == true) {
			PrimaryWingShielding.SetActive(true);
		}

		if (PlayerSetup.SecondaryWingShielding == true) {
			SecondaryWingShielding.SetActive(true);
		}

		if (PlayerSetup.HyperThruster >= 1) {
			HyperThruster1.SetActive(true);
			if (PlayerSetup.HyperThruster >= 2) {
			HyperThruster2.SetActive(true);
				if (PlayerSetup.HyperThruster >= 3) {
				HyperThruster3.SetActive(true);
				}
			}

		}
	}
}
