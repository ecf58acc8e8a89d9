// Stand-in for the gotye chat SDK's JSON reader (gotyejson.GotyeJsonData), handing on to
// System.Text.Json: a missing key reads as null, str gives a string value or a value's JSON text.
using System.Text.Json.Nodes;

namespace gotyejson
{
    public class GotyeJsonData
    {
        JsonNode node;

        public GotyeJsonData() { node = new JsonObject(); }

        public GotyeJsonData(string json) { node = JsonNode.Parse(json); }

        GotyeJsonData(JsonNode node) { this.node = node; }

        public GotyeJsonData this[string key]
        {
            get
            {
                JsonNode child = node is JsonObject ? node[key] : null;
                return child != null ? new GotyeJsonData(child) : null;
            }
        }

        public string str
        {
            get
            {
                string s;
                JsonValue value = node as JsonValue;
                return value != null && value.TryGetValue(out s) ? s : node.ToJsonString();
            }
        }

        public void setValue(string key, string value) { node[key] = value; }
    }
}
