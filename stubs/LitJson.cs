// Stand-in for LitJson: JsonMapper.ToObject hands on to System.Text.Json.
using System.Text.Json;

namespace LitJson
{
    public static class JsonMapper
    {
        public static T ToObject<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }
}
