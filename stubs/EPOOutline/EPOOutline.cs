// Stand-in for the Easy Performant Outline plug-in (namespace EPOOutline): the game only names the
// namespace in a `using`, so it holds one placeholder type, hidden from the game.
namespace EPOOutline
{
    internal static class NamespacePlaceholder { }
}
