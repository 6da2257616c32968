// Stand-in for Google Play Games (Android) and Game Center (iOS): prints which board would open.
using UnityEngine;
using SuperAwesome.Library.Unity;

public class GameServiceManager : TMonoSingleton<GameServiceManager>
{
    string ServiceName
    {
        get { return Application.platform == RuntimePlatform.IPhonePlayer ? "Game Center" : "Google Play Games"; }
    }

    public void ShowLeaderBoardsUI()
    {
        Debug.Log(ServiceName + ": leaderboards would open");
    }

    public void ShowAchivmentsUI()
    {
        Debug.Log(ServiceName + ": achievements would open");
    }
}
