using Tools.WWWLoaderTool;
using UnityEngine;
using UnityEngine.Purchasing.MiniJSON;
using System;
using System.Collections.Generic;
using System.IO;

namespace Tools
{
    /// <summary>
    /// Holds euro-based rates for one day, loaded once after the clock first synchronises.
    /// </summary>
    public static class CurrencyConverter
    {
        private static readonly string Key = "YOUR_ACCESS_KEY";

        /// <summary>
        /// The currency service's address, the setting GAME_CURRENCY_URL; by default the rates file that ships
        /// with the start (a file link takes the rest of the link as its query).
        /// </summary>
        private static string Link
        {
            get
            {
                string link = Environment.GetEnvironmentVariable("GAME_CURRENCY_URL");
                return string.IsNullOrEmpty(link) ? new Uri(Path.Combine(AppContext.BaseDirectory, "Currency", "rates.json")).AbsoluteUri + "?date=" : link;
            }
        }

        private static Dictionary<string, object> currencyValues;

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void Init()
        {
            SynchronizedTime.OnSynchronized += OnSynchronizedHandler;
        }

        static void OnSynchronizedHandler()
        {
            // Unsubscribe first so a second sync event cannot start another request; retries call
            // this handler directly.
            SynchronizedTime.OnSynchronized -= OnSynchronizedHandler;

            // 86400 seconds is one day, so rates are requested for the previous day.
            string time = GameHelper.ParseTimestampToDateYYYYMMDD(TimeController.Instance.GetCurrentTime() - 86400);

            WWWLoader.Load(Link + time + "/?access_key=" + Key +
                "&base=EUR", 20, ParseResult);
        }

        static void ParseResult(WWWLoaderResult result)
        {
            if (result.Status == WWWLoaderResultStatus.Fail)
            {
                //try again
                OnSynchronizedHandler();
                return;
            }

            Dictionary<string, object> answer = Json.Deserialize(result.Result) as Dictionary<string, object>;
            // An answer that is no JSON object, or holds no rates (an error), is tried again as a failure is.
            if (answer == null || !answer.ContainsKey("rates"))
            {
                OnSynchronizedHandler();
                return;
            }

            // Only the "rates" object is kept, mapping currency codes to units per euro.
            currencyValues = answer["rates"] as Dictionary<string, object>;
        }

        public static double ConvertToUSD(string currencyCode, double price)
        {
            // Zero means the rates are not loaded yet or the code is unknown.
            if(currencyValues == null)
            {
                return 0;
            }

            if(!currencyValues.ContainsKey(currencyCode))
            {
                return 0;
            }

            double exchangeRate = Convert.ToDouble(currencyValues["USD"]);
            double currencyRate = Convert.ToDouble(currencyValues[currencyCode]);

            // Euro rates cross-convert: 10 at 2.0 per euro is 5 euro, times 1.1 USD per euro gives
            // 5.5.
            return price / currencyRate * exchangeRate;
        }
    }
}
