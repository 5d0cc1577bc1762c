/*
 * Runs the shop panel for five female shoes, browsed with the 1-based cursor Count_IShoe.
 * Ownership and video counts come from PlayerPrefs strings holding one character per shoe, and the
 * equipped shoe comes from an int key. Set_UpgradeShoe opens the panel and the Next and Prev
 * buttons move the cursor, each time calling Check_ShoeM to redraw the labels and buttons. A coin
 * purchase, or enough reward videos, writes '1' for the shoe and equips it. Equipping saves the
 * cursor, and Set_SelectedShoes then switches the visible shoe objects.
 */
using UnityEngine ;
using UnityEngine.UI;

public class Upgrade_ShoeF : MonoBehaviour {

	public static Upgrade_ShoeF myScript;

	[Header("FEMALE SHOE : ")]

	public GameObject[] Upgrades_Shoes;
	public int[] Price_ShoesM;
	public string[] ShoesNamesM;
	
	public Text Text_PriceShoeM ;
	public Text Text_ShoeVideo ;
	public Text Text_ShoeNameM ;
	
	public GameObject Btn_ShoeBuy ;
	public GameObject Btn_ShoeVideo ;
	public GameObject Btn_NextShoe ;
	public GameObject Btn_PrevShoe ;
	public GameObject Btn_EquipShoe ;
	public GameObject Btn_EquipedShoe ;

	public GameObject ShoeBaseObjM ;
	public GameObject ShoeBaseObjM1 ;
	public GameObject[] Upgrade_ShoebjM ;

	/// <summary>
	/// Cursor from 1 to 5; arrays are indexed with Count_IShoe-1.
	/// </summary>
	public int Count_IShoe ;
	
	public static string VideoCount_ShoeMPrefF = "VideoCount_ShoeMPrefFA";
	
	void Awake()
	{
		myScript = this;
	}

	void Start()
	{
		if (RS_SetPrefsHash.myScript != null) {
			
			// Only when the hashing helper is present does it receive this panel's video-count key
			// together with UpgradeManager's count string.
			RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_ShoeMPrefF, UpgradeManager.myScript.UnlockVideoCount_ShoeF);
		}

