/*
 * Runs the male shoe upgrade screen as a five-slot browser. Count_IShoe (1 to 5) picks which
 * preview scales in, which name and price show, and which buy, video or equip buttons appear.
 * Ownership is kept in the Upgrade_ShoeM PlayerPrefs string, one character per shoe with '1'
 * meaning owned. Remaining video counts are kept in a matching string under VideoCount_ShoeMPref.
 * A coin purchase or a finished video count marks the slot owned and then equips it, which saves
 * Count_IShoe as the selection and switches the worn model in Set_SelectedShoes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_ShoeM : MonoBehaviour
{
	/// <summary>
	/// PlayerPrefs key for the per-shoe remaining-video string, read at Count_IShoe-1 by
	/// Check_ShoeM and VidoeSucceseCheck_ShoeM.
	/// </summary>
	public static string VideoCount_ShoeMPref="VideoCount_ShoeMPrefA";
	
	public static Upgrade_ShoeM myScript;
	[Header("MALE SHOE : ")]
	public GameObject[] Upgrades_Shoes;
	public int[] Price_ShoesM;
	public string[] ShoesNamesM;
	public Text Text_PriceShoeM;
    public Text Text_ShoeVideo;
	public Text Text_ShoeNameM;
	public GameObject Btn_ShoeBuy;
    public GameObject Btn_ShoeVideo;
	public GameObject Btn_NextShoe;
	public GameObject Btn_PrevShoe;
	public GameObject Btn_EquipShoe;
    public GameObject Btn_EquipedShoe;
	public GameObject ShoeBaseObjM;
	public GameObject[] Upgrade_ShoebjM;
	
	
	/// <summary>
	/// Browsed slot, held between 1 and 5 by the next and previous buttons. Arrays are read at
	/// Count_IShoe-1, so shoe 3 uses index 2.
	/// </summary>
	public int Count_IShoe;
	
	void Awake()
	{ myScript=this;
	}
	
	// Use this for initialization
	void Start ()
	{
		// Runs only when the prefs helper exists. Check_ShoeM later indexes the stored string per
		// shoe, so it needs one character for each of the five slots.
		if(RS_SetPrefsHash.myScript!=null)
		{
			RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_ShoeMPref,UpgradeManager.myScript.UnlockVideoCount_ShoeM);
		}
		
		Set_SelectedShoes();
	}
	
	public void Set_SelectedShoes ()
	{
		for(int i=0;i<Upgrade_ShoebjM.Length;i++)
		{
			// The saved selection is 1-based because BtnAct_EquipShoeM stores Count_IShoe, while i
			// starts at 0. Element 0 is therefore shown only while nothing was ever equipped,
			// since GetInt returns 0 for a missing key.
			if(i==PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShoeM_Sel))
			{
				Upgrade_ShoebjM[i].gameObject.SetActive(true);
			}else
			{
				Upgrade_ShoebjM[i].gameObject.SetActive(false);
			}
		}
		
		InAppChecker.myScript.Check_AllInApps();
	}
	
	public void BtnAct_UpgradeNext()
	{
		if(Count_IShoe<5)
		{
			Count_IShoe++;
		}
		Check_ShoeM();
	}
	public void BtnAct_UpgradePrev()
	{ 
		if(Count_IShoe>1)
		{
			Count_IShoe--;
		}
		Check_ShoeM();
	}
	
	public void Set_UpgradeShoe()
	{
		// Opens on the equipped shoe, or on shoe 1 when the saved selection is still 0.
		if(PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShoeM_Sel)!=0)
		{
		Count_IShoe=PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShoeM_Sel);				
		}else
		{
		Count_IShoe=1;				
		}
		UpgradeManager.myScript.Check_UpgradeTypeM(4);
		Check_ShoeM();
	}
	
	
	public void Check_ShoeM()
	{
    	char[] UnlockVideoCounts=PlayerPrefs.GetString(VideoCount_ShoeMPref).ToCharArray();
		char[] Prefblock=PlayerPrefs.GetString(MyGamePrefs.Upgrade_ShoeM).ToCharArray();
		
		// The loop always runs five times, so Upgrades_Shoes needs at least five entries. The
		// browsed preview scales to 1 and the rest to 0 over 0.25 seconds.
		for(int i=0;i<5;i++)
		{
			if(Count_IShoe-1==i)
			{
				iTween.ScaleTo(Upgrades_Shoes[i].gameObject, iTween.Hash("x",1,"y",1,"time",0.25f,"delay",0,"easeType",iTween.EaseType.easeInExpo,"islocal",true) );
			}else
			{
				iTween.ScaleTo(Upgrades_Shoes[i].gameObject, iTween.Hash("x",0,"y",0,"time",0.25f,"delay",0,"easeType",iTween.EaseType.easeOutExpo,"islocal",true) );
			}
		}
		
		Text_ShoeNameM.text=""+ShoesNamesM[Count_IShoe-1];
		
		// Any character other than '1' means not owned. With Count_IShoe 2 this reads
		// Prefblock[1].
		if(Prefblock[Count_IShoe-1]!='1')
		{
            Btn_ShoeBuy.gameObject.SetActive(true);
            // Shoe 1 has no coin purchase and can only be unlocked with videos.
            if(Count_IShoe==1)
            {
                Btn_ShoeBuy.gameObject.SetActive(false);
            }
            Btn_ShoeVideo.gameObject.SetActive(true);
			Text_PriceShoeM.text=""+Price_ShoesM[Count_IShoe-1];
            // The count character is shown as stored, so '3' reads "Watch 3 Video(s)".
            Text_ShoeVideo.text="Watch "+UnlockVideoCounts[Count_IShoe-1]+" Video(s) \n To Unlock";
			Btn_EquipShoe.gameObject.SetActive(false);
            Btn_EquipedShoe.gameObject.SetActive(false);
		}else
		{
			
			Btn_ShoeBuy.gameObject.SetActive(false);
			Btn_ShoeVideo.gameObject.SetActive(false);
			
			// Owned and also the saved selection, so it shows the equipped marker and refreshes
			// the worn model.
			if(PlayerPrefs.GetInt(MyGamePrefs.Upgrade_ShoeM_Sel)==(Count_IShoe))
			{
				Btn_EquipShoe.gameObject.SetActive(false);
                Btn_EquipedShoe.gameObject.SetActive(true);
					Set_SelectedShoes();
			}else
			{
				Btn_EquipShoe.gameObject.SetActive(true);
                Btn_EquipedShoe.gameObject.SetActive(false);
				
			}
			
		}
		
		// Next fades to half alpha at slot 5 and back to full otherwise. The previous button below
		// does the same at slot 1.
		if(Count_IShoe>=5)
		{
			AlphaScript.AlphFade(Btn_NextShoe,0.5f,0,0,iTween.EaseType.linear,true);
		}else if(Count_IShoe<5)
		{	AlphaScript.AlphFade(Btn_NextShoe,1.0f,0,0,iTween.EaseType.linear,true);
		}
		
		
		if(Count_IShoe<=1)
		{
			AlphaScript.AlphFade(Btn_PrevShoe,0.5f,0,0,iTween.EaseType.linear,true);
		}else if(Count_IShoe>1)
		{
			AlphaScript.AlphFade(Btn_PrevShoe,1.0f,0,0,iTween.EaseType.linear,true);
		}
		
	}
	
	
	
	public void PurchaseCheck_GloveM()
	{ 
		// SetCoins receives the negative price, so a price of 500 lowers the balance by 500.
		if(MenuManager.myScript.GetCoins()>=Price_ShoesM[Count_IShoe-1])
		{
			MenuManager.myScript.SetCoins(-Price_ShoesM[Count_IShoe-1]);
			
			char[] Prefblock=PlayerPrefs.GetString(MyGamePrefs.Upgrade_ShoeM).ToCharArray();
			
			// Only this shoe's character is flipped, and the whole string is written back.
			Prefblock[Count_IShoe-1]='1';
			
			PlayerPrefs.SetString(MyGamePrefs.Upgrade_ShoeM,new string(Prefblock));
			
			UpgradeManager.myScript.PopUp_UnlockedUpgrade();
			
			// Buying equips the shoe immediately.
			BtnAct_EquipShoeM();
		}else
		{
			print("Not Enough Coins Need to Go Store");
			
			// Nothing is saved on this path; it only slides in the coin prompt.
			Tween_GotoCoins.myScript.Tween_In();
		}
	}
	
	public void BtnAct_EquipShoeM()
	{
        Btn_ShoeBuy.gameObject.SetActive(false);
        Btn_ShoeVideo.gameObject.SetActive(false);
        
        Btn_EquipShoe.gameObject.SetActive(false);
		Btn_EquipedShoe.gameObject.SetActive(true);
		
		// Stores the 1-based slot, which Set_SelectedShoes uses directly as the model index.
		PlayerPrefs.SetInt(MyGamePrefs.Upgrade_ShoeM_Sel,Count_IShoe);
		
		Set_SelectedShoes();
	}
	
    public void Call_VideoShoeM()
    {
		BtnAct_AdsRelated.myScript.Call_RewardVideo(RewardType.Male_Shoe);
    }
    
    /// <summary>
    /// Spends one watched video on the browsed shoe. It unlocks and equips the shoe once the count
    /// reaches 0 or less. For example, '2' becomes '1', the label reads "Watch 1 Video(s)" and a
    /// toast asks for more.
    /// </summary>
    public void VidoeSucceseCheck_ShoeM()
    {
    	char[] UnlockVideoCounts=PlayerPrefs.GetString(VideoCount_ShoeMPref).ToCharArray();
		int VideosLeft=TypeCasting.CharToInt(UnlockVideoCounts[Count_IShoe-1]);
        
        VideosLeft--;
        
        UnlockVideoCounts[Count_IShoe-1]=TypeCasting.IntToChar(VideosLeft,0);
        
        PlayerPrefs.SetString(VideoCount_ShoeMPref,new string(UnlockVideoCounts));

        // Re-reads the saved string so the label and the unlock test use the stored value.
        UnlockVideoCounts=PlayerPrefs.GetString(VideoCount_ShoeMPref).ToCharArray();
        
        Text_ShoeVideo.text="Watch "+UnlockVideoCounts[Count_IShoe-1]+" Video(s) \n To Unlock";
        if(TypeCasting.CharToInt(UnlockVideoCounts[Count_IShoe-1])<=0)
        {
            char[] Prefblock=PlayerPrefs.GetString(MyGamePrefs.Upgrade_ShoeM).ToCharArray();
            Prefblock[Count_IShoe-1]='1';
            PlayerPrefs.SetString(MyGamePrefs.Upgrade_ShoeM,new string(Prefblock));
            BtnAct_EquipShoeM();
            UpgradeManager.myScript.PopUp_UnlockedUpgrade();
        }else
        {
            // The toast appears only when the ads manager exists; otherwise the updated label is
            // the only feedback.
            if(MyAdsManager.myScript!=null)
            {
                MyAdsManager.myScript.ShowToastMsg("Watch More "+UnlockVideoCounts[Count_IShoe-1]+" Video(s) To Unlock the Upgrade!");
            }
        }
        
    }
    
	
}
