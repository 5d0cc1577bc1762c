// Stand-in for the Play Games sign-in service: keeps whether the player is signed in and prints what it would show or send.
using UnityEngine;

public enum SignInEvent { None }

public class PlayGameServicesHandler : StandIn<PlayGameServicesHandler>
{
    bool signedIn;

    public bool IsSignedIn() { return signedIn; }

    public void AuthenticateOrLogin(SignInEvent signInEvent)
    {
        signedIn = true;
        Debug.Log("Play Games: signed in");
    }

    public void PlayGamesButtonClick()
    {
        signedIn = !signedIn;
        Debug.Log("Play Games: signed " + (signedIn ? "in" : "out"));
    }

    public void ShowAcheivements() { Debug.Log("Play Games: achievements page"); }

    public void ShowLeaderBoard(string id) { Debug.Log("Play Games: leaderboard page " + id); }

    public void PushScoreToLeaderBoard(int score, string id) { PushScoreToLeaderBoard((long)score, id); }

    public void PushScoreToLeaderBoard(long score, string id) { Debug.Log("Play Games: score " + score + " pushed to leaderboard " + id); }

    public void UnlockAchievement(string id) { Debug.Log("Play Games: achievement " + id + " unlocked"); }
}
