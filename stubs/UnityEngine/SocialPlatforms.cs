// Stand-in for Unity's UnityEngine.SocialPlatforms namespace: the game only imports it, so it holds one empty marker.
namespace UnityEngine.SocialPlatforms
{
    public static class SocialPlatformsMarker
    {
    }
}
