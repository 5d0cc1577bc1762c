/*
 * Runs a shop panel for five male jackets, showing one at a time through the 1-based cursor
 * Count_IJacket. Ownership and remaining video counts are kept in PlayerPrefs as strings with one
 * character per jacket, and the equipped jacket is kept as an int where 0 means none is equipped.
 * Set_UpgradeJacket opens the panel and the Next and Prev buttons move the cursor; each of them
 * ends in Check_JacketM, which rebuilds the texts and buttons from those prefs. A coin purchase or
 * enough reward videos writes '1' into the ownership string, then equips the jacket, which stores
 * the cursor and refreshes the worn model through Set_SelectedJackets.
 */
using UnityEngine ;
using UnityEngine.UI;

public class Upgrade_JacketM : MonoBehaviour {

	/// <summary>
	/// Set in Awake so other scripts can reach the live instance; if several instances wake, the
	/// last one is kept.
	/// </summary>
	public static Upgrade_JacketM myScript;

	[Header("MALE JACKET : ")]

	public GameObject[] Upgrades_Jackets;
	public int[] Price_JacketsM;
	public string[] JacketsNamesM;
	
	public Text Text_PriceJacketM ;
	public Text Text_JacketVideo ;
	public Text Text_JacketNameM ;
	
	public GameObject Btn_JacketBuy ;
	public GameObject Btn_JacketVideo ;
	public GameObject Btn_NextJacket ;
	public GameObject Btn_PrevJacket ;
	public GameObject Btn_EquipJacket ;
	public GameObject Btn_EquipedJacket ;

	public GameObject JacketBaseObjM ;
	public GameObject[] Upgrade_JacketObjM ;

	/// <summary>
	/// 1-based cursor into the jacket arrays; the arrow buttons keep it within 1 to 5, and each
	/// array read uses Count_IJacket-1.
	/// </summary>
	public int Count_IJacket ;
	
	/// <summary>
	/// PlayerPrefs key for the per-jacket video counts, one character per jacket, read at index
	/// Count_IJacket-1.
	/// </summary>
	public static string VideoCount_JacketMPref = "VideoCount_JacketMPrefA";
	
	void Awake()
	{
		myScript = this;
	}

	void Start()
	{
		// When the hashing helper is absent, the video-count pref is not touched here.
		if (RS_SetPrefsHash.myScript != null) {
			
			RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_JacketMPref, UpgradeManager.myScript.UnlockVideoCount_JacketM);
		}

