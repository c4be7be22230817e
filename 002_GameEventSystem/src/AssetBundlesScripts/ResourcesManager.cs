using System;
using DG.Tweening;
using UnityEngine;

namespace AssetBundlesScripts
{
    /// <summary>
    /// Loads and unloads the asset bundle of a race's creature skins. The bundles are not shipped: a load
    /// gives blank placeholder sprites. As with a real bundle, the load completes later (on the next
    /// update), then NewCreaturesLoadedEvent names the loaded asset.
    /// </summary>
    public static class ResourcesManager
    {
        public static event Action<string> NewCreaturesLoadedEvent;

        public static void LoadCreatures(TypeRace race)
        {
            DOVirtual.DelayedCall(0f, () =>
            {
                string assetName = GetAssetName(race);
                Sprite[][] skins = new Sprite[CreaturesDB.CreaturesCount][];
                for (int id = 0; id < skins.Length; id++)
                {
                    skins[id] = new Sprite[CreaturesDB.SkinsCount];
                    for (int skin = 0; skin < CreaturesDB.SkinsCount; skin++)
                    {
                        skins[id][skin] = CreaturesDB.BlankSprite($"{assetName}_{id}_skin{skin}");
                    }
                }
                CreaturesDB.SetRaceSkins(race, skins);
                NewCreaturesLoadedEvent?.Invoke(assetName);
            });
        }

        public static void UnloadCreatures(TypeRace race)
        {
            CreaturesDB.SetRaceSkins(race, null);
        }

        private static string GetAssetName(TypeRace race)
        {
            return "creatures_" + race.ToString().ToLowerInvariant();
        }
    }
}
