/*
 * Switches a menu between three screens (main, equipment and projectile shop) and keeps a money
 * label and a ship power rank label up to date. Each public Load method starts a coroutine with
 * the same pattern: deactivate the other screens' objects and cameras, wait briefly, activate the
 * target screen's objects, wait again, then turn on the target camera last. The rank comes from
 * shipRank, which reads launcher counts, type indices and upgrade levels from static fields on
 * PlayerSetup, writes the result back into PlayerSetup.shipRank and shows it on the rank label.
 * Start and the main-screen switch both recompute the rank and refresh the money label from
 * GameStartup.PlayerOneMoney. The main-screen switch also calls DataManagement.Save before hiding
 * anything.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Every reference field below is used without a null check, so each must be set before Start runs
/// or a Load method is called; an unset one makes the SetActive or text access throw.
/// </summary>
public class LoadBridge : MonoBehaviour
{
    /// <summary>
    /// Shows "$" followed by GameStartup.PlayerOneMoney. It is written only in Start and in
    /// LoadMain, so while the equipment or projectile screen is showing it keeps the value from the
    /// last of those two.
    /// </summary>
    public UILabel money;
    /// <summary>
    /// Written only by shipRank, as the rounded rank followed by a percent sign after a coloured
    /// caption.
    /// </summary>
    public UILabel rank;
    /// <summary>
    /// Equipment screen content. LoadEquip switches it on; LoadMain and LoadPro switch it off.
    /// </summary>
    public GameObject Equipment;
    /// <summary>
    /// Turned on as the final step of LoadEquip, at least one frame after Equipment and EquipMain
    /// become active.
    /// </summary>
    public GameObject EquipmentCamera;
    /// <summary>
    /// Main screen content. Start does not touch it, so its state at startup is whatever the scene
    /// holds.
    /// </summary>
    public GameObject Main;
    /// <summary>
    /// Start activates this camera directly with no wait. The switches turn it off as their first
    /// step when leaving and on as their last step when returning.
    /// </summary>
    public GameObject MainCamera;
    /// <summary>
    /// Shared by the main and equipment screens: both LoadEquip and LoadMain activate it, and
    /// LoadPro is the only switch that deactivates it.
    /// </summary>
    public GameObject EquipMain;
    /// <summary>
    /// Projectile shop content. It is hidden by LoadEquip and LoadMain and shown by LoadPro.
    /// </summary>
    public GameObject Projectiles;
    /// <summary>
    /// Activated at the end of LoadPro and deactivated by LoadMain.
    /// </summary>
    public GameObject ProjectilesCamera;
    /// <summary>
    /// Its startUp is called at the end of LoadPro, once Projectiles and ProjectilesCamera are both
    /// active, on every entry to the projectile screen.
    /// </summary>
    public ProjectileShop myProjectileShop;

    /// <summary>
    /// StartCoroutine returns at once, and the screen change completes over the following frames.
    /// Calling another Load method before then starts a second coroutine without stopping this one,
    /// so the remaining steps of both still run in frame order.
    /// </summary>
    public void LoadEquipment () 
    {
        StartCoroutine( LoadEquip() );
        //Load Equipment
    }
    /// <summary>
    /// Besides switching screens, the coroutine recomputes the rank, saves through DataManagement
    /// and refreshes the money label, all synchronously inside this call before its first wait.
    /// </summary>
    public void LoadMainMenu () 
    {
        StartCoroutine(LoadMain() );
        //Load Main Camera
    }
    /// <summary>
    /// myProjectileShop.startUp runs only at the end of the coroutine. Because each WaitForSeconds
    /// resumes no earlier than a later frame, that is at least two frames after this call returns.
    /// </summary>
    public void LoadProjectile () 
    {
        StartCoroutine(LoadPro() );
    }
    /// <summary>
    /// Runs once when the component starts. shipRank fills the rank label from the current
    /// PlayerSetup values before anything is shown.
    /// </summary>
    void Start ()
    {
        shipRank();
        // The "$" prefix format is repeated in LoadMain. Both places must change together for the
        // label to look the same after returning to the main screen.
        money.text = "$" + GameStartup.PlayerOneMoney.ToString();
        // Only this camera is switched on here. The other cameras keep whatever state the scene
        // gave them.
        MainCamera.SetActive(true);
    }
    /// <summary>
    /// The hide, show and camera steps fall on at least three separate frames, because each
    /// WaitForSeconds yield resumes no earlier than the next frame. The equipment camera comes on
    /// only after its content has been active for at least one frame.
    /// </summary>
    IEnumerator LoadEquip()
    {
        MainCamera.SetActive(false);
        Main.SetActive(false);
        // Projectiles is hidden in case the switch comes from the projectile shop. The main
        // objects are hidden in case it comes from the main screen.
        Projectiles.SetActive(false);
        // The delay is short, but it still moves the show step onto a later frame than the hide
        // step.
        yield return new WaitForSeconds (0.01f);
        Equipment.SetActive(true);
        // EquipMain stays active here because the main screen also uses it. It matters only when
        // arriving from the projectile shop, where LoadPro turned it off.
        EquipMain.SetActive(true);
        // Second wait: the camera activation lands at least one further frame after the content.
        yield return new WaitForSeconds(0.001f);
        EquipmentCamera.SetActive(true);
    }
    /// <summary>
    /// Every step before the first yield runs synchronously inside LoadMainMenu, so the rank, the
    /// save and the money text are all updated before any object is hidden.
    /// </summary>
    IEnumerator LoadMain()
    {

        // Recomputing here lets the rank label reflect any PlayerSetup changes made on the
        // equipment or projectile screens.
        shipRank();
        // Called on every LoadMain run. It comes after shipRank, so any code reading
        // PlayerSetup.shipRank during the save sees the freshly computed value.
        DataManagement.Save();
        // Both other screens' objects and cameras are turned off whichever screen was showing, so
        // this switch works from either one.
        EquipmentCamera.SetActive(false);
        Equipment.SetActive(false);
        Projectiles.SetActive(false);
        ProjectilesCamera.SetActive(false);
        // Picks up any change to GameStartup.PlayerOneMoney since Start or the previous return to
        // this screen.
        money.text = "$" + GameStartup.PlayerOneMoney.ToString();
        yield return new WaitForSeconds (0.01f);
        
        // EquipMain must be re-activated here because LoadPro turns it off.
        Main.SetActive(true);
        EquipMain.SetActive(true);
        yield return new WaitForSeconds(0.001f);
        // The main camera is the last step, at least two frames after this coroutine started.
        MainCamera.SetActive(true);
    }
     /// <summary>
     /// The only switch that also deactivates EquipMain, so no object from the main or equipment
     /// screens remains active on the projectile screen.
     /// </summary>
     IEnumerator LoadPro()
    {
        EquipmentCamera.SetActive(false);
        Equipment.SetActive(false);
        MainCamera.SetActive(false);
        Main.SetActive(false);
        // Without this, EquipMain would stay visible over the projectile shop, since the other two
        // switches leave it on.
        EquipMain.SetActive(false);
        yield return new WaitForSeconds (0.01f);
        // Only the content and camera are shown here. EquipMain is not re-activated until LoadMain
        // or LoadEquip runs.
        Projectiles.SetActive(true);
        yield return new WaitForSeconds(0.001f);
        ProjectilesCamera.SetActive(true);
        // Runs after both waits and after the camera is active. Whatever setup it performs is
        // repeated on each entry to this screen, not only the first.
        myProjectileShop.startUp();
    }
    /// <summary>
    /// Builds the rank from scratch. It adds a base amount for each counted launcher plus a
    /// per-type bonus found by a chain of equality tests, a fixed amount per upgrade level and the
    /// main gun's type bonus, then scales and rounds. Example: MissileForward 2 with missileFront 3
    /// gives 4.4; BlasterForward 1 with bulletFront 15 gives 5; BlastFuser 3 gives 2.1; bulletMain
    /// 4 gives 1.8. The total 13.3 times 1.510574 is 20.09, shown as 20%.
    /// </summary>
    void shipRank()
    {
        // The reset is required because every later step uses +=. Without it each call would add
        // onto the previous rank.
        PlayerSetup.shipRank = 0f;
        // Front missiles: a count of 1 adds one base point plus the type bonus, and a count of 2
        // or more adds that pair a second time. Counts above 2 add nothing further. Zero or
        // negative counts skip the whole block, so missileFront is ignored then.
        if(PlayerSetup.MissileForward >= 1)
        {
            // Base value for the first front missile, the same for every type.
            PlayerSetup.shipRank += 1f;
            // Type bonus for indices 1 to 17. Every value in this table is a multiple of 0.4
            // between 0.4 and 2. An index outside 1 to 17 matches no branch and adds only the
            // base.
            if(PlayerSetup.missileFront == 1)
            {
                PlayerSetup.shipRank += 0.4f;
            }
            else if(PlayerSetup.missileFront == 2)
            {
                PlayerSetup.shipRank += 0.8f;
            }
            else if(PlayerSetup.missileFront == 3)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.missileFront == 4)
            {
                PlayerSetup.shipRank += 0.4f;
            }
            else if(PlayerSetup.missileFront == 5)
            {
                PlayerSetup.shipRank += 0.8f;
            }
            else if(PlayerSetup.missileFront == 6)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.missileFront == 7)
            {
                PlayerSetup.shipRank += 0.4f;
            }
            else if(PlayerSetup.missileFront == 8)
            {
                PlayerSetup.shipRank += 0.8f;
            }
            else if(PlayerSetup.missileFront == 9)
            {
                // Example: MissileForward 1 with missileFront 9 gives 1 + 1.6 = 2.6 before
                // scaling.
                PlayerSetup.shipRank += 1.6f;
            }
            else if(PlayerSetup.missileFront == 10)
            {
                PlayerSetup.shipRank += 0.8f;
            }
            else if(PlayerSetup.missileFront == 11)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.missileFront == 12)
            {
                PlayerSetup.shipRank += 0.8f;
            }
            else if(PlayerSetup.missileFront == 13)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.missileFront == 14)
            {
                PlayerSetup.shipRank += 1.6f;
            }
            else if(PlayerSetup.missileFront == 15)
            {
                // Types 15 and 17 carry the highest missile bonus, 2, so one missile of either
                // type adds 3 before scaling.
                PlayerSetup.shipRank += 2f;
            }
            else if(PlayerSetup.missileFront == 16)
            {
                PlayerSetup.shipRank += 1.6f;
            }
            else if(PlayerSetup.missileFront == 17)
            {
                PlayerSetup.shipRank += 2f;
            }
            // Second front missile: the same base and type table again, so for a given type two
            // launchers contribute exactly double what one does.
            if(PlayerSetup.MissileForward >= 2)
            {
                PlayerSetup.shipRank += 1f;
                
                // This table repeats the one above entry for entry, and the rear missile blocks
                // use the same values. To keep front, rear, first and second launchers consistent,
                // a change to one type's value has to be made in all four copies.
                if(PlayerSetup.missileFront == 1)
                {
                    PlayerSetup.shipRank += 0.4f;
                }
                else if(PlayerSetup.missileFront == 2)
                {
                    PlayerSetup.shipRank += 0.8f;
                }
                else if(PlayerSetup.missileFront == 3)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.missileFront == 4)
                {
                    PlayerSetup.shipRank += 0.4f;
                }
                else if(PlayerSetup.missileFront == 5)
                {
                    PlayerSetup.shipRank += 0.8f;
                }
                else if(PlayerSetup.missileFront == 6)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.missileFront == 7)
                {
                    PlayerSetup.shipRank += 0.4f;
                }
                else if(PlayerSetup.missileFront == 8)
                {
                    PlayerSetup.shipRank += 0.8f;
                }
                else if(PlayerSetup.missileFront == 9)
                {
                    PlayerSetup.shipRank += 1.6f;
                }
                else if(PlayerSetup.missileFront == 10)
                {
                    PlayerSetup.shipRank += 0.8f;
                }
                else if(PlayerSetup.missileFront == 11)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.missileFront == 12)
                {
                    PlayerSetup.shipRank += 0.8f;
                }
                else if(PlayerSetup.missileFront == 13)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.missileFront == 14)
                {
                    PlayerSetup.shipRank += 1.6f;
                }
                else if(PlayerSetup.missileFront == 15)
                {
                    PlayerSetup.shipRank += 2f;
                }
                else if(PlayerSetup.missileFront == 16)
                {
                    PlayerSetup.shipRank += 1.6f;
                }
                else if(PlayerSetup.missileFront == 17)
                {
                    PlayerSetup.shipRank += 2f;
                }
            }
        }
        // Rear missiles follow the front rules exactly, with MissileRear as the count and
        // missileBack as the type index.
        if(PlayerSetup.MissileRear >= 1)
        {
            // Base value for the first rear missile, added before the type bonus and only when
            // MissileRear is at least 1.
            PlayerSetup.shipRank += 1f;
            if(PlayerSetup.missileBack == 1)
            {
                PlayerSetup.shipRank += 0.4f;
            }
            else if(PlayerSetup.missileBack == 2)
            {
                PlayerSetup.shipRank += 0.8f;
            }
            else if(PlayerSetup.missileBack == 3)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.missileBack == 4)
            {
                PlayerSetup.shipRank += 0.4f;
            }
            else if(PlayerSetup.missileBack == 5)
            {
                PlayerSetup.shipRank += 0.8f;
            }
            else if(PlayerSetup.missileBack == 6)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.missileBack == 7)
            {
                PlayerSetup.shipRank += 0.4f;
            }
            else if(PlayerSetup.missileBack == 8)
            {
                PlayerSetup.shipRank += 0.8f;
            }
            else if(PlayerSetup.missileBack == 9)
            {
                PlayerSetup.shipRank += 1.6f;
            }
            else if(PlayerSetup.missileBack == 10)
            {
                PlayerSetup.shipRank += 0.8f;
            }
            else if(PlayerSetup.missileBack == 11)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.missileBack == 12)
            {
                PlayerSetup.shipRank += 0.8f;
            }
            else if(PlayerSetup.missileBack == 13)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.missileBack == 14)
            {
                PlayerSetup.shipRank += 1.6f;
            }
            else if(PlayerSetup.missileBack == 15)
            {
                PlayerSetup.shipRank += 2f;
            }
            else if(PlayerSetup.missileBack == 16)
            {
                PlayerSetup.shipRank += 1.6f;
            }
            else if(PlayerSetup.missileBack == 17)
            {
                PlayerSetup.shipRank += 2f;
            }
            // Example: MissileRear 2 with missileBack 15 adds (1 + 2) twice, 6, the most a missile
            // mount can contribute.
            if(PlayerSetup.MissileRear >= 2)
            {
                PlayerSetup.shipRank += 1f;
                if(PlayerSetup.missileBack == 1)
                {
                    PlayerSetup.shipRank += 0.4f;
                }
                else if(PlayerSetup.missileBack == 2)
                {
                    PlayerSetup.shipRank += 0.8f;
                }
                else if(PlayerSetup.missileBack == 3)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.missileBack == 4)
                {
                    PlayerSetup.shipRank += 0.4f;
                }
                else if(PlayerSetup.missileBack == 5)
                {
                    PlayerSetup.shipRank += 0.8f;
                }
                else if(PlayerSetup.missileBack == 6)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.missileBack == 7)
                {
                    PlayerSetup.shipRank += 0.4f;
                }
                else if(PlayerSetup.missileBack == 8)
                {
                    PlayerSetup.shipRank += 0.8f;
                }
                else if(PlayerSetup.missileBack == 9)
                {
                    PlayerSetup.shipRank += 1.6f;
                }
                else if(PlayerSetup.missileBack == 10)
                {
                    PlayerSetup.shipRank += 0.8f;
                }
                else if(PlayerSetup.missileBack == 11)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.missileBack == 12)
                {
                    PlayerSetup.shipRank += 0.8f;
                }
                else if(PlayerSetup.missileBack == 13)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.missileBack == 14)
                {
                    PlayerSetup.shipRank += 1.6f;
                }
                else if(PlayerSetup.missileBack == 15)
                {
                    PlayerSetup.shipRank += 2f;
                }
                else if(PlayerSetup.missileBack == 16)
                {
                    PlayerSetup.shipRank += 1.6f;
                }
                else if(PlayerSetup.missileBack == 17)
                {
                    PlayerSetup.shipRank += 2f;
                }
            }
        }
        // Front blasters weigh more than missiles. The base is 2 per blaster instead of 1, and the
        // bulletFront table covers indices 1 to 39 with values that are multiples of 0.6 from 0.6
        // to 3.
        if(PlayerSetup.BlasterForward >= 1)
        {
            PlayerSetup.shipRank += 2f;
            // An index outside 1 to 39 matches no branch and adds only the base 2.
            if(PlayerSetup.bulletFront == 1)
            {
                PlayerSetup.shipRank += 0.6f;
            }
            else if(PlayerSetup.bulletFront == 2)
            {
                PlayerSetup.shipRank += 0.6f;
            }
            else if(PlayerSetup.bulletFront == 3)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletFront == 4)
            {
                PlayerSetup.shipRank += 1.8f;
            }
            else if(PlayerSetup.bulletFront == 5)
            {
                PlayerSetup.shipRank += 0.6f;
            }
            else if(PlayerSetup.bulletFront == 6)
            {
                PlayerSetup.shipRank += 0.6f;
            }
            else if(PlayerSetup.bulletFront == 7)
            {
                PlayerSetup.shipRank += 1.8f;
            }
            
            else if(PlayerSetup.bulletFront == 8)
            {
                PlayerSetup.shipRank += 0.6f;
            }
            else if(PlayerSetup.bulletFront == 9)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletFront == 10)
            {
                PlayerSetup.shipRank += 1.8f;
            }
            else if(PlayerSetup.bulletFront == 11)
            {
                PlayerSetup.shipRank += 0.6f;
            }
            else if(PlayerSetup.bulletFront == 12)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletFront == 13)
            {
                PlayerSetup.shipRank += 2.4f;
            }
            else if(PlayerSetup.bulletFront == 14)
            {
                PlayerSetup.shipRank += 1.8f;
            }
            else if(PlayerSetup.bulletFront == 15)
            {
                PlayerSetup.shipRank += 3f;
            }
            else if(PlayerSetup.bulletFront == 16)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletFront == 17)
            {
                PlayerSetup.shipRank += 1.8f;
            }
            else if(PlayerSetup.bulletFront == 18)
            {
                PlayerSetup.shipRank += 3f;
            }
            else if(PlayerSetup.bulletFront == 19)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletFront == 20)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletFront == 21)
            {
                PlayerSetup.shipRank += 2.4f;
            }
            else if(PlayerSetup.bulletFront == 22)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletFront == 23)
            {
                PlayerSetup.shipRank += 2.4f;
            }
            else if(PlayerSetup.bulletFront == 24)
            {
                PlayerSetup.shipRank += 3f;
            }
            else if(PlayerSetup.bulletFront == 25)
            {
                PlayerSetup.shipRank += 1.8f;
            }
            else if(PlayerSetup.bulletFront == 26)
            {
                PlayerSetup.shipRank += 2.4f;
            }
            else if(PlayerSetup.bulletFront == 27)
            {
                PlayerSetup.shipRank += 3f;
            }
            else if(PlayerSetup.bulletFront == 28)
            {
                PlayerSetup.shipRank += 2.4f;
            }
            else if(PlayerSetup.bulletFront == 29)
            {
                // The integer 3 converts to float here and adds exactly the same amount as the 3f
                // entries.
                PlayerSetup.shipRank += 3;
            }
            else if(PlayerSetup.bulletFront == 30)
            {
                PlayerSetup.shipRank += 3f;
            }
            else if(PlayerSetup.bulletFront == 31)
            {
                PlayerSetup.shipRank += 1.8f;
            }
            else if(PlayerSetup.bulletFront == 32)
            {
                PlayerSetup.shipRank += 2.4f;
            }
            else if(PlayerSetup.bulletFront == 33)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletFront == 34)
            {
                PlayerSetup.shipRank += 2.4f;
            }
            else if(PlayerSetup.bulletFront == 35)
            {
                PlayerSetup.shipRank += 3f;
            }
            else if(PlayerSetup.bulletFront == 36)
            {
                PlayerSetup.shipRank += 0.6f;
            }
            else if(PlayerSetup.bulletFront == 37)
            {
                PlayerSetup.shipRank += 1.8f;
            }
            else if(PlayerSetup.bulletFront == 38)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletFront == 39)
            {
                PlayerSetup.shipRank += 2.4f;
            }
            // A second front blaster adds the base and type bonus again. For bulletFront 13 that
            // is (2 + 2.4) twice, 8.8 before scaling.
            if(PlayerSetup.BlasterForward >= 2)
            {
                PlayerSetup.shipRank += 2f;
                
                // Same 39 values as the first-blaster table. The bulletBack and bulletMain tables
                // below repeat them too, five copies in all.
                if(PlayerSetup.bulletFront == 1)
                {
                    PlayerSetup.shipRank += 0.6f;
                }
                else if(PlayerSetup.bulletFront == 2)
                {
                    PlayerSetup.shipRank += 0.6f;
                }
                else if(PlayerSetup.bulletFront == 3)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletFront == 4)
                {
                    PlayerSetup.shipRank += 1.8f;
                }
                else if(PlayerSetup.bulletFront == 5)
                {
                    PlayerSetup.shipRank += 0.6f;
                }
                else if(PlayerSetup.bulletFront == 6)
                {
                    PlayerSetup.shipRank += 0.6f;
                }
                else if(PlayerSetup.bulletFront == 7)
                {
                    PlayerSetup.shipRank += 1.8f;
                }
                
                else if(PlayerSetup.bulletFront == 8)
                {
                    PlayerSetup.shipRank += 0.6f;
                }
                else if(PlayerSetup.bulletFront == 9)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletFront == 10)
                {
                    PlayerSetup.shipRank += 1.8f;
                }
                else if(PlayerSetup.bulletFront == 11)
                {
                    PlayerSetup.shipRank += 0.6f;
                }
                else if(PlayerSetup.bulletFront == 12)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletFront == 13)
                {
                    PlayerSetup.shipRank += 2.4f;
                }
                else if(PlayerSetup.bulletFront == 14)
                {
                    PlayerSetup.shipRank += 1.8f;
                }
                else if(PlayerSetup.bulletFront == 15)
                {
                    PlayerSetup.shipRank += 3f;
                }
                else if(PlayerSetup.bulletFront == 16)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletFront == 17)
                {
                    PlayerSetup.shipRank += 1.8f;
                }
                else if(PlayerSetup.bulletFront == 18)
                {
                    PlayerSetup.shipRank += 3f;
                }
                else if(PlayerSetup.bulletFront == 19)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletFront == 20)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletFront == 21)
                {
                    PlayerSetup.shipRank += 2.4f;
                }
                else if(PlayerSetup.bulletFront == 22)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletFront == 23)
                {
                    PlayerSetup.shipRank += 2.4f;
                }
                else if(PlayerSetup.bulletFront == 24)
                {
                    PlayerSetup.shipRank += 3f;
                }
                else if(PlayerSetup.bulletFront == 25)
                {
                    PlayerSetup.shipRank += 1.8f;
                }
                else if(PlayerSetup.bulletFront == 26)
                {
                    PlayerSetup.shipRank += 2.4f;
                }
                else if(PlayerSetup.bulletFront == 27)
                {
                    PlayerSetup.shipRank += 3f;
                }
                else if(PlayerSetup.bulletFront == 28)
                {
                    PlayerSetup.shipRank += 2.4f;
                }
                else if(PlayerSetup.bulletFront == 29)
                {
                    PlayerSetup.shipRank += 3;
                }
                else if(PlayerSetup.bulletFront == 30)
                {
                    PlayerSetup.shipRank += 3f;
                }
                else if(PlayerSetup.bulletFront == 31)
                {
                    PlayerSetup.shipRank += 1.8f;
                }
                else if(PlayerSetup.bulletFront == 32)
                {
                    PlayerSetup.shipRank += 2.4f;
                }
                else if(PlayerSetup.bulletFront == 33)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletFront == 34)
                {
                    PlayerSetup.shipRank += 2.4f;
                }
                else if(PlayerSetup.bulletFront == 35)
                {
                    PlayerSetup.shipRank += 3f;
                }
                else if(PlayerSetup.bulletFront == 36)
                {
                    PlayerSetup.shipRank += 0.6f;
                }
                else if(PlayerSetup.bulletFront == 37)
                {
                    PlayerSetup.shipRank += 1.8f;
                }
                else if(PlayerSetup.bulletFront == 38)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletFront == 39)
                {
                    PlayerSetup.shipRank += 2.4f;
                    }
                
            }
        }
        // Rear blasters follow the same rules as front ones, with BlasterRear as the count and
        // bulletBack as the type index.
        if(PlayerSetup.BlasterRear >= 1)
        {
            // Base value for the first rear blaster, the same 2 as on the front mount.
            PlayerSetup.shipRank += 2f;
            if(PlayerSetup.bulletBack == 1)
            {
                PlayerSetup.shipRank += 0.6f;
            }
            else if(PlayerSetup.bulletBack == 2)
            {
                PlayerSetup.shipRank += 0.6f;
            }
            else if(PlayerSetup.bulletBack == 3)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletBack == 4)
            {
                PlayerSetup.shipRank += 1.8f;
            }
            else if(PlayerSetup.bulletBack == 5)
            {
                PlayerSetup.shipRank += 0.6f;
            }
            else if(PlayerSetup.bulletBack == 6)
            {
                PlayerSetup.shipRank += 0.6f;
            }
            else if(PlayerSetup.bulletBack == 7)
            {
                PlayerSetup.shipRank += 1.8f;
            }
            
            else if(PlayerSetup.bulletBack == 8)
            {
                PlayerSetup.shipRank += 0.6f;
            }
            else if(PlayerSetup.bulletBack == 9)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletBack == 10)
            {
                PlayerSetup.shipRank += 1.8f;
            }
            else if(PlayerSetup.bulletBack == 11)
            {
                PlayerSetup.shipRank += 0.6f;
            }
            else if(PlayerSetup.bulletBack == 12)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletBack == 13)
            {
                PlayerSetup.shipRank += 2.4f;
            }
            else if(PlayerSetup.bulletBack == 14)
            {
                PlayerSetup.shipRank += 1.8f;
            }
            else if(PlayerSetup.bulletBack == 15)
            {
                PlayerSetup.shipRank += 3f;
            }
            else if(PlayerSetup.bulletBack == 16)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletBack == 17)
            {
                PlayerSetup.shipRank += 1.8f;
            }
            else if(PlayerSetup.bulletBack == 18)
            {
                PlayerSetup.shipRank += 3f;
            }
            else if(PlayerSetup.bulletBack == 19)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletBack == 20)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletBack == 21)
            {
                PlayerSetup.shipRank += 2.4f;
            }
            else if(PlayerSetup.bulletBack == 22)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletBack == 23)
            {
                PlayerSetup.shipRank += 2.4f;
            }
            else if(PlayerSetup.bulletBack == 24)
            {
                PlayerSetup.shipRank += 3f;
            }
            else if(PlayerSetup.bulletBack == 25)
            {
                PlayerSetup.shipRank += 1.8f;
            }
            else if(PlayerSetup.bulletBack == 26)
            {
                PlayerSetup.shipRank += 2.4f;
            }
            else if(PlayerSetup.bulletBack == 27)
            {
                PlayerSetup.shipRank += 3f;
            }
            else if(PlayerSetup.bulletBack == 28)
            {
                PlayerSetup.shipRank += 2.4f;
            }
            else if(PlayerSetup.bulletBack == 29)
            {
                PlayerSetup.shipRank += 3;
            }
            else if(PlayerSetup.bulletBack == 30)
            {
                PlayerSetup.shipRank += 3f;
            }
            else if(PlayerSetup.bulletBack == 31)
            {
                PlayerSetup.shipRank += 1.8f;
            }
            else if(PlayerSetup.bulletBack == 32)
            {
                PlayerSetup.shipRank += 2.4f;
            }
            else if(PlayerSetup.bulletBack == 33)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletBack == 34)
            {
                PlayerSetup.shipRank += 2.4f;
            }
            else if(PlayerSetup.bulletBack == 35)
            {
                PlayerSetup.shipRank += 3f;
            }
            else if(PlayerSetup.bulletBack == 36)
            {
                PlayerSetup.shipRank += 0.6f;
            }
            else if(PlayerSetup.bulletBack == 37)
            {
                PlayerSetup.shipRank += 1.8f;
            }
            else if(PlayerSetup.bulletBack == 38)
            {
                PlayerSetup.shipRank += 1.2f;
            }
            else if(PlayerSetup.bulletBack == 39)
            {
                PlayerSetup.shipRank += 2.4f;
            }
            // With two rear blasters on a type worth 3, the mount adds (2 + 3) twice, 10, the
            // largest amount any launcher mount contributes.
            if(PlayerSetup.BlasterRear >= 2)
            {
                PlayerSetup.shipRank += 2f;
                
                if(PlayerSetup.bulletBack == 1)
                {
                    PlayerSetup.shipRank += 0.6f;
                }
                else if(PlayerSetup.bulletBack == 2)
                {
                    PlayerSetup.shipRank += 0.6f;
                }
                else if(PlayerSetup.bulletBack == 3)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletBack == 4)
                {
                    PlayerSetup.shipRank += 1.8f;
                }
                else if(PlayerSetup.bulletBack == 5)
                {
                    PlayerSetup.shipRank += 0.6f;
                }
                else if(PlayerSetup.bulletBack == 6)
                {
                    PlayerSetup.shipRank += 0.6f;
                }
                else if(PlayerSetup.bulletBack == 7)
                {
                    PlayerSetup.shipRank += 1.8f;
                }
                
                else if(PlayerSetup.bulletBack == 8)
                {
                    PlayerSetup.shipRank += 0.6f;
                }
                else if(PlayerSetup.bulletBack == 9)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletBack == 10)
                {
                    PlayerSetup.shipRank += 1.8f;
                }
                else if(PlayerSetup.bulletBack == 11)
                {
                    PlayerSetup.shipRank += 0.6f;
                }
                else if(PlayerSetup.bulletBack == 12)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletBack == 13)
                {
                    PlayerSetup.shipRank += 2.4f;
                }
                else if(PlayerSetup.bulletBack == 14)
                {
                    PlayerSetup.shipRank += 1.8f;
                }
                else if(PlayerSetup.bulletBack == 15)
                {
                    PlayerSetup.shipRank += 3f;
                }
                else if(PlayerSetup.bulletBack == 16)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletBack == 17)
                {
                    PlayerSetup.shipRank += 1.8f;
                }
                else if(PlayerSetup.bulletBack == 18)
                {
                    PlayerSetup.shipRank += 3f;
                }
                else if(PlayerSetup.bulletBack == 19)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletBack == 20)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletBack == 21)
                {
                    PlayerSetup.shipRank += 2.4f;
                }
                else if(PlayerSetup.bulletBack == 22)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletBack == 23)
                {
                    PlayerSetup.shipRank += 2.4f;
                }
                else if(PlayerSetup.bulletBack == 24)
                {
                    PlayerSetup.shipRank += 3f;
                }
                else if(PlayerSetup.bulletBack == 25)
                {
                    PlayerSetup.shipRank += 1.8f;
                }
                else if(PlayerSetup.bulletBack == 26)
                {
                    PlayerSetup.shipRank += 2.4f;
                }
                else if(PlayerSetup.bulletBack == 27)
                {
                    PlayerSetup.shipRank += 3f;
                }
                else if(PlayerSetup.bulletBack == 28)
                {
                    PlayerSetup.shipRank += 2.4f;
                }
                else if(PlayerSetup.bulletBack == 29)
                {
                    PlayerSetup.shipRank += 3;
                }
                else if(PlayerSetup.bulletBack == 30)
                {
                    PlayerSetup.shipRank += 3f;
                }
                else if(PlayerSetup.bulletBack == 31)
                {
                    PlayerSetup.shipRank += 1.8f;
                }
                else if(PlayerSetup.bulletBack == 32)
                {
                    PlayerSetup.shipRank += 2.4f;
                }
                else if(PlayerSetup.bulletBack == 33)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletBack == 34)
                {
                    PlayerSetup.shipRank += 2.4f;
                }
                else if(PlayerSetup.bulletBack == 35)
                {
                    PlayerSetup.shipRank += 3f;
                }
                else if(PlayerSetup.bulletBack == 36)
                {
                    PlayerSetup.shipRank += 0.6f;
                }
                else if(PlayerSetup.bulletBack == 37)
                {
                    PlayerSetup.shipRank += 1.8f;
                }
                else if(PlayerSetup.bulletBack == 38)
                {
                    PlayerSetup.shipRank += 1.2f;
                }
                else if(PlayerSetup.bulletBack == 39)
                {
                    PlayerSetup.shipRank += 2.4f;
                    }
                
            }
        }
        // Each upgrade below adds a fixed step per level through nested checks. Level 1 adds one
        // step, level 2 adds two, and level 3 or higher adds three, so levels above 3 add nothing
        // more and 0 or less adds nothing. BlastFuser adds 0.7 per level, up to 2.1.
        if(PlayerSetup.BlastFuser >= 1)
        {
            PlayerSetup.shipRank += 0.7f;
            // The nested checks make the levels cumulative: level 2 passes both the outer and this
            // test, so it adds two steps.
            if(PlayerSetup.BlastFuser >= 2)
            {
                PlayerSetup.shipRank += 0.7f;
                if(PlayerSetup.BlastFuser >= 3)
                {
                    PlayerSetup.shipRank += 0.7f;
                }
            }
        }
        // 0.1 per level, at most 0.3.
        if(PlayerSetup.BoostManagement >= 1)
        {
            PlayerSetup.shipRank += 0.1f;
            if(PlayerSetup.BoostManagement >= 2)
            {
                PlayerSetup.shipRank += 0.1f;
                if(PlayerSetup.BoostManagement >= 3)
                {
                    PlayerSetup.shipRank += 0.1f;
                }
            }
        }
        // 0.1 per level, at most 0.3, the same weight as BoostManagement.
        if(PlayerSetup.BoostRecovery >= 1)
        {
            PlayerSetup.shipRank += 0.1f;
            if(PlayerSetup.BoostRecovery >= 2)
            {
                PlayerSetup.shipRank += 0.1f;
                if(PlayerSetup.BoostRecovery >= 3)
                {
                    PlayerSetup.shipRank += 0.1f;
                }
            }
        }
        // 0.7 per level, at most 2.1, the same weight as BlastFuser.
        if(PlayerSetup.CoolantPump >= 1)
        {
            PlayerSetup.shipRank += 0.7f;
            if(PlayerSetup.CoolantPump >= 2)
            {
                PlayerSetup.shipRank += 0.7f;
                if(PlayerSetup.CoolantPump >= 3)
                {
                    PlayerSetup.shipRank += 0.7f;
                }
            }
        }
        // 4 per level, up to 12, more than any single launcher mount can add.
        if(PlayerSetup.ShockPhaseInverter >= 1)
        {
            PlayerSetup.shipRank += 4f;
            if(PlayerSetup.ShockPhaseInverter >= 2)
            {
                PlayerSetup.shipRank += 4f;
                if(PlayerSetup.ShockPhaseInverter >= 3)
                {
                    PlayerSetup.shipRank += 4f;
                }
            }
        }
        // 0.3 per level, at most 0.9.
        if(PlayerSetup.OverheatRecovery >= 1)
        {
            PlayerSetup.shipRank += 0.3f;
            if(PlayerSetup.OverheatRecovery >= 2)
            {
                PlayerSetup.shipRank += 0.3f;
                if(PlayerSetup.OverheatRecovery >= 3)
                {
                    PlayerSetup.shipRank += 0.3f;
                }
            }
        }
        // The heaviest upgrade step, 4.3 per level, up to 12.9.
        if(PlayerSetup.EnergyTransferShell >= 1)
        {
            PlayerSetup.shipRank += 4.3f;
            if(PlayerSetup.EnergyTransferShell >= 2)
            {
                PlayerSetup.shipRank += 4.3f;
                if(PlayerSetup.EnergyTransferShell >= 3)
                {
                    PlayerSetup.shipRank += 4.3f;
                }
            }
        }
        // 0.2 per level, at most 0.6.
        if(PlayerSetup.HyperThruster >= 1)
        {
            PlayerSetup.shipRank += 0.2f;
            if(PlayerSetup.HyperThruster >= 2)
            {
                PlayerSetup.shipRank += 0.2f;
                if(PlayerSetup.HyperThruster >= 3)
                {
                    PlayerSetup.shipRank += 0.2f;
                }
            }
        }
        
        
        // The main gun has no count check and no base value. Only the bulletMain type bonus is
        // added, from the same 39-entry table as the blasters, and an index outside 1 to 39 adds
        // nothing.
        if(PlayerSetup.bulletMain == 1)
        {
            PlayerSetup.shipRank += 0.6f;
        }
        else if(PlayerSetup.bulletMain == 2)
        {
            PlayerSetup.shipRank += 0.6f;
        }
        else if(PlayerSetup.bulletMain == 3)
        {
            PlayerSetup.shipRank += 1.2f;
        }
        else if(PlayerSetup.bulletMain == 4)
        {
            PlayerSetup.shipRank += 1.8f;
        }
        else if(PlayerSetup.bulletMain == 5)
        {
            PlayerSetup.shipRank += 0.6f;
        }
        else if(PlayerSetup.bulletMain == 6)
        {
            PlayerSetup.shipRank += 0.6f;
        }
        else if(PlayerSetup.bulletMain == 7)
        {
            PlayerSetup.shipRank += 1.8f;
        }
        
        else if(PlayerSetup.bulletMain == 8)
        {
            PlayerSetup.shipRank += 0.6f;
        }
        else if(PlayerSetup.bulletMain == 9)
        {
            PlayerSetup.shipRank += 1.2f;
        }
        else if(PlayerSetup.bulletMain == 10)
        {
            PlayerSetup.shipRank += 1.8f;
        }
        else if(PlayerSetup.bulletMain == 11)
        {
            PlayerSetup.shipRank += 0.6f;
        }
        else if(PlayerSetup.bulletMain == 12)
        {
            PlayerSetup.shipRank += 1.2f;
        }
        else if(PlayerSetup.bulletMain == 13)
        {
            PlayerSetup.shipRank += 2.4f;
        }
        else if(PlayerSetup.bulletMain == 14)
        {
            PlayerSetup.shipRank += 1.8f;
        }
        else if(PlayerSetup.bulletMain == 15)
        {
            PlayerSetup.shipRank += 3f;
        }
        else if(PlayerSetup.bulletMain == 16)
        {
            PlayerSetup.shipRank += 1.2f;
        }
        else if(PlayerSetup.bulletMain == 17)
        {
            PlayerSetup.shipRank += 1.8f;
        }
        else if(PlayerSetup.bulletMain == 18)
        {
            PlayerSetup.shipRank += 3f;
        }
        else if(PlayerSetup.bulletMain == 19)
        {
            PlayerSetup.shipRank += 1.2f;
        }
        else if(PlayerSetup.bulletMain == 20)
        {
            PlayerSetup.shipRank += 1.2f;
        }
        else if(PlayerSetup.bulletMain == 21)
        {
            PlayerSetup.shipRank += 2.4f;
        }
        else if(PlayerSetup.bulletMain == 22)
        {
            PlayerSetup.shipRank += 1.2f;
        }
        else if(PlayerSetup.bulletMain == 23)
        {
            PlayerSetup.shipRank += 2.4f;
        }
        else if(PlayerSetup.bulletMain == 24)
        {
            PlayerSetup.shipRank += 3f;
        }
        else if(PlayerSetup.bulletMain == 25)
        {
            PlayerSetup.shipRank += 1.8f;
        }
        else if(PlayerSetup.bulletMain == 26)
        {
            PlayerSetup.shipRank += 2.4f;
        }
        else if(PlayerSetup.bulletMain == 27)
        {
            PlayerSetup.shipRank += 3f;
        }
        else if(PlayerSetup.bulletMain == 28)
        {
            PlayerSetup.shipRank += 2.4f;
        }
        else if(PlayerSetup.bulletMain == 29)
        {
            PlayerSetup.shipRank += 3;
        }
        else if(PlayerSetup.bulletMain == 30)
        {
            PlayerSetup.shipRank += 3f;
        }
        else if(PlayerSetup.bulletMain == 31)
        {
            PlayerSetup.shipRank += 1.8f;
        }
        else if(PlayerSetup.bulletMain == 32)
        {
            PlayerSetup.shipRank += 2.4f;
        }
        else if(PlayerSetup.bulletMain == 33)
        {
            PlayerSetup.shipRank += 1.2f;
        }
        else if(PlayerSetup.bulletMain == 34)
        {
            PlayerSetup.shipRank += 2.4f;
        }
        else if(PlayerSetup.bulletMain == 35)
        {
            PlayerSetup.shipRank += 3f;
        }
        else if(PlayerSetup.bulletMain == 36)
        {
            PlayerSetup.shipRank += 0.6f;
        }
        else if(PlayerSetup.bulletMain == 37)
        {
            PlayerSetup.shipRank += 1.8f;
        }
        else if(PlayerSetup.bulletMain == 38)
        {
            PlayerSetup.shipRank += 1.2f;
        }
        else if(PlayerSetup.bulletMain == 39)
        {
            PlayerSetup.shipRank += 2.4f;
        }
        
        
        // Scales the raw sum and rounds it to a whole number, which replaces the raw value in
        // PlayerSetup.shipRank. With the highest counted levels and highest-valued types
        // everywhere, the raw sum is 66.2 (12 from missiles, 20 from blasters, 31.2 from upgrades,
        // 3 from the main gun), and 66.2 × 1.510574 rounds to 100. With nothing equipped the
        // result is 0.
        PlayerSetup.shipRank = Mathf.Round(PlayerSetup.shipRank * 1.510574f);
        // The value is already rounded, so ToString prints no decimal part, for example "20". The
        // bracketed six-digit hex codes are colour markup for the label, so the caption and the
        // number appear in different colours.
        rank.text = "[8899ff]Ship Power Rank: [ffffff]" + PlayerSetup.shipRank.ToString() + "%";
    }
}
