// Stand-in for the DOTween tweening library: XiaLuoControl only imports its namespace.
namespace DG.Tweening
{
}
