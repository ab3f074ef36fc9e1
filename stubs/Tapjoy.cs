// Stand-in for the Tapjoy plug-in's namespace: the game only imports it, so it holds one empty marker.
namespace Tapjoy
{
    public static class TapjoyMarker
    {
    }
}
