/*
 * Base JSON message exchanged with the page script: every message carries a function name and a
 * family string, and the static helpers convert between JSON text and messages with
 * Newtonsoft.Json. The family lets a caller pick the subclass whose MatchInvokeNotify accepts it,
 * then parse the same text again with the generic overload.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify
{
    using System;

    using Newtonsoft.Json;
    
    /// <summary>
    /// OptIn means only members marked JsonProperty are read or written, so the static field stays
    /// out of the JSON.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class InvokeNotify
    {
        public static readonly string FIELD_STRING_EMPTY = String.Empty;

        [JsonProperty]
        public string FunctionName = FIELD_STRING_EMPTY;

        [JsonProperty]
        public string Family = FIELD_STRING_EMPTY;

        public static InvokeNotify FromJsonToNotify(string jsonText)
        {
            return JsonConvert.DeserializeObject<InvokeNotify>(jsonText);
        }

        public static T FromJsonToNotify<T>(string jsonText)
            where T: InvokeNotify
        {
            return JsonConvert.DeserializeObject<T>(jsonText);
        }

        public static T FromJsonToNotify<T>(object jsonObj)
            where T : InvokeNotify
        {
            // The object is turned into text with Convert.ToString and parsed again, so its string
            // form must be the JSON of the message.
            return FromJsonToNotify<T>(Convert.ToString(jsonObj));
        }

        public static object FromJson(string jsonText)
        {
            // Untyped parse: the result is a Newtonsoft JSON token, not an InvokeNotify.
            return JsonConvert.DeserializeObject(jsonText);
        }

        public static string ToJson(InvokeNotify msg)
        {
            return JsonConvert.SerializeObject(msg);
        }
    }
}
