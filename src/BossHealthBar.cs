/*
 * Animates a boss health bar by moving the absolute left anchors of two sprites each frame. It
 * reads the boss pool from the static GameStartup.bossHitpoints, which the boss writes. Update
 * runs one of four phases: slide the bar in and then the health fill, track the remaining
 * hitpoints, or, once the player's or the boss's hitpoints reach zero, slide both out, reset and
 * deactivate.
 */
using UnityEngine;
using PathologicalGames;

public class BossHealthBar : MonoBehaviour {
	
	public UISprite bossBar;
	public UISprite bossBarHealth;
	private float LeftAnchor;
	private float LeftAnchorHealth;
	private Transform player;
	public UITweener labelTween;
	public UITweener backgroundTween;
	private Player myPlayer;
	private bool endSequence;
	private float maxHitpoints;
	private bool startAnimation = true;
	// Use this for initialization
	void Start ()
	{
		// just confirm the player is there for hit points
		if (GameObject.Find ("!PlayerShip") != null)
		{ 
		    player  = GameObject.Find ("!PlayerShip").transform;
		}
		myPlayer = player.GetComponent<Player> ();
		// -211 is the hidden starting position, and the end sequence resets both anchors back to
		// it.
		LeftAnchor = -211;
		LeftAnchorHealth = -211;
		bossBarHealth.enabled = false;
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (myPlayer.hitpoints <= 0 || endSequence)
		{
			labelTween.PlayReverse();
			backgroundTween.PlayReverse();
			endSequence = true;
			if (LeftAnchor < -212)
			{
				// Each second this adds twice the distance from zero, so the anchor eases toward
				// zero: at -937 with a 0.02 s frame it moves to about -899.5. The branch finishes
				// once the anchor is no longer below -212.
				LeftAnchor += Time.deltaTime * (LeftAnchor * -2);
				bossBar.leftAnchor.absolute = Mathf.RoundToInt(LeftAnchor);
			}
			else
			{
				bossBar.leftAnchor.absolute = -212;
				endSequence = false;
				LeftAnchor = -211;
				LeftAnchorHealth = -211;
				bossBarHealth.enabled = false;
				startAnimation = true;
				gameObject.SetActive (false);
			}
		    if (LeftAnchorHealth < -211)
			{
				LeftAnchorHealth += Time.deltaTime * (LeftAnchorHealth * -2);
				bossBarHealth.leftAnchor.absolute = Mathf.RoundToInt(LeftAnchorHealth);
			}
			else
			{
				bossBarHealth.leftAnchor.absolute = -211;
			}
		}
		else if (startAnimation)
		{
			labelTween.PlayForward();
			backgroundTween.PlayForward();
			
			if (LeftAnchor > -937)
			{
				// Eases toward -950 but stops at -937, so the end is reached in finite time; from
				// -211 with a 0.02 s frame the step is (950 - 211) × 2 × 0.02, about 29.6.
				LeftAnchor -= Time.deltaTime * ((950 + LeftAnchor) * 2);
				bossBar.leftAnchor.absolute = Mathf.RoundToInt(LeftAnchor);
			}
			else
			{
				bossBar.leftAnchor.absolute = -937;
			}
			if (LeftAnchor < -800)
			{
				// Sampled while the intro runs, this becomes the full-bar reference for the
				// tracking phase below.
				maxHitpoints = GameStartup.bossHitpoints;
				bossBarHealth.enabled = true;
				if (LeftAnchorHealth > -937)
				{
					LeftAnchorHealth -= Time.deltaTime * ((960 + LeftAnchorHealth) * 1.4f);
					bossBarHealth.leftAnchor.absolute = Mathf.RoundToInt(LeftAnchorHealth);
				}
				else
				{
					bossBarHealth.leftAnchor.absolute = -937;
					startAnimation = false;
				}
			}
		}
		else if (GameStartup.bossHitpoints > 0)
		{
			// Maps the pool to an anchor: full hitpoints give -(728 + 209) = -937, half give -573
			// and zero give -209. Each frame closes 10% of the gap to that target.
			LeftAnchorHealth += (Mathf.RoundToInt ((((GameStartup.bossHitpoints * (728 / maxHitpoints)) + 209) * -1)) - LeftAnchorHealth) * 0.1f; // negative 937f is the left most point
			bossBarHealth.leftAnchor.absolute = Mathf.RoundToInt(LeftAnchorHealth);
		}
		else
		{
			bossBarHealth.enabled = false;
			endSequence = true;
		}
	}
}
