// Stand-in for DOTween (namespace DG.Tweening): the game only names the namespace in a `using`, so
// it holds one placeholder type, hidden from the game.
namespace DG.Tweening
{
    internal static class NamespacePlaceholder { }
}
