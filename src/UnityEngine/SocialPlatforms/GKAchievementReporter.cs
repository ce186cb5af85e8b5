/*
 * Forwards achievement progress to Unity's Social.ReportProgress with no callback, so the outcome
 * of the report is not observed here.
 */
using System.Runtime.InteropServices;

namespace UnityEngine.SocialPlatforms
{
    public class GKAchievementReporter
    {
        [DllImport("__Internal")]
        private static extern void _ReportAchievement(string achievementID, float progress, bool showsCompletionBanner);

        public static void ReportAchievement(string achievementID, float progress, bool showsCompletionBanner)
        {
            Social.ReportProgress(achievementID, progress, null);
        }
    }
}
