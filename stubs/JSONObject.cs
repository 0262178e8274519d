// Stand-in for the JSONObject parser plug-in: the members GS.GetArrayOfWord calls, handing on to
// System.Text.Json.
using System.Text.Json;

public class JSONObject
{
    readonly JsonElement value;

    public JSONObject(string str) { value = JsonDocument.Parse(str).RootElement; }
    JSONObject(JsonElement element) { value = element; }

    public int Count => value.ValueKind == JsonValueKind.Array ? value.GetArrayLength() : 0;
    public JSONObject this[int index] => new JSONObject(value[index]);
    public JSONObject GetField(string name) => value.TryGetProperty(name, out JsonElement field) ? new JSONObject(field) : null;
    public override string ToString() => value.GetRawText();
}
