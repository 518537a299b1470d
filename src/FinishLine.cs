/*
 * Ends a level when the player enters the finish trigger. Start uses LevelNumber to pick
 * GameStartup's per-level arrays, indexes them by WorldNumber to mark the level visited and load
 * the star thresholds, and snapshots the player's money. The first trigger entry freezes the level
 * time, fills StatKeeper, starts FinishLevel's sequence, locks the player ship and rates the run
 * with one to three stars. Finally it writes the best score and shortest time for that level and
 * world back into GameStartup.
 */
using UnityEngine;

public class FinishLine : MonoBehaviour {
	GameObject playerShip;
	
	public int TwoStarScore;
	public int ThreeStarScore;
	
	public static int starRating;
	
	public static float LevelTime;
	
	int counter;
	
	public FinishLevel myFinishLevel;
	
	public int LevelNumber;
	public int WorldNumber;
	int playerMoney;
	
	
	// Use this for initialization
	void Start () {
		playerMoney = GameStartup.PlayerOneMoney;
		
		
		starRating=0;
		myFinishLevel = GameObject.FindGameObjectWithTag("Finish Level").GetComponent<FinishLevel>();
		// A LevelNumber outside 1 to 5 leaves the thresholds at their Inspector values and skips
		// both the visited mark and the record update.
		if(LevelNumber == 1){
			GameStartup.Level1Visted[WorldNumber] = true;
			TwoStarScore = GameStartup.ScoreNeededLevel1Star2World[WorldNumber];
			ThreeStarScore = GameStartup.ScoreNeededLevel1Star3World[WorldNumber];
		}
		else if(LevelNumber == 2){
			GameStartup.Level2Visted[WorldNumber] = true;
			TwoStarScore = GameStartup.ScoreNeededLevel2Star2World[WorldNumber];
			ThreeStarScore = GameStartup.ScoreNeededLevel2Star3World[WorldNumber];
		}
		else if(LevelNumber == 3){
			GameStartup.Level3Visted[WorldNumber] = true;
			TwoStarScore = GameStartup.ScoreNeededLevel3Star2World[WorldNumber];
			ThreeStarScore = GameStartup.ScoreNeededLevel3Star3World[WorldNumber];
		}
		else if(LevelNumber == 4){
			GameStartup.Level4Visted[WorldNumber] = true;
			TwoStarScore = GameStartup.ScoreNeededLevel4Star2World[WorldNumber];
			ThreeStarScore = GameStartup.ScoreNeededLevel4Star3World[WorldNumber];
		}
		else if(LevelNumber == 5){
			GameStartup.Level5Visted[WorldNumber] = true;
			TwoStarScore = GameStartup.ScoreNeededLevel5Star2World[WorldNumber];
			ThreeStarScore = GameStartup.ScoreNeededLevel5Star3World[WorldNumber];
		}
	}
	
	void OnTriggerEnter (){
		// Only the first entry checks earnings: gaining at least 3000 since Start increments
		// StatKeeper.tmm.
		if(counter == 0 && GameStartup.PlayerOneMoney - playerMoney >= 3000){
			StatKeeper.tmm ++;
		}
		GameStartup.keepScore = false;
			// Every entry stops scoring, but the counter lets the block below run on the first
			// entry only.
			counter++;
		if(counter == 1){
			// Subtracts the value LevelTime already holds from the seconds since this level
			// loaded.
			LevelTime = Time.timeSinceLevelLoad - LevelTime;
			// Snapshots the ghost's tick count at the finish, so samples taken on the results
			// screen don't lengthen the written run.
			UIController.ghostFrameCounterForWrite = UIController.ghostFrameCounter;
			StatKeeper.total_time = LevelTime.ToString();
			StatKeeper.score = GameStartup.score.ToString();
			myFinishLevel.StartSequence();
			playerShip = GameObject.FindGameObjectWithTag("Player");
			
			// A ship that is already invulnerable when it finishes counts toward
			// StatKeeper.wasinv. Every finishing ship is then made invulnerable, its movement
			// limits are zeroed and it is flagged as finished.
			if(playerShip.GetComponent<Player>().vunerable == false){
				StatKeeper.wasinv++;
			}
			
			playerShip.GetComponent<Player>().vunerable = false;
			playerShip.GetComponent<Player>().horiLimit = 0f;
			playerShip.GetComponent<Player>().vertiLimit = 0f;
			playerShip.GetComponent<Player>().levelFinished = true;
			
			
			
			// Three stars is tested first, so a score meeting both thresholds gets 3; with
			// thresholds 500 and 800, a score of 650 gets 2 and 400 gets 1.
			if(GameStartup.score >= ThreeStarScore){
				starRating = 3;
			}
			
			else if(GameStartup.score >= TwoStarScore){
				starRating = 2;
			}
			
			else{
				starRating = 1;
			}
			
			if(LevelNumber == 1){ //Checking The High Scores And the TIMES
				if(GameStartup.WorldScoreTotalLevel1[WorldNumber] < GameStartup.score){
					GameStartup.WorldScoreTotalLevel1[WorldNumber] = GameStartup.score;	
				}
				// A stored time of 0 means no time has been recorded yet, so the first finish
				// fills it; after that, a finish replaces it only when it is faster.
				if(GameStartup.WorldTimeTotalLevel1[WorldNumber] > LevelTime || GameStartup.WorldTimeTotalLevel1[WorldNumber] == 0){
					GameStartup.WorldTimeTotalLevel1[WorldNumber] = LevelTime;
				}
			}
			else if(LevelNumber == 2){
				if(GameStartup.WorldScoreTotalLevel2[WorldNumber] < GameStartup.score){
					GameStartup.WorldScoreTotalLevel2[WorldNumber] = GameStartup.score;	
				}
				if(GameStartup.WorldTimeTotalLevel2[WorldNumber] > LevelTime || GameStartup.WorldTimeTotalLevel2[WorldNumber] == 0){
					GameStartup.WorldTimeTotalLevel2[WorldNumber] = LevelTime;
				}
			}
			else if(LevelNumber == 3){
				if(GameStartup.WorldScoreTotalLevel3[WorldNumber] < GameStartup.score){
					GameStartup.WorldScoreTotalLevel3[WorldNumber] = GameStartup.score;	
				}
				if(GameStartup.WorldTimeTotalLevel3[WorldNumber] > LevelTime || GameStartup.WorldTimeTotalLevel3[WorldNumber] == 0){
					GameStartup.WorldTimeTotalLevel3[WorldNumber] = LevelTime;
				}
			}
			else if(LevelNumber == 4){
				if(GameStartup.WorldScoreTotalLevel4[WorldNumber] < GameStartup.score){
					GameStartup.WorldScoreTotalLevel4[WorldNumber] = GameStartup.score;	
				}
				if(GameStartup.WorldTimeTotalLevel4[WorldNumber] > LevelTime || GameStartup.WorldTimeTotalLevel4[WorldNumber] == 0){
					GameStartup.WorldTimeTotalLevel4[WorldNumber] = LevelTime;
				}
			}
			else if(LevelNumber == 5){
				if(GameStartup.WorldScoreTotalLevel5[WorldNumber] < GameStartup.score){
					GameStartup.WorldScoreTotalLevel5[WorldNumber] = GameStartup.score;	
				}
				if(GameStartup.WorldTimeTotalLevel5[WorldNumber] > LevelTime || GameStartup.WorldTimeTotalLevel5[WorldNumber] == 0){
					GameStartup.WorldTimeTotalLevel5[WorldNumber] = LevelTime;
				}
			}
		}
	}
}
