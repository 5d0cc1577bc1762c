/*
 * Forwards scene events to the MyAdsManager singleton and keeps a Play Games sign-in button up to
 * date. Each Call_ method reads the selected level from PlayerPrefs and passes it to the matching
 * ad call, and does nothing while MyAdsManager.myScript is null. Call_MenuAd also fills the in-app
 * price labels. One second later it checks sign-in state and then starts a repeating poll that
 * updates the button's sprite and label.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdCalls : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so it points to whichever AdCalls woke last.
	/// </summary>
	public static AdCalls myScript;

	/// <summary>
	/// Entry i receives the price of in-app index i, so the array order must match the product
	/// order.
	/// </summary>
	public Text[] InAppTexts;

	public Image SignInImage;
	/// <summary>
	/// Index 0 is shown when signed in and index 1 when signed out, so the array needs at least two
	/// sprites.
	/// </summary>
	public Sprite[] GPSignSprites;

	public Text Text_GPSign;

	void Awake () {
		myScript = this;
	}

	void Start () {
	
	}

	void Update () {
	
	}


	void Call_MenuAd(){
		if (MyAdsManager.myScript != null) {
			MyAdsManager.myScript.MenuAd (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level));
			MyAdsManager.ShowGPlusBtn();

			// Sign-in state is first read one second after the menu ad call, not straight away.
			Invoke("CheckSignInDelay", 1);

			for(int i=0;i<InAppTexts.Length;i++){
				MyAdsManager.myScript.Set_InAppPrice (InAppTexts[i], i);
			}
		}
	}


	/// <summary>
	/// Sets the button once right away, then hands over to the repeating CheckSignInText poll.
	/// </summary>
	void CheckSignInDelay(){
		if(PlayGameServicesHandler.Instance.IsSignedIn()){
			if(SignInImage != null){
				SignInImage.sprite = GPSignSprites[0];
			}
			if(Text_GPSign != null){
				Text_GPSign.text = "Sign Out";
			}
		}
		else{
			if(SignInImage != null){
				SignInImage.sprite = GPSignSprites[1];
			}
			if(Text_GPSign != null){
				Text_GPSign.text = "Sign In";
			}
		}
		
		// The first repeat runs 3 s after this call, then every 2 s, so the button follows sign-in
		// changes made elsewhere; a poll started by an earlier call is replaced.
		CancelInvoke("CheckSignInText");
		InvokeRepeating("CheckSignInText", 3.0f, 2.0f);
	}

	/// <summary>
	/// Public, and the same check as CheckSignInDelay without starting a poll, so it can be called
	/// alone to refresh the button.
	/// </summary>
	public void CheckSignInText(){
		if(PlayGameServicesHandler.Instance.IsSignedIn()){
			if(SignInImage != null){
				SignInImage.sprite = GPSignSprites[0];
			}
			if(Text_GPSign != null){
				Text_GPSign.text = "Sign Out";
			}
		}
		else{
			if(SignInImage != null){
				SignInImage.sprite = GPSignSprites[1];
			}
			if(Text_GPSign != null){
				Text_GPSign.text = "Sign In";
			}
		}
	}


	void Call_AtInGame(){
		if (MyAdsManager.myScript != null) {
			MyAdsManager.myScript.IngameAd (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level));
		}
	}

	void Call_AtLC(){
		if (MyAdsManager.myScript != null) {
			MyAdsManager.myScript.LevelCompAd (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level));
			// Rate and share checks both receive the selected level and the same 1.0f argument.
			MyAdsManager.myScript.CheckRate (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level), 1.0f);
			MyAdsManager.myScript.CheckShare (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level), 1.0f);

			MyAdsManager.myScript.CheckAch_Unlock ();

			// The leaderboard gets the unlocked-level count, not the selected level.
			MyAdsManager.myScript.Push_LB (PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels));
		}
	}

	void Call_AtLF(){
		if (MyAdsManager.myScript != null) {
			MyAdsManager.myScript.LevelFailAd (PlayerPrefs.GetInt (MyGamePrefs.Selected_Level));
		}
	}
}
