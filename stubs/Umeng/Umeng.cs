// Stand-in for the Umeng analytics SDK (namespace Umeng: Analytics, and the JSONNode that the
// game's Umeng/JSON.cs hands text to): called members only. Analytics records nothing; JSONNode
// parses by handing on to System.Text.Json.
using System.Text.Json.Nodes;

namespace Umeng
{
    public static class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId) { }
    }

    /// <summary>A parsed JSON value, held as System.Text.Json's node.</summary>
    public class JSONNode
    {
        readonly JsonNode node;
        JSONNode(JsonNode node) { this.node = node; }

        public static JSONNode Parse(string aJSON) => new JSONNode(JsonNode.Parse(aJSON));
    }
}
