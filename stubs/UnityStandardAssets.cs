// Stand-in for Unity's Standard Assets cross-platform input namespace: the game only imports it, so it holds one empty marker.
namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputMarker
    {
    }
}
