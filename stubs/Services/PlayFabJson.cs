// Stands in for the PlayFab SDK's JSON layer (PlayFab.Json): turns a request into the JSON text
// that goes on the wire to the service, and back. Built on LitJson.
using LitJson;

namespace PlayFab.Json
{
    public static class JsonWrapper
    {
        public static string SerializeObject(object obj)
        {
            return JsonMapper.ToJson(obj);
        }

        public static JsonData DeserializeObject(string json)
        {
            return JsonMapper.ToObject(json);
        }
    }
}
