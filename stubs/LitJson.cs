// Stand-in for LitJson: JsonMapper.ToObject and ToJson hand on to System.Text.Json.
using System.Text.Json;

namespace LitJson
{
    public static class JsonMapper
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T ToObject<T>(string json) => JsonSerializer.Deserialize<T>(json, options);

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
    }
}
