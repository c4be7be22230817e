/*
 * Looks texts up in a fixed in-memory table of English strings. Translate is an extension on
 * string, so callers write key.Translate(). The language argument takes no part in the lookup, and
 * an unknown key comes back unchanged, so a missing entry shows as its key.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Dordevel
{
    /// <summary>Texts by key (English); a key without a text is shown as the key itself.</summary>
    public static class Localizator
    {
        /// <summary>
        /// Some values carry a {0} placeholder that Translate returns as is; keys match
        /// case-sensitively under the default string comparer.
        /// </summary>
        private static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            { "Popup.NoInternet.Text", "No internet connection. Try again later." },
            { "Popup.NoDiamonds.Text", "Not enough diamonds." },
            { "Popup.NoRoom.Text", "No room for a new one." },
            { "Popup.AdsWarning.Text", "Watch a short video for the reward?" },
            { "Popup.AdsLocked.Text", "No more videos of this kind today. Come back tomorrow!" },
            { "Diamond_Free", "Free diamond" },
            { "Popup.LeaderboardUnavailable.Text", "The leaderboard is unavailable: sign in and connect to the internet." },
            { "BugsEvent.LeaderboardUnavailable.Message", "The leaderboard is unavailable: sign in and connect to the internet." },
            { "BugsEvent.StartCollectFailPopup.Message", "The time could not be checked, so the amber box is empty." },
            { "RaptorsEvent.StartCollectedPopup.Hours", "The box collects for {0} h" },
            { "RaptorsEvent.EndSeasonPopup.RankText", "Your rank:" },
            { "SpiderEvent.Popup.EndSeason.RankText", "Your rank:" },
            { "SpiderEvent.Popup.Leaderboard.RewardRank", "place" },
            { "SpiderEvent.Popup.EndMission.NextSkin", "Next skin:" },
            { "BugsEvent.EndEventPopup.ShareMessage", "I finished the bugs' evolution!" },
            { "VA.Chest.Popup.Creature.Text", "Creature" },
        };

        public static string Translate(this string key, SystemLanguage language = SystemLanguage.Unknown)
        {
            string text;
            // A null key throws from TryGetValue instead of being returned.
            return texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
