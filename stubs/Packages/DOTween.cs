// Stand-in for the DOTween asset-store package (DG.Tweening), written for this project.
// The scripts only name its namespace and call nothing in it; C# needs a type for it to exist.
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
