// Stand-in for the DOTween asset: the scripts only import its namespace, which needs a type to exist.
namespace DG.Tweening { public static class DOTween { } }
