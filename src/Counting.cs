/*
 * Runs a start countdown from Awake. It grows the background, then shows four texts in turn for
 * 1.5 s each, then shrinks the background. Next it enables swiping, sets the game state to
 * GamePlay, starts the current AI character's fight, lets the timer run if one exists, and hides
 * itself one second later. Text_Count needs four entries.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Counting : MonoBehaviour
{
	//--------------------------------

	public static Counting myScript;

	public Text[] Text_Count;
	public GameObject BG;
	//--------------------------------

	void Awake()
	{
		myScript = this;

		StartCoroutine (Animate());
	}
	//--------------------------------

	IEnumerator Animate()
	{
		yield return new WaitForSeconds (0.0f);

		iTween.ScaleTo(BG.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.45f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true)); 

		Text_Count[0].gameObject.SetActive(true);

		yield return new WaitForSeconds (1.5f);

		Text_Count[0].gameObject.SetActive(false);
		Text_Count[1].gameObject.SetActive(true);

		yield return new WaitForSeconds (1.5f);

		Text_Count[1].gameObject.SetActive(false);
		Text_Count[2].gameObject.SetActive(true);

		yield return new WaitForSeconds (1.5f);

		Text_Count[2].gameObject.SetActive(false);
		Text_Count[3].gameObject.SetActive(true);

		// The shrink waits 1 s, so it overlaps the last text's 1.5 s wait and ends 1.45 s after
		// this call.
		iTween.ScaleTo(BG.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.45f, "delay", 1f, "easeType", iTween.EaseType.linear, "islocal", true)); 


		yield return new WaitForSeconds (1.5f);

		Text_Count[3].gameObject.SetActive(false);


		Swipe_Controller.myScript.Is_Swipe = true;

		GameManager.myScript.m_GameState = GameManager.e_GameState.GamePlay;

		AIChar_Generator.myScript.mg_CurrentAIChar.GetComponent<AIChar_Handler>().StartFight = true;

		// Only the timer is null-checked. The swipe, game manager and AI singletons above are used
		// without a check.
		if (TimerScript.myScript!=null) {
			TimerScript.myScript.TimerCanRun = true;
		}

		UtilityRS.myScript.SetActiveWithDelay(this.gameObject,false,1.0f);
	}
	//--------------------------------
}
