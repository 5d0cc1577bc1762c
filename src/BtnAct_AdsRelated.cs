/*
 * Unity UI buttons call these public methods to reach the game's service singletons: Play Games
 * sign-in, achievements and leaderboards, the ads manager for more games, promo, rating and
 * rewarded videos, the Facebook share handler, and the purchaser. Awake stores the component in
 * the static myScript so other scripts can reach it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnAct_AdsRelated : MonoBehaviour {

	public static BtnAct_AdsRelated myScript;

	// Use this for initialization
	void Awake () {
		myScript = this;
	}
	void Start () {
	}

	public void Call_Authenticate()
	{
		PlayGameServicesHandler.Instance.PlayGamesButtonClick();
	}

	public void Call_MoreGames()
	{
		if (MyAdsManager.myScript != null) {
			MyAdsManager.myScript.Check_MoreGamesLink ();
		}
	}

	public void Call_FBLike()
	{
		Application.OpenURL ("https://www.facebook.com/caltavogames/");
	}

	public void Call_FbShare()
	{
		FacebookHandler.Instance.Share();
	}
	public void Call_Feedback()
	{
	}
	public void Call_AchShow()
	{
		PlayGameServicesHandler.Instance.ShowAcheivements();
	}
	public void Call_LbShow()
	{
		PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
	}
	public void Call_PromoCode()
	{
		AdsManager.Instance.ShowPromoPopup ();
	}
	public void Call_RateGame()
	{
		AdsManager.Instance.RateGame ();
	}
	/// <summary>
	/// The button's int goes straight to BuyProductID unchanged.
	/// </summary>
	public void Call_PuchaseCheck(int _value)
	{
		Purchaser.Instance.BuyProductID(_value);
	}

	public void Call_FBWithOutId()
	{
	}
	public void Call_RewardVideo(RewardType _videotype)
	{
		// Returns without a video when no MyAdsManager has run Awake yet, though the video itself
		// is shown through AdsManager, not MyAdsManager.
		if (MyAdsManager.myScript == null) {
			return;
		}
		AdsManager.Instance.ShowRewardedVideo (_videotype);
	}
	/// <summary>
	/// Int overload, because a Unity button event can pass an int but not an enum from the
	/// inspector. It maps 0 to 4 onto reward types, so 2 shows a WatchToResume video, and any other
	/// value does nothing.
	/// </summary>
	public void Call_RewardVideo(int _videotype)
	{
		switch (_videotype) {
		case 0:
			AdsManager.Instance.ShowRewardedVideo (RewardType.Coins);
			break;
		case 1:
			AdsManager.Instance.ShowRewardedVideo (RewardType.Unlock);
			break;
		case 2:
			AdsManager.Instance.ShowRewardedVideo (RewardType.WatchToResume);
			break;
		case 3:
			AdsManager.Instance.ShowRewardedVideo (RewardType.DoubleReward);
			break;
		case 4:
			AdsManager.Instance.ShowRewardedVideo (RewardType.UnlockLevel);
			break;
		}
	}

}
