// Stand-in for the Prime31 plug-in's Play Games services: leaderboard scores are only recorded.
using System.Collections.Generic;

namespace Prime31
{
    public static class PlayGameServices
    {
        // Stand-in only: the last score submitted to each leaderboard.
        public static Dictionary<string, long> submittedScores = new Dictionary<string, long>();

        public static void submitScore(string leaderboardId, long score)
        {
            submittedScores[leaderboardId] = score;
        }
    }
}
