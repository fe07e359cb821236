// Replacement for LitJson, which the registry here does not serve: what the scripts call, on System.Text.Json.
using System.Text;
using System.Text.Json;

namespace LitJson
{
    public class JsonData
    {
        private JsonElement element;

        public JsonData(JsonElement element)
        {
            this.element = element;
        }

        /// <summary>
        /// Count works only on an array here and throws on an object, unlike LitJson, where it also
        /// counts an object's properties.
        /// </summary>
        public int Count { get { return element.GetArrayLength(); } }
        public JsonData this[int index] { get { return new JsonData(element[index]); } }
        public JsonData this[string name] { get { return new JsonData(element.GetProperty(name)); } }

        public static explicit operator double(JsonData data) { return data.element.GetDouble(); }
        public static explicit operator int(JsonData data) { return data.element.GetInt32(); }
    }

    public static class JsonMapper
    {
        public static JsonData ToObject(string json)
        {
            return new JsonData(JsonDocument.Parse(json).RootElement);
        }
    }

    public class JsonWriter
    {
        private StringBuilder sb;

        public JsonWriter(StringBuilder sb)
        {
            this.sb = sb;
        }

        public void WriteArrayStart() { Write("["); }
        public void WriteArrayEnd() { sb.Append(']'); }
        public void WriteObjectStart() { Write("{"); }
        public void WriteObjectEnd() { sb.Append('}'); }
        public void WritePropertyName(string name) { Write(JsonSerializer.Serialize(name) + ":"); }
        public void Write(int number) { Write(JsonSerializer.Serialize(number)); }
        public void Write(double number) { Write(JsonSerializer.Serialize(number)); }

        // a comma before each item after another
        private void Write(string json)
        {
            if (sb.Length > 0 && "[{:".IndexOf(sb[sb.Length - 1]) < 0) sb.Append(',');
            sb.Append(json);
        }
    }
}
