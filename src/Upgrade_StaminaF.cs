/*
 * Runs the female stamina upgrade. CurrentStamina is a saved level from 0 to 5 that drives two
 * fill bars, an "n/12" label and the buy or video buttons. A level is gained by paying
 * Prices_Stamina[level] in coins or by using up the video count stored at that level's position in
 * the VideoCount_StaminaMPrefF string. Both paths save the new level and redraw through
 * Check_Stamina and Set_CurrentStamina. At level 5 the buy and video buttons give way to
 * Btn_PowerFull.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade_StaminaF : MonoBehaviour
{
	public static string VideoCount_StaminaMPrefF="VideoCount_StaminaMPrefFA";
	
	public static Upgrade_StaminaF myScript;
	
	public Image FillBar_Green;
	public Image FillBar_Red;
	
	
	public int TotalStamina;	
	public int CurrentStamina;
	
	public int[] Prices_Stamina;
	public Text PriceStamina;
    public Text VideoCountStamina;
	
	public GameObject Btn_StaminaBuy;
    public GameObject Btn_StaminaVideo;

	public GameObject Btn_PowerFull;
	public Text Text_StaminaValue;
	public float[] BarUpgradeValues;
	
	void Awake()
	{ myScript=this;
	}
	
	// Use this for initialization
	void Start ()
	{
		if(RS_SetPrefsHash.myScript!=null)
		{
			RS_SetPrefsHash.myScript.SetHashPrefs_String(VideoCount_StaminaMPrefF,UpgradeManager.myScript.UnlockVideoCount_StaminaF);
		}
	}
	
	public void Set_CurrentStamina ()
	{
		CurrentStamina=PlayerPrefs.GetInt(MyGamePrefs.Upgrade_StaminaF);		
		// Green shows the current level, and red previews the next. Levels 0 to 5 read indices up
		// to 5, so BarUpgradeValues needs six entries.
		FillBar_Green.fillAmount=BarUpgradeValues[CurrentStamina];
		if(CurrentStamina<5)
		{			
			FillBar_Red.fillAmount=BarUpgradeValues[CurrentStamina+1];
		}else
		{
			FillBar_Red.fillAmount=1.0f;	
		}
		
		// Two points per level plus two: level 0 shows 2/12, level 2 shows 6/12 and level 5 shows
		// 12/12.
		Text_StaminaValue.text=""+((CurrentStamina+1)*2)+"/12";
		
		UpgradeManager.myScript.Check_UpgradeTypeF(5);
		
		Check_Stamina();
		
		
		InAppChecker.myScript.Check_AllInApps();
	}
	
	public void Purchase_Stamina()
	{
		// Prices are indexed by the current level, so Prices_Stamina[0] buys level 1.
		if(MenuManager.myScript.GetCoins()>=Prices_Stamina[CurrentStamina])
		{	
            MenuManager.myScript.SetCoins(-Prices_Stamina[CurrentStamina]);
			CurrentStamina++;
			PlayerPrefs.SetInt(MyGamePrefs.Upgrade_StaminaF,CurrentStamina);
            Check_Stamina();
			// Re-reads the saved level and redraws the bars, and it also calls Check_Stamina.
			Set_CurrentStamina();
			
			UpgradeManager.myScript.PopUp_UnlockedUpgrade();
		}else
		{
			print ("Not Enough Coins Need to Go Store");
			Tween_GotoCoins.myScript.Tween_In();
		}
	}
	
	
	public void Check_Stamina()
	{
        char[] UnlockVideoCounts=PlayerPrefs.GetString(VideoCount_StaminaMPrefF).ToCharArray();
        if(CurrentStamina<5)
		{
            VideoCountStamina.text="Watch "+UnlockVideoCounts[CurrentStamina]+" Video(s) \n To Upgrade";
            PriceStamina.text=""+Prices_Stamina[CurrentStamina];
            Btn_StaminaBuy.gameObject.SetActive(true);
            // Going from level 0 to 1 is video only.
            if(CurrentStamina==0)
            {
                Btn_StaminaBuy.gameObject.SetActive(false);
            }
		}else if(CurrentStamina>=5)
		{
		
			Btn_StaminaBuy.gameObject.SetActive(false);
			Btn_StaminaVideo.gameObject.SetActive(false);
			Btn_PowerFull.gameObject.SetActive(true);
		}
	}
	
    
    public void Call_VideoStaminaM()
    {
		BtnAct_AdsRelated.myScript.Call_RewardVideo(RewardType.FeMale_Stamina);
    }
    
    public void VidoeSucceseCheck_StaminaM()
    {
    	char[] UnlockVideoCounts=PlayerPrefs.GetString(VideoCount_StaminaMPrefF).ToCharArray();
		// Each level has its own character; the one at CurrentStamina counts videos left for the
		// next level.
		int VideosLeft=TypeCasting.CharToInt(UnlockVideoCounts[CurrentStamina]);
        
        VideosLeft--;
        
        UnlockVideoCounts[CurrentStamina]=TypeCasting.IntToChar(VideosLeft,0);
        
        PlayerPrefs.SetString(VideoCount_StaminaMPrefF,new string(UnlockVideoCounts));

        UnlockVideoCounts=PlayerPrefs.GetString(VideoCount_StaminaMPrefF).ToCharArray();
        
        VideoCountStamina.text="Watch "+UnlockVideoCounts[CurrentStamina]+" Video(s) \n To Unlock";
        // At 0 or less the level rises. Here no toast is shown while videos remain.
        if(TypeCasting.CharToInt(UnlockVideoCounts[CurrentStamina])<=0)
        {
            CurrentStamina++;
            PlayerPrefs.SetInt(MyGamePrefs.Upgrade_StaminaF,CurrentStamina);
            Check_Stamina();
            Set_CurrentStamina();
            
            UpgradeManager.myScript.PopUp_UnlockedUpgrade();
        }
    }
    
}
