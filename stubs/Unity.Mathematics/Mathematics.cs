// Stand-in for the Unity.Mathematics package: the game only names the namespace in a `using`, so it
// holds one placeholder type, hidden from the game.
namespace Unity.Mathematics
{
    internal static class NamespacePlaceholder { }
}
