/*
 * Sits on the object tagged "Finish Level". FinishLine finds it in Start and calls StartSequence
 * once, on the first trigger at the finish line. The rest of the level's end is driven elsewhere:
 * FinishLine itself stops scoring, freezes the level time, hands control of the ship away and sets
 * FinishLine.starRating, and UIController starts the results from that rating on its next Update
 * (end text, time, stars, coin bonus, continue menu). No script waits on anything from here.
 */
using UnityEngine;

public class FinishLevel : MonoBehaviour {
	
	/// <summary>
	/// Called by FinishLine just before it sets starRating. The results need nothing from this
	/// call, so it changes no state; a level that wants its own end effect can hang it here.
	/// </summary>
	public void StartSequence(){
	}
}
