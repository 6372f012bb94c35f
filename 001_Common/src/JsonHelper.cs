using Newtonsoft.Json;

namespace Common
{
    public static class JsonHelper
    {
        public static T FromJson<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// Log text: the name, an underline, then the model as JSON.
        /// </summary>
        public static string JsonStringAppendUnderline(this string name, object model)
        {
            return name + "_" + JsonConvert.SerializeObject(model);
        }
    }
}
