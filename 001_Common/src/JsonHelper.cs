using Newtonsoft.Json;

namespace Common
{
    public static class JsonHelper
    {
        public static T FromJson<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
