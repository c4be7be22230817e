/*
 * Shows a mission's results and, when a skin was won, its picture, loading the skin race's
 * creature assets on demand. A static per-race count tracks how many popups hold a load claim: the
 * first claim starts the load, and the count falling to zero on destroy unloads the race.
 * SetActualSprite retries after each creatures-loaded event until the sprite is cached.
 */
using System.Collections.Generic;
using AssetBundlesScripts;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup.EndMission;
using UnityEngine;
using UnityEngine.UI;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup
{
    public class SpiderEnemyEndMissionPopup : ScaleGrowUpAnimationPopup
    {
        [SerializeField] Text scoreText;
        [SerializeField] Text coinsText;
        [SerializeField] Text diamondsText;
        [SerializeField] Text skinRewardText;
        [SerializeField] GameObject skinReward;
        [SerializeField] Image skinImage;

        private IMissionResults results;
        /// <summary>
        /// Shared by all instances: the number of live popups that have claimed each race's assets.
        /// </summary>
        private static Dictionary<TypeRace, int> loadRequestsByRace = new Dictionary<TypeRace, int>();
        /// <summary>Whether this popup has counted itself in loadRequestsByRace.</summary>
        private bool hasRequestedLoading;

        public void SetData(IMissionResults results)
        {
            this.results = results;

            scoreText.text = string.Format("+ {0}", results.ScorePoints);
            coinsText.text = "+ " + GameHelper.FormatPrice(results.CoinsReward, false);
            diamondsText.text = string.Format("+ {0}", results.DiamondsReward);

            // A SkinId of 0 or above shows the skin; -2 hides both the skin and the progress text;
            // any other negative value shows progress toward the next skin as MissionsLeft / the
            // balance's mission count.
            if (results.SkinId >= 0)
            {
                skinReward.SetActive(true);
                skinRewardText.gameObject.SetActive(false);
                SetActualSprite();
            }
            else
            {
                skinReward.SetActive(false);

                if (results.SkinId != -2)
                {
                    skinRewardText.gameObject.SetActive(true);

                    skinRewardText.text = string.Format(
                        "{0} {1} / {2}",
                        Dordevel.Localizator.Translate("SpiderEvent.Popup.EndMission.NextSkin"),
                        results.MissionsLeft,
                        Balance.GetMissionsCountForNewSkin());
                }
                else
                {
                    skinRewardText.gameObject.SetActive(false);
                }
            }
        }

        public void SetActualSprite()
        {
            // A missing race sprite for creature 12 means that race's assets are not loaded yet.
            if
                (
                    CreaturesDB.GetRaceSpriteOfCreature(12, results.SkinTypeRace) == null
                )
            {
                //not in cache, load it; the popup is counted once, however often it retries
                if (!hasRequestedLoading)
                {
                    hasRequestedLoading = true;
                    if (!loadRequestsByRace.ContainsKey(results.SkinTypeRace))
                    {
                        loadRequestsByRace.Add(results.SkinTypeRace, 1);
                        // Only the first claim for a race starts the load; later popups just add
                        // to the count.
                        ResourcesManager.LoadCreatures(results.SkinTypeRace);
                    }
                    else
                    {
                        loadRequestsByRace[results.SkinTypeRace]++;
                    }
                }

                // The handler is subscribed on every miss, but CreaturesLoaded unsubscribes before
                // retrying, so one retry cycle holds one subscription. A load for another race
                // triggers a retry that simply waits again.
                ResourcesManager.NewCreaturesLoadedEvent += CreaturesLoaded;
            }
            else
            {
                Sprite[] skinsOfCreature = CreaturesDB.GetCreatureSkins(12, results.SkinTypeRace);
                // Alpha is forced to 1 so the image becomes visible once a sprite is set; SkinId
                // must be within the race's skin array.
                skinImage.color = skinImage.color.SetAlpha(1);
                skinImage.sprite = skinsOfCreature[results.SkinId];
            }
        }

        public void CreaturesLoaded(string nameAsset)
        {
            // Unsubscribing first keeps the retry's own subscription from stacking.
            ResourcesManager.NewCreaturesLoadedEvent -= CreaturesLoaded;
            SetActualSprite();
        }

        /// <summary>
        /// Stops waiting for the load and releases this popup's claim on the race, if it made one;
        /// the race is unloaded and removed from the map when the count drops to zero or below.
        /// </summary>
        private void OnDestroy()
        {
            // Unsubscribing stops the static event from calling back into a destroyed popup.
            ResourcesManager.NewCreaturesLoadedEvent -= CreaturesLoaded;
            if (hasRequestedLoading && loadRequestsByRace.ContainsKey(results.SkinTypeRace))
            {
                loadRequestsByRace[results.SkinTypeRace]--;
                if (loadRequestsByRace[results.SkinTypeRace] <= 0)
                {
                    ResourcesManager.UnloadCreatures(results.SkinTypeRace);
                    loadRequestsByRace.Remove(results.SkinTypeRace);
                }
            }
        }
    }
}
