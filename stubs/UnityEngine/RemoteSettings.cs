// Stand-in for Unity's RemoteSettings (Unity Analytics remote settings): the values are a JSON object
// read from the file that the setting GAME_REMOTE_SETTINGS names (default: none, so every key is absent
// and each Get returns the caller's default). The file is read on first use, and again when the setting
// names another file. See README "Stand-ins" and "Settings".
using System;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class RemoteSettings
    {
        public delegate void UpdatedEventHandler();

        private static JObject values;
        private static string loadedFrom;

        /// <summary>
        /// This stub never raises the event, unlike Unity, which raises it after settings are
        /// fetched. A new file path takes effect silently at the next Get, and edits to the same
        /// file are not read again.
        /// </summary>
        public static event UpdatedEventHandler Updated;

        public static int GetInt(string key, int defaultValue)
        {
            JToken token = Find(key);
            try
            {
                if (token != null && (token.Type == JTokenType.Integer || token.Type == JTokenType.Float))
                {
                    return Convert.ToInt32(((JValue)token).Value, CultureInfo.InvariantCulture);
                }
            }
            catch (OverflowException)
            {
            }
            int parsed;
            return token != null && token.Type == JTokenType.String && int.TryParse((string)token, NumberStyles.Integer, CultureInfo.InvariantCulture, out parsed) ? parsed : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            JToken token = Find(key);
            if (token != null && (token.Type == JTokenType.Integer || token.Type == JTokenType.Float))
            {
                return Convert.ToSingle(((JValue)token).Value, CultureInfo.InvariantCulture);
            }
            float parsed;
            return token != null && token.Type == JTokenType.String && float.TryParse((string)token, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed) ? parsed : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            JToken token = Find(key);
            if (token == null || token.Type == JTokenType.Null || token is JContainer)
            {
                return defaultValue;
            }
            return Convert.ToString(((JValue)token).Value, CultureInfo.InvariantCulture);
        }

        private static JToken Find(string key)
        {
            string path = SettingsFile();
            if (values == null || loadedFrom != path)
            {
                Load();
            }
            JToken token;
            return key != null && values.TryGetValue(key, out token) ? token : null;
        }

        private static string SettingsFile()
        {
            return Engine.Setting("GAME_REMOTE_SETTINGS", string.Empty);
        }

        private static void Load()
        {
            string path = SettingsFile();
            loadedFrom = path;
            values = new JObject();
            if (path.Length == 0)
            {
                return;
            }
            try
            {
                using (JsonTextReader reader = new JsonTextReader(new StreamReader(path)))
                {
                    reader.DateParseHandling = DateParseHandling.None;
                    values = JObject.Load(reader);
                }
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is JsonException)
            {
                Debug.LogWarning("RemoteSettings: cannot read " + path + ": " + exception.Message);
            }
        }
    }
}