		Set_SelectedShoes () ;
	}

	public void Set_SelectedShoes()
	{
		for (int i=0 ; i<Upgrade_ShoebjM.Length ; i++) {

			// The index is compared with the stored selection without subtracting 1. For example,
			// selection 3 activates Upgrade_ShoebjM[3].
			if(i==PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShoeF_Sel))
			{
				Upgrade_ShoebjM[i].gameObject.SetActive(true) ;
			}
			else {
				Upgrade_ShoebjM[i].gameObject.SetActive(false) ;
			}
		}

		// ShoeBaseObjM1 is hidden once the stored selection is above 1. It stays visible for 0,
		// meaning nothing equipped, and for 1.
		if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_ShoeF_Sel) > 1) {

			ShoeBaseObjM1.gameObject.SetActive(false) ;
		}
		else {
			ShoeBaseObjM1.gameObject.SetActive(true) ;
		}

		InAppChecker.myScript.Check_AllInApps ();
	}

	public void BtnAct_UpgradeNext()
	{
		if (Count_IShoe < 5) {

			Count_IShoe++ ;
		}

		Check_ShoeM ();
	}
	
	public void BtnAct_UpgradePrev()
	{
		if (Count_IShoe > 1) {
			
			Count_IShoe-- ;
		}

		Check_ShoeM ();
	}

	public void Set_UpgradeShoe()
	{
		// If nothing is stored (GetInt returns 0), the cursor starts on shoe 1.
		if (PlayerPrefs.GetInt (MyGamePrefs.Upgrade_ShoeF_Sel) != 0) {
			
			Count_IShoe = PlayerPrefs.GetInt (MyGamePrefs.Upgrade_ShoeF_Sel);
		} 
		else {
			
			Count_IShoe = 1 ;
		}
		
		UpgradeManager.myScript.Check_UpgradeTypeF (4);
		Check_ShoeM ();
	}
	
	public void Check_ShoeM()
	{
		char[] Arr_UnlockVideo = PlayerPrefs.GetString (VideoCount_ShoeMPrefF).ToCharArray ();
		char[] Arr_Upgrades = PlayerPrefs.GetString (MyGamePrefs.Upgrade_ShoeF).ToCharArray ();
		
		// Exactly five cards are animated: the current card scales up to 1 and the others scale
		// down to 0 over 0.25 seconds.
		for (int i=0 ; i<5 ; i++) {
			
			if(Count_IShoe-1==i)
			{
				iTween.ScaleTo(Upgrades_Shoes[i].gameObject, iTween.Hash ( "x" , 1 , "y" , 1 , "time" , 0.25f , "delay" ,0, "easeType" ,iTween.EaseType.easeInExpo, "islocal", true));
			}
			else 
			{
				iTween.ScaleTo(Upgrades_Shoes[i].gameObject, iTween.Hash ( "x" , 0 , "y" , 0 , "time" , 0.25f , "delay" ,0,"easeType" ,iTween.EaseType.easeOutExpo, "islocal", true));
			}
		}
		
		Text_ShoeNameM.text = "" + ShoesNamesM [Count_IShoe - 1];
		
		// For an unowned shoe the price and the needed videos are shown. Shoe 1 hides the coin
		// button, and both equip buttons are hidden.
		if (Arr_Upgrades [Count_IShoe - 1] != '1') {
			
			Btn_ShoeBuy.gameObject.SetActive(true);
			
			if(Count_IShoe == 1)
			{
				Btn_ShoeBuy.gameObject.SetActive (false) ;
			}
			
			Btn_ShoeVideo.gameObject.SetActive(true);
			
			Text_PriceShoeM.text = "" + Price_ShoesM[Count_IShoe-1];
			Text_ShoeVideo.text = "Watch "+Arr_UnlockVideo[Count_IShoe-1]+" Video(s) \n To Unlock" ;
			
			Btn_EquipShoe.gameObject.SetActive(false);
			Btn_EquipedShoe.gameObject.SetActive(false);
		} 
		else 
		{
			Btn_ShoeBuy.gameObject.SetActive(false);
			Btn_ShoeVideo.gameObject.SetActive(false);
			
			// An owned shoe shows Equipped, and resyncs the worn objects, only when its number
			// matches the saved selection.
			if(PlayerPrefs.GetInt (MyGamePrefs.Upgrade_ShoeF_Sel) == Count_IShoe)
			{
				Btn_EquipShoe.gameObject.SetActive(false);
				Btn_EquipedShoe.gameObject.SetActive(true);

				Set_SelectedShoes () ;
			}
			else 
			{
				Btn_EquipShoe.gameObject.SetActive(true);
				Btn_EquipedShoe.gameObject.SetActive(false);
			}
		}
		
		// Each arrow dims to half alpha when the cursor reaches its end of the 1 to 5 range.
		if (Count_IShoe >= 5) {
			
			AlphaScript.AlphFade(Btn_NextShoe, 0.5f, 0f, 0f, iTween.EaseType.linear, true);
		} 
		else if(Count_IShoe <5) 
		{
			AlphaScript.AlphFade(Btn_NextShoe, 1f, 0f, 0f, iTween.EaseType.linear, true);
		}
		
		if (Count_IShoe <= 1) {
			
			AlphaScript.AlphFade(Btn_PrevShoe, 0.5f, 0f, 0f, iTween.EaseType.linear, true);
		} 
		else if(Count_IShoe >1) 
		{
			AlphaScript.AlphFade(Btn_PrevShoe, 1f, 0f, 0f, iTween.EaseType.linear, true);
		}
	}

	public void PurchaseCheck_GloveM()
	{
		// The price is charged only when coins cover it. The shoe is then saved as owned, and the
		// unlock popup is raised before the shoe is equipped.
		if(MenuManager.myScript.GetCoins() >= Price_ShoesM[Count_IShoe-1])
		{
			MenuManager.myScript.SetCoins(-Price_ShoesM[Count_IShoe-1]);
			
			char[] Arr_Upgrades = PlayerPrefs.GetString (MyGamePrefs.Upgrade_ShoeF).ToCharArray ();
			
			Arr_Upgrades [Count_IShoe-1] = '1' ;
			PlayerPrefs.SetString (MyGamePrefs.Upgrade_ShoeF, new string(Arr_Upgrades));

			UpgradeManager.myScript.PopUp_UnlockedUpgrade();

			BtnAct_EquipShoeM();
		}
		else 
		{
			print("Not Enough Coins Need to Go Store");
			Tween_GotoCoins.myScript.Tween_In () ;
		}
	}

	public void BtnAct_EquipShoeM()
	{
		Btn_ShoeBuy.gameObject.SetActive(false);
		Btn_ShoeVideo.gameObject.SetActive(false);
		Btn_EquipShoe.gameObject.SetActive(false);
		Btn_EquipedShoe.gameObject.SetActive(true);
		
		PlayerPrefs.SetInt (MyGamePrefs.Upgrade_ShoeF_Sel,Count_IShoe);
		
		Set_SelectedShoes () ;
	}

	public void Call_VideoShoeM()
	{
		BtnAct_AdsRelated.myScript.Call_RewardVideo (RewardType.FeMale_Shoe);
	}

	public void VidoeSucceseCheck_ShoeM()
	{
		char[] Arr_UnlockVideo = PlayerPrefs.GetString (VideoCount_ShoeMPrefF).ToCharArray ();
		
		// Takes one from the remaining video count for this shoe, saves it, and rereads it so the
		// label shows the stored count.
		int VideosLeft = TypeCasting.CharToInt(Arr_UnlockVideo[Count_IShoe-1]) ;
		VideosLeft -- ;
		Arr_UnlockVideo [Count_IShoe-1] = TypeCasting.IntToChar ( VideosLeft , 0) ;
		
		PlayerPrefs.SetString (VideoCount_ShoeMPrefF, new string(Arr_UnlockVideo));
		
		char[] Arr_UnlockVideo_New = PlayerPrefs.GetString (VideoCount_ShoeMPrefF).ToCharArray ();
		Text_ShoeVideo.text = "Watch "+Arr_UnlockVideo_New[Count_IShoe-1]+" Video(s) \n To Unlock" ;

		// At zero or below, the shoe is unlocked and equipped. This method shows no message when
		// videos remain.
		if(TypeCasting.CharToInt(Arr_UnlockVideo_New[Count_IShoe-1]) <= 0)
		{
			char[] Arr_Upgrades = PlayerPrefs.GetString (MyGamePrefs.Upgrade_ShoeF).ToCharArray ();
			
			Arr_Upgrades [Count_IShoe-1] = '1' ;
			PlayerPrefs.SetString (MyGamePrefs.Upgrade_ShoeF, new string(Arr_Upgrades));

			BtnAct_EquipShoeM();

			UpgradeManager.myScript.PopUp_UnlockedUpgrade();
		}
	}
}
