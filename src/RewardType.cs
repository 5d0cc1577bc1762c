/// <summary>
/// What a rewarded video pays; AdsManager.VideoRewardSuccess grants the reward of the type last asked for.
/// </summary>
public enum RewardType
{
    None,
    Coins,
    Unlock,
    WatchToResume,
    DoubleReward,
    UnlockLevel,

    Male_HeadRibbon,
    Male_Gloves,
    Male_Jackets,
    Male_Shoe,
    Male_Tattoo,
    Male_Stamina,

    FeMale_HairStyle,
    FeMale_Gloves,
    FeMale_Jackets,
    FeMale_Shoe,
    FeMale_Jeans,
    FeMale_Stamina,

    Male2_HeadRibbon,
    Male2_Gloves,
    Male2_Jackets,
    Male2_Shoe,
    Male2_Tattoo,
    Male2_Stamina
}
