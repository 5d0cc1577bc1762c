/// <summary>
/// The page the player has reached; its number is what the ad placement lists name.
/// </summary>
public enum ReachedPage
{
    Menu,
    InGame,
    LevelComplete,
    LevelFail
}
