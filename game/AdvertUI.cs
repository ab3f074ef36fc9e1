/*
 * Shows an ad reward's name and description, plays a rewarded video on request, and grants the
 * reward only when the video finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Offers an ad reward; watching the ad to the end grants it.
/// </summary>
public class AdvertUI : UIClass
{
    public Text rewardName;
    public Text rewardDesc;

    AdReward adReward;

    public void ShowAdvertReward(AdReward newAdReward)
    {
        // This must be set before UpdatePanel runs, because UpdatePanel reads it.
        adReward = newAdReward;
    }

    public override void UpdatePanel()
    {
        rewardName.text = adReward.GetEntityName();
        rewardDesc.text = adReward.GetEntityDesc();
    }

    public void PressWatch()
    {
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
    }

    void HandleShowResult(ShowResult result)
    {
        if(result == ShowResult.Finished)
        {
            adReward.PurchasedEntity(0);
        }

        // The screen closes whether the ad finished, was skipped or failed.
        GetUIManager().PressReturnButton();
    }
}
