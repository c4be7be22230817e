// Stand-in for Unity IAP's bundled MiniJSON (UnityEngine.Purchasing.MiniJSON.Json): Deserialize hands
// on to Newtonsoft.Json and gives what MiniJSON gives: Dictionary<string, object> for objects,
// List<object> for arrays, long or double for numbers, string, bool and null; null for bad JSON.
// See README "Stand-ins".
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine.Purchasing.MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null)
            {
                return null;
            }
            try
            {
                using (JsonTextReader reader = new JsonTextReader(new StringReader(json)))
                {
                    reader.DateParseHandling = DateParseHandling.None;
                    reader.FloatParseHandling = FloatParseHandling.Double;
                    JToken token = JToken.ReadFrom(reader);
                    // Text left after the first value, as in {} {}, gives null here, whereas
                    // MiniJSON reads the first value and ignores the rest.
                    return reader.Read() ? null : Plain(token);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static object Plain(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    Dictionary<string, object> dictionary = new Dictionary<string, object>();
                    foreach (JProperty property in ((JObject)token).Properties())
                    {
                        dictionary[property.Name] = Plain(property.Value);
                    }
                    return dictionary;
                case JTokenType.Array:
                    List<object> list = new List<object>();
                    foreach (JToken item in (JArray)token)
                    {
                        list.Add(Plain(item));
                    }
                    return list;
                case JTokenType.Integer:
                    object integer = ((JValue)token).Value;
                    return integer is long ? integer : System.Convert.ToDouble(integer, System.Globalization.CultureInfo.InvariantCulture);
                case JTokenType.Float:
                    return System.Convert.ToDouble(((JValue)token).Value, System.Globalization.CultureInfo.InvariantCulture);
                case JTokenType.String:
                    return (string)token;
                case JTokenType.Boolean:
                    return (bool)token;
                default:
                    return null;
            }
        }
    }
}
