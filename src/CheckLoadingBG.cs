/*
 * Awake turns on one of three loading backgrounds, chosen by which level list holds the saved
 * selected level. The array needs at least three entries.
 */
using UnityEngine;
using System.Linq;

public class CheckLoadingBG : MonoBehaviour
{

	//--------------------------------

	public static CheckLoadingBG myScript;

	public GameObject[] LoadingBG;
	//--------------------------------

	void Awake()
	{
		myScript = this;

		//--------------- Check current level

		if (MyGamePrefs.LaraLevels.Contains (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level))) {

			// The Lara list is checked first, so a level listed in both lists shows entry 1.
			LoadingBG [1].gameObject.SetActive (true);

		} else if (MyGamePrefs.Male1Levels.Contains (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level))) {

			LoadingBG [0].gameObject.SetActive (true);

		} else {

			LoadingBG [2].gameObject.SetActive (true);
		}

		//----------------------------

	}
	//--------------------------------
}
