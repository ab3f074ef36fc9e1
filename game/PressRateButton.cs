/*
 * Opens a fixed store URL in the browser, then saves the current version string under
 * "VersionNumberRate".
 */
using UnityEngine;

public class PressRateButton : GameClass
{
    public void RateGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dravatro.idleempires");
        GetSaveManager().SaveDataString("VersionNumberRate", GetGameManager().versionNumber);
    }
}
