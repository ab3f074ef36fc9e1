/*
 * Plays a raid on the wasteland reward building. Raid runs only when that building exists and is
 * at level 0. It grants a random reward, sets the building to level 1, raises the orc rank, the
 * raid count, the achievement, the quest progress and the score, then hides the controls and
 * starts a coroutine. The coroutine plays the open animation, waits two seconds, then reveals the
 * destroyed sprite, the reward, the rank and the claim button. UpdatePanel restores the layout
 * used before a raid.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RaidUI : UIClass
{
    public Image raidIcon;

    public Button openButton;
    public Button returnButton;
    public Button showRewardsButton;
    public Button claimButton;

    public Animator raidAnimator;

    public Animator rankAnimator;
    public Animator prizeAnimator;

    public Text rewardText;
    public Image rewardIcon;

    public Sprite normalRaid;
    public Sprite destroyedRaid;

    public Image rankIcon;
    public Sprite[] rankSprite;

    /// <summary>
    /// True while the coroutine waits, which stops the back button from closing the panel
    /// mid-animation.
    /// </summary>
    bool chestOpening = false;

    public override bool DoesBackButtonClosePanel()
    {
        if(chestOpening == false)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The cast drops any fraction. Ranks past the end use the last sprite: rank 7 with 5 sprites
    /// uses index 4.
    /// </summary>
    public Sprite GetRankSprite()
    {
        int currentRank = (int)GetCurrencyManager().GetOrcRank().GetCurrencyAmount();

        if(currentRank >= rankSprite.Length)
        {
            return rankSprite[rankSprite.Length - 1];
        }

        return rankSprite[currentRank];
    }

    public void Raid()
    {
        WastelandRewards wastelandRewards = GetBuildingManager().GetWastelandRewardBuilding();

        // Level 0 means not yet raided. After SetLevel(1), later calls do nothing until the level
        // is 0 again.
        if (wastelandRewards != null && wastelandRewards.GetLevel() == 0)
        {
            RewardEntity rewardEntity = wastelandRewards.GetRandomWastelandReward();

            if (rewardEntity != null)
            {
                // Passes null as the entity so the building check in ProgressQuest is skipped.
                GetQuestManager().ProgressQuest(QuestID.RaidNumber, 1, null, true);

                rewardEntity.PurchaseEntity();
                wastelandRewards.SetLevel(1);

                GetCurrencyManager().GetOrcRank().AddCurrencyAmount(1);
                GetCurrencyManager().GetTotalRaidNumber().AddCurrencyAmount(1);

                GetAchievementManager().IncreaseAchievementValue(EntityID.AchievementRaidNumber, 1);

                openButton.gameObject.SetActive(false);
                returnButton.gameObject.SetActive(false);
                showRewardsButton.gameObject.SetActive(false);
                rankAnimator.gameObject.SetActive(false);

                // The rank is closed and given the new rank's icon now, so the coroutine reopens
                // it showing the increase.
                rankAnimator.SetBool("Open", false);
                rankIcon.sprite = GetRankSprite();

                IncreaseScore(50000);

                StartCoroutine(RaidIEnumerator(rewardEntity));
            }
        }
    }

    IEnumerator RaidIEnumerator(RewardEntity gameEntity)
    {
        chestOpening = true;

        raidAnimator.SetTrigger("Open");

        // Everything below runs two seconds later, in a later frame.
        yield return new WaitForSeconds(2f);

        rankAnimator.gameObject.SetActive(true);

        prizeAnimator.gameObject.SetActive(true);

        raidIcon.sprite = destroyedRaid;
        rewardIcon.gameObject.SetActive(true);

        // Redraws the building so its level-1 state shows.
        GetBuildingManager().GetWastelandRewardBuilding().UpdateEntity();

        rewardIcon.sprite = GetResourceIcon(gameEntity.GetRewardType());
        rewardText.text = ConvertNumberToNiceNumber(gameEntity.GetRewardAmount());

        prizeAnimator.SetBool("Open", true);
        rankAnimator.SetBool("Open", true);

        claimButton.gameObject.SetActive(true);

        // The leaderboard is reported only after the reveal.
        GetAchievementManager().ReportRaiderLeaderboard();

        chestOpening = false;
    }

    public override void UpdatePanel()
    {
        rankAnimator.gameObject.SetActive(true);
        rankAnimator.SetBool("Open", true);
        rankIcon.sprite = GetRankSprite();

        openButton.gameObject.SetActive(true);
        returnButton.gameObject.SetActive(true);
        showRewardsButton.gameObject.SetActive(true);
        claimButton.gameObject.SetActive(false);

        raidIcon.sprite = normalRaid;
        rewardIcon.gameObject.SetActive(false);
    }
}
