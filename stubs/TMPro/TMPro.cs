// Stand-in for TextMesh Pro (namespace TMPro): the game only names the namespace in a `using`, so it
// holds one placeholder type, hidden from the game.
namespace TMPro
{
    internal static class NamespacePlaceholder { }
}
