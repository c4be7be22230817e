/*
 * Offers a free creature for a region in exchange for a rewarded video ad. SetData stores the
 * region and reward callback that GetCreature later uses, so it must run first. On success the
 * callback gets the region, the ad is recorded and saved, and the popup closes.
 */
using System;
using CoreScripts.PlayerData;
using UnityEngine;
using UnityEngine.UI;
using Dordevel;

public class GoldBubbleFreeCreaturePopup : ScaleGrowUpAnimationPopup
{
    [SerializeField] private Image bubbleSprite;
    [SerializeField] private Image creatureSprite;
    [SerializeField] Sprite[] bubbleSprites;

    Action<int> gettingFreeCreature;

    int currentRegion;

    Enums.TypeAdWarning typeAdWarning = Enums.TypeAdWarning.FreeBubblesCreature;

    public void SetData(int idRegion, Action<int> rewardAction)
    {
        // Only regions 1 to 3 pick a bubble sprite; any other id leaves it unchanged.
        switch (idRegion)
        {
            case 1:
                bubbleSprite.sprite = bubbleSprites[0];
                break;
            case 2:
                bubbleSprite.sprite = bubbleSprites[1];
                break;
            case 3:
                bubbleSprite.sprite = bubbleSprites[2];
                break;
        }

        TypeRace race = PlayerData.DataPlanets.GetCurrentPlanet.PlanetProgressData.ActualRace;

        // Region 2, for example, asks for creature index 2 * CreaturesInRegion.
        creatureSprite.sprite = CreaturesDB.GetSpriteOfCreature(idRegion * CreaturesDB.CreaturesInRegion, race);

        currentRegion = idRegion;

        gettingFreeCreature = rewardAction;
    }

    public void GetCreature()
    {
        // Stops a second ad from starting while one is showing; both callbacks clear the flag.
        if (PlayerData.IsRewardShowing)
            return;

        Action cancelCallback = () =>
        {
            PlayerData.IsRewardShowing = false;
        };

        Action successCallback = () =>
        {
            gettingFreeCreature?.Invoke(currentRegion);
            PlayerData.IsRewardShowing = false;

            PlayerData.DataStatistic.SetAdWarningAsShowed(typeAdWarning);
            PlayerData.DataVideoAds.CountShowedAd(typeAdWarning);
            PlayerData.Save(true);
            base.Close();
        };

        Action watchVideo = () =>
        {
            PlayerData.IsRewardShowing = true;
            DordevelLocator.getPlugin().ShowRewardedVideoAd(successCallback, cancelCallback);
        };

        // The warning shows until a successful view marks this ad type as shown.
        if(PlayerData.DataStatistic.IsTypeAdWarningShowed(typeAdWarning) == false)
            GuiController.Instance.OpenAdsWarningPopup().SetCallbacks(watchVideo, cancelCallback);
        else
            watchVideo();
    }


}
