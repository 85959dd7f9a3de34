// Stand-in for Unity's Playables (UnityEngine.Playables): the game only names the namespace in a
// `using`, so it holds one placeholder type, hidden from the game.
namespace UnityEngine.Playables
{
    internal static class NamespacePlaceholder { }
}
