// Stand-in for the Unity engine: analytics events are kept in AnalyticsEvent.sent and logged, not sent.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public static class AnalyticsEvent
    {
        // Stand-in member: every event so far, oldest first.
        public static readonly List<(string name, IDictionary<string, object> data)> sent = new List<(string name, IDictionary<string, object> data)>();

        /// <summary>
        /// This stub only stores the event in sent and logs it, and it returns nothing. Unity's
        /// version sends the event to the Analytics service and returns an AnalyticsResult.
        /// </summary>
        public static void Custom(string customEventName, IDictionary<string, object> eventData = null)
        {
            sent.Add((customEventName, eventData));
            Debug.Log("Analytics " + customEventName + (eventData == null ? "" : " " + string.Join(", ", eventData)));
        }

        public static void AchievementStep(int stepIndex, string achievementId, IDictionary<string, object> eventData = null) =>
            Custom("achievement_step", With(eventData, ("step_index", stepIndex), ("achievement_id", achievementId)));

        public static void GameStart() => Custom("game_start", new Dictionary<string, object>());

        public static void TutorialStart(string tutorialId) =>
            Custom("tutorial_start", With(null, ("tutorial_id", tutorialId)));

        public static void TutorialStep(int stepIndex, string tutorialId) =>
            Custom("tutorial_step", With(null, ("step_index", stepIndex), ("tutorial_id", tutorialId)));

        public static void TutorialComplete(string tutorialId) =>
            Custom("tutorial_complete", With(null, ("tutorial_id", tutorialId)));

        public static void AdComplete(bool rewarded, string network, string placementId, IDictionary<string, object> eventData) =>
            Custom("ad_complete", With(eventData, ("rewarded", rewarded), ("network", network), ("placement_id", placementId)));

        static IDictionary<string, object> With(IDictionary<string, object> eventData, params (string key, object value)[] fields)
        {
            var data = eventData == null ? new Dictionary<string, object>() : new Dictionary<string, object>(eventData);
            foreach (var (key, value) in fields) data[key] = value;
            return data;
        }
    }
}