		Set_SelectedJackets () ;
	}

	public void Set_SelectedJackets()
	{
		// Only the object at index selection-1 is activated: with stored selection 3 the object at
		// index 2 shows, and with 0 the target is -1, so every object is hidden.
		for (int i=0 ; i<Upgrade_JacketObjM.Length ; i++) {
			
			if(i==PlayerPrefs.GetInt(MyGamePrefs.Upgrade_JacketsM_Sel)-1)
			{
				Upgrade_JacketObjM[i].gameObject.SetActive(true) ;
			}
			else {
				Upgrade_JacketObjM[i].gameObject.SetActive(false) ;
			}
		}

		InAppChecker.myScript.Check_AllInApps ();
	}

	public void BtnAct_UpgradeNext()
	{
		if (Count_IJacket < 5) {

			Count_IJacket++ ;
		}

		Check_JacketM ();
	}
	
	public void BtnAct_UpgradePrev()
	{
		if (Count_IJacket > 1) {
			
			Count_IJacket-- ;
		}

		Check_JacketM ();
	}

	public void Set_UpgradeJacket()
	{
		// GetInt returns 0 for a key that was never written, so a player who has equipped nothing
		// starts on jacket 1.
		if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_JacketsM_Sel) != 0) {
			
			Count_IJacket = PlayerPrefs.GetInt (MyGamePrefs.Upgrade_JacketsM_Sel);
		} 
		else {
			
			Count_IJacket = 1 ;
		}
		
		UpgradeManager.myScript.Check_UpgradeTypeM (1);
		Check_JacketM ();
	}

	public void Check_JacketM()
	{
		char[] Arr_UnlockVideo = PlayerPrefs.GetString (VideoCount_JacketMPref).ToCharArray ();
		char[] Arr_Upgrades = PlayerPrefs.GetString (MyGamePrefs.Upgrade_JacketsM).ToCharArray ();
		
		// Scales the chosen card to full size and the other four to zero over a quarter second, so
		// Upgrades_Jackets needs at least five entries.
		for (int i=0 ; i<5 ; i++) {
			
			if(Count_IJacket-1==i)
			{
				iTween.ScaleTo(Upgrades_Jackets[i].gameObject, iTween.Hash ( "x" , 1 , "y" , 1 , "time" , 0.25f , "delay" ,0, "easeType" ,iTween.EaseType.easeInExpo, "islocal", true));
			}
			else 
			{
				iTween.ScaleTo(Upgrades_Jackets[i].gameObject, iTween.Hash ( "x" , 0 , "y" , 0 , "time" , 0.25f , "delay" ,0,"easeType" ,iTween.EaseType.easeOutExpo, "islocal", true));
			}
		}
		
		Text_JacketNameM.text = "" + JacketsNamesM [Count_IJacket - 1];
		
		// Any character other than '1' means not owned. On jacket 1 the coin button is hidden
		// again, so only the video route is offered.
		if (Arr_Upgrades [Count_IJacket - 1] != '1') {
			
			Btn_JacketBuy.gameObject.SetActive(true);
			
			if(Count_IJacket == 1)
			{
				Btn_JacketBuy.gameObject.SetActive (false) ;
			}
			
			Btn_JacketVideo.gameObject.SetActive(true);
			
			Text_PriceJacketM.text = "" + Price_JacketsM[Count_IJacket-1];
			Text_JacketVideo.text = "Watch "+Arr_UnlockVideo[Count_IJacket-1]+" Video(s) \n To Unlock" ;
			
			Btn_EquipJacket.gameObject.SetActive(false);
			Btn_EquipedJacket.gameObject.SetActive(false);
		} 
		else 
		{
			Btn_JacketBuy.gameObject.SetActive(false);
			Btn_JacketVideo.gameObject.SetActive(false);
			
			// An owned jacket shows Equipped only when the stored selection equals the cursor, and
			// the worn model is then re-synced.
			if(PlayerPrefs.GetInt (MyGamePrefs.Upgrade_JacketsM_Sel) == Count_IJacket)
			{
				Btn_EquipJacket.gameObject.SetActive(false);
				Btn_EquipedJacket.gameObject.SetActive(true);
				
				Set_SelectedJackets () ;
			}
			else 
			{
				Btn_EquipJacket.gameObject.SetActive(true);
				Btn_EquipedJacket.gameObject.SetActive(false);
			}
		}
		
		// An arrow at either end of the 1 to 5 range fades to half alpha; otherwise it is set back
		// to full alpha.
		if (Count_IJacket >= 5) {
			
			AlphaScript.AlphFade(Btn_NextJacket, 0.5f, 0f, 0f, iTween.EaseType.linear, true);
		} 
		else if(Count_IJacket <5) 
		{
			AlphaScript.AlphFade(Btn_NextJacket, 1f, 0f, 0f, iTween.EaseType.linear, true);
		}
		
		if (Count_IJacket <= 1) {
			
			AlphaScript.AlphFade(Btn_PrevJacket, 0.5f, 0f, 0f, iTween.EaseType.linear, true);
		} 
		else if(Count_IJacket >1) 
		{
			AlphaScript.AlphFade(Btn_PrevJacket, 1f, 0f, 0f, iTween.EaseType.linear, true);
		}
	}

	public void PurchaseCheck_GloveM()
	{
		// Coins must cover the price of the jacket under the cursor, and the negated price goes to
		// SetCoins. If the balance is short, the coin-store tween opens instead.
		if(MenuManager.myScript.GetCoins() >= Price_JacketsM[Count_IJacket-1])
		{
			MenuManager.myScript.SetCoins(-Price_JacketsM[Count_IJacket-1]);
			
			char[] Arr_Upgrades = PlayerPrefs.GetString (MyGamePrefs.Upgrade_JacketsM).ToCharArray ();
			
			Arr_Upgrades [Count_IJacket-1] = '1' ;
			PlayerPrefs.SetString (MyGamePrefs.Upgrade_JacketsM, new string(Arr_Upgrades));
			
			BtnAct_EquipJacketM();

			UpgradeManager.myScript.PopUp_UnlockedUpgrade();
		}
		else 
		{
			print("Not Enough Coins Need to Go Store");
			Tween_GotoCoins.myScript.Tween_In () ;
		}
	}

	public void BtnAct_EquipJacketM()
	{
		Btn_JacketBuy.gameObject.SetActive(false);
		Btn_JacketVideo.gameObject.SetActive(false);
		Btn_EquipJacket.gameObject.SetActive(false);
		Btn_EquipedJacket.gameObject.SetActive(true);
		
		PlayerPrefs.SetInt (MyGamePrefs.Upgrade_JacketsM_Sel,Count_IJacket);
		
		Set_SelectedJackets () ;
	}

	public void Call_VideoJacketM()
	{
		BtnAct_AdsRelated.myScript.Call_RewardVideo (RewardType.Male_Jackets);
	}

	public void VidoeSucceseCheck_JacketM()
	{
		char[] Arr_UnlockVideo = PlayerPrefs.GetString (VideoCount_JacketMPref).ToCharArray ();
		
		// Lowers this jacket's remaining count by one and saves it, then rereads the saved string
		// so the label shows the stored value.
		int VideosLeft = TypeCasting.CharToInt(Arr_UnlockVideo[Count_IJacket-1]) ;
		VideosLeft -- ;
		Arr_UnlockVideo [Count_IJacket-1] = TypeCasting.IntToChar ( VideosLeft , 0) ;
		
		PlayerPrefs.SetString (VideoCount_JacketMPref, new string(Arr_UnlockVideo));
		
		char[] Arr_UnlockVideo_New = PlayerPrefs.GetString (VideoCount_JacketMPref).ToCharArray ();
		Text_JacketVideo.text = "Watch "+Arr_UnlockVideo_New[Count_IJacket-1]+" Video(s) \n To Unlock" ;
		
		// At zero or below, the jacket is marked owned and equipped just as a coin purchase would
		// do. Otherwise a toast, if the ads manager exists, reports how many videos are left.
		if(TypeCasting.CharToInt(Arr_UnlockVideo_New[Count_IJacket-1]) <= 0)
		{
			char[] Arr_Upgrades = PlayerPrefs.GetString (MyGamePrefs.Upgrade_JacketsM).ToCharArray ();
			
			Arr_Upgrades [Count_IJacket-1] = '1' ;
			PlayerPrefs.SetString (MyGamePrefs.Upgrade_JacketsM, new string(Arr_Upgrades));
			
			BtnAct_EquipJacketM();

			UpgradeManager.myScript.PopUp_UnlockedUpgrade();
		}
		else 
		{
			if(MyAdsManager.myScript != null)
			{
				MyAdsManager.myScript.ShowToastMsg("Watch More "+Arr_UnlockVideo_New[Count_IJacket-1]+" Video(s) To Unlock the Upgrade!");
			}
		}
	}
}
