/*
 * Fills the shop screen for the chosen page. The chest and gold tapper pages put reward entities
 * into rewardScrollHolder, and every other page puts an IAP item array into normalScrollHolder,
 * hiding the other holder. SetPanel resets the scroll position, while UpdatePanel refreshes in
 * place.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pages: 0 gems, 1 gold, 2 chests, 3 gold tappers, 4 skin packs, 5 special skin packs. IAP items
/// show in normalScrollHolder (IAPPanel template), reward entities in rewardScrollHolder
/// (RewardPanel template).
/// </summary>
public class ShopUI : UIClass
{
    public UIScrollHolder normalScrollHolder;
    public UIScrollHolder rewardScrollHolder;

    /// <summary>
    /// Kept between calls so UpdatePanel redraws the page SetPanel last chose. It starts at 0, the
    /// gems page.
    /// </summary>
    int page;

    public void SetPanel(int newPage)
    {
        page = newPage;
        ShowPage(true);
    }

    public override void UpdatePanel()
    {
        ShowPage(false);
    }

    void ShowPage(bool resetPosition)
    {
        IAPManager iapManager = GetIAPManager();

        if(page == 2 || page == 3)
        {
            normalScrollHolder.gameObject.SetActive(false);
            rewardScrollHolder.gameObject.SetActive(true);

            if(page == 2)
            {
                // The array is copied into a new List<GameEntity>, the type SetGameEntities takes.
                rewardScrollHolder.SetGameEntities(new List<GameEntity>(iapManager.chestPackages), resetPosition);
            }
            else
            {
                rewardScrollHolder.SetGameEntities(new List<GameEntity>(iapManager.goldTappers), resetPosition);
            }
        }
        else
        {
            rewardScrollHolder.gameObject.SetActive(false);
            normalScrollHolder.gameObject.SetActive(true);

            // Gems is the default, so page 0 and any page number not matched below, say 7, both
            // show gemInApps.
            IAPItem[] items = iapManager.gemInApps;

            if(page == 1)
            {
                items = iapManager.goldPackages;
            }
            else if(page == 4)
            {
                items = iapManager.packInApps;
            }
            else if(page == 5)
            {
                items = iapManager.specialInApps;
            }

            normalScrollHolder.SetGameEntities(new List<GameEntity>(items), resetPosition);
        }
    }
}
