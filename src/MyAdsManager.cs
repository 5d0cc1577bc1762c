/*
 * Connects game screens to the ads manager, Play Games and purchase results. On Android, the menu,
 * in-game, level-complete and level-fail hooks report the reached page and level to AdsManager,
 * some after a delay. CheckRate and CheckShare schedule a rate or share prompt when the level
 * appears in AdsManager's configured lists, using PopUpType to pick a designed or native popup.
 * Rewarded-video and in-app success callbacks grant coins, unlock levels or apply upgrades. Coins
 * live in PlayerPrefs under the key stored in TotalCoins.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using UnibillWP;
using Prime31;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;


public class MyAdsManager : MonoBehaviour
{

	public static MyAdsManager myScript;

	//PopUp designs to use..
	public enum PopUpTypes{
		Native,
		Design
	}
	/// <summary>
	/// Chooses between the RateShareHandler popups (Design) and AdsManager's native dialogs
	/// (Native).
	/// </summary>
	public PopUpTypes PopUpType;

	#region Coin  variables

	/// <summary>
	/// Holds the PlayerPrefs key name, not the amount; it is copied from MyGamePrefs in Start, so
	/// coin calls rely on Start having run.
	/// </summary>
	public static string TotalCoins;
	public static bool _tempbool;
	public static string _tempNeedAt="0";

	#endregion

	void Awake()
	{
		myScript = this;
	}

	void Start () {
		TotalCoins = MyGamePrefs.TotalCoins;
	}

	public void Check_MoreGamesLink(){
		AdsManager.Instance.ShowMoreGames ();
	}



	public void MenuAd(int CurrentLevel){
		if (Application.platform == RuntimePlatform.Android) {
			Check_DiscountPopUp();
			if (AdsManager.Instance != null) {
				AdsManager.Instance.SetStatus (ReachedPage.Menu, CurrentLevel);
			}
			// The "FirstTime" key records that the automatic sign-in was attempted, so it happens
			// on the first Android menu visit only.
			if (!PlayerPrefs.HasKey ("FirstTime")) {
				Call_GPAuthenticate ();
				PlayerPrefs.SetString ("FirstTime", "Done");
			}
		}
	}

	public void IngameAd(int CurrentLevel){
		if (Application.platform == RuntimePlatform.Android) {
			if (AdsManager.Instance != null) {
				AdsManager.Instance.SetStatus (ReachedPage.InGame, CurrentLevel);
			}
		}
	}

	public void LevelCompAd(int CurrentLevel)
	{
		if (Application.platform == RuntimePlatform.Android) {
			if (AdsManager.Instance != null) {
				// Waits the configured delay plus 0.25 s, so a delay of 1 gives 1.25 s; the fail
				// path below adds a whole second instead.
				AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay + 0.25f, CurrentLevel);
			}
			ShowGPlusBtn ();
		}
	}

	public void LevelFailAd(int CurrentLevel)
	{
		if (Application.platform == RuntimePlatform.Android) {
			if (AdsManager.Instance != null) {
				AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay + 1, CurrentLevel);
			}
			ShowGPlusBtn ();
		}
	}

	#region PlayGames Function

	public void Call_GPAuthenticate()
	{
		if (!PlayGameServicesHandler.Instance.IsSignedIn())
		{
            PlayGameServicesHandler.Instance.AuthenticateOrLogin (SignInEvent.None);
		}
	}



	#endregion

	#region Plus Button

	public static void ShowGPlusBtn()
	{
		GPlusButtonHandler.Instance.Show ();
	}
	public static void HideGPlusBtn()
	{
		GPlusButtonHandler.Instance.Hide ();
	}

	#endregion

	#region Unlock all Purchase Functions

	public void InAppPacks_Succes(int CoinsCount)
	{
		Add_Coins (CoinsCount);
	}

	public void UnlockAll_Levels(){
		// 30 counts as all levels unlocked; VideoSucces_UnlockLevel uses the same cap.
		PlayerPrefs.SetInt (MyGamePrefs.Unlckd_Levels, 30);
		if (LevelSelManager.myScript != null) {
			LevelSelManager.myScript.Check_Locks ();
		}
	}
	public void UnlockAll_Upgrades(){
		UpgradeManager.myScript.UnlockAllUpgrades ();
	}
	public void UnlockAll_UpgradesnLevels()
	{
		UnlockAll_Upgrades ();
		UnlockAll_Levels ();
	}

	#endregion


	#region PlayGames LeaderBoard Function

	public void Push_LB(int score){
		PlayGameServicesHandler.Instance.PushScoreToLeaderBoard (score, null);
		print ("Score Push Here");
	}

	public void Push_LB(long score){
		PlayGameServicesHandler.Instance.PushScoreToLeaderBoard (score, null);
		print ("Score Push Here");
	}

	#endregion


	#region NativePopUps 

	public void CheckRate(int CurrentLevel, float Delay){
		// Schedules one Invoke per matching entry, so a level listed twice triggers two prompts.
		for (int i = 0; i < AdsManager.Instance.rateLevels.Count; i++) {
			if (AdsManager.Instance.rateLevels [i] == CurrentLevel) {
				Invoke ("CallRateAfterDelay", Delay);
			}
		}
	}
	public void CheckShare(int CurrentLevel, float Delay){
		for (int i = 0; i < AdsManager.Instance.shareLevels.Count; i++) {
			if (AdsManager.Instance.shareLevels [i] == CurrentLevel) {
				Invoke ("CallShareAfterDelay", Delay);
			}
		}
	}
	private void CallRateAfterDelay(){
		// Nothing is shown once AdsManager reports the game as rated. The Design path also needs a
		// RateShareHandler in the scene.
		if (!AdsManager.Instance.IsRated) {
			if ( PopUpType == PopUpTypes.Design) {
				if (RateShareHandler.myScript != null) {
					RateShareHandler.myScript.Rate_In ();
				}
			} else if (PopUpType == PopUpTypes.Native) {
				Native_Rate ();
			}
		}
	}
	private void CallShareAfterDelay(){
		if (!AdsManager.Instance.IsShared) {
			if ( PopUpType == PopUpTypes.Design) {
				if (RateShareHandler.myScript != null) {
					RateShareHandler.myScript.Share_In ();
				}
			} else if (PopUpType == PopUpTypes.Native) {
				Native_Share ();
			}
		}
	}

	/// <summary>
	/// Description is ignored; the promo popup always comes from AdsManager.
	/// </summary>
	public void ShowPromoPopup(string Description){
		AdsManager.Instance.ShowPromoPopup();
	}

	#endregion

	#region Achievement Functions

	public void CheckAch_Unlock(){
		if (AchievementUnlockHandler.myScript != null) {
			AchievementUnlockHandler.myScript.Check_AchievementUnlock ();
		}
	}

	#endregion

	#region Coins functions

	public void Add_Coins(int _coins){
		// Reads, adds and writes back, and a missing key reads as 0, so 1200 plus 500 stores 1700.
		// Both coin labels are then refreshed on whichever of the two screens is loaded.
		PlayerPrefs.SetInt (TotalCoins, PlayerPrefs.GetInt (TotalCoins) + _coins);
		if (MenuManager.myScript != null) {
			MenuManager.myScript.SetCoinsText ();
		}
		if (GameManager.myScript != null) {
			GameManager.myScript.SetCoinsText ();
		}
	}

	public int Get_Coins(){
		return PlayerPrefs.GetInt (TotalCoins);
	}

	#endregion

	#region getbonus share

	public void Native_Share(){
		AdsManager.Instance.ShowShareDialog();
	}

    public void Native_Share(int _currentlevel)
    {
        AdsManager.Instance.ShowShareDialog(_currentlevel);
    }

    #endregion

    #region Rate Game

    public void Native_Rate(){
        AdsManager.Instance.ShowRateDialog();
	}

	#endregion


	#region Rewarded Video Functions

	public void VideoSucces_WatchandEarn(){
		Add_Coins (500);
		AdsManager.Instance.ShowToast("Congratulations you Got 500 Coins..");
	}

	public void VideoSucces_UpgradeUnlock(){
		
	}
	public void VideoSucces_ResumeGame(){
		if (GameManager.myScript != null) {
			GameManager.myScript.ResumeGame_Life ();
		}
	}

	public void VideoSucces_DoubleReward(){
		if (GameManager.myScript != null) {
			GameManager.myScript.DoubleRewardSucces ();
		}
	}

	public void VideoSucces_UnlockLevel(){
		print ("SUCCESS");
		// Adds one unlocked level up to the cap of 30. For example, 7 becomes 8, then
		// LevelsObjs[7], the eighth entry, refreshes its details.
		if (PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels) < 30) {
			PlayerPrefs.SetInt (MyGamePrefs.Unlckd_Levels, PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels) + 1);
			if (GameObject.Find ("Btn_SkipLevel") != null) {
				GameObject.Find ("Btn_SkipLevel").gameObject.SetActive (false);
			}
			LevelSelManager.myScript.LevelsObjs [PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels) - 1].gameObject.GetComponent<LevelDetails> ().SetDetails ();

			// Re-reads the level set from the tween script so the level list shows the set that
			// now holds the unlocked level.
			LevelSelManager.myScript.LevelSetCount = Tween_SelectLevel.myScript.GetLevelSet ();
			LevelSelManager.myScript.Check_LevelSet ();
		}
	}

	#endregion

	#region Inapps Text Functions

	public void Set_InAppPrice(Text _text, int _idcount){
		// Shows the price stored in PlayerPrefs under the product id, or "Buy" until one has been
		// stored.
		_text.text = PlayerPrefs.GetString (AdsManager.Instance.productIds [_idcount].id, "Buy");
	}

	#endregion

	#region ToastMethods

	public void ShowToastMsg(string _string){
		// Even without a delay, the toast goes through the coroutine, with zero seconds.
		StartCoroutine (ShowToastMessage (_string, 0));
	}

	public void ShowToastMsg(string _string, float _delay){
		StartCoroutine (ShowToastMessage (_string, _delay));
	}

	IEnumerator ShowToastMessage(string _string, float _delay){
		yield return new WaitForSeconds (_delay);
		AdsManager.Instance.ShowToast (_string);
	}

	#endregion

	#region Inapp Functions

	public void InAppSucces(int _inAppId){
        	// Maps product indices to rewards: 0 to 10 and 17 unlock levels, upgrades or bundles,
        	// and 11 to 16 add coin packs from 5,000 to 1,000,000. Any other index grants nothing.
        	switch (_inAppId) {
		case 0:
			UnlockAll_Levels ();
			break;
		case 1:
			UpgradeManager.myScript.UnlockAllRandyUpgrades ();
			break;
		case 2:
			UpgradeManager.myScript.UnlockAllLaraUpgrades ();
			break;
		case 3:
			UnlockAll_Upgrades ();
			break;
		case 4:
			UnlockAll_UpgradesnLevels ();
			break;
		case 5:
			UpgradeManager.myScript.BundleSucces_Starter ();
			break;
		case 6:
			UpgradeManager.myScript.BundleSucces_Falcon ();
			break;
		case 7:
			UpgradeManager.myScript.BundleSucces_Equinox ();
			break;
		case 8:
			UpgradeManager.myScript.BundleSucces_Bramble ();
			break;
		case 9:
			UpgradeManager.myScript.BundleSucces_Cloak ();
			break;
		case 10:
			UpgradeManager.myScript.BundleSucces_Grauntlet ();
			break;
		case 11:
			InAppPacks_Succes (5000);
			break;
		case 12:
			InAppPacks_Succes (25000);
			break;
		case 13:
			InAppPacks_Succes (100000);
			break;
		case 14:
			InAppPacks_Succes (250000);
			break;
		case 15:
			InAppPacks_Succes (500000);
			break;
		case 16:
			InAppPacks_Succes (1000000);
			break;
        case 17:
            UpgradeManager.myScript.UnlockAllJackUpgrades();
            break;
        }
		// Runs after every index, including unknown ones, so the in-app screen re-checks what is
		// owned.
		if (InAppChecker.myScript != null) {
			InAppChecker.myScript.Check_AllInApps ();
		}																																						

	}

	#endregion


	#region Pop up Functions
	/// <summary>
	/// Empty, so the first step of MenuAd currently has no effect.
	/// </summary>
	public void Check_DiscountPopUp()
	{
	}
	#endregion
	
}
