// Stand-in for the Unity engine's ad service, in test mode: no ad is shown; Show hands nextResult
// to the caller's callback at the end of the next frame, as an ad that has been watched.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        // Stand-in member: what the next Show reports; a test may set it.
        public static ShowResult nextResult = ShowResult.Finished;

        public static bool isSupported => true;

        public static void Initialize(string gameId, bool testMode) { initialized = true; }

        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = IsReady(placementId) ? nextResult : ShowResult.Failed;
            PlayerLoop.later += () => showOptions.resultCallback?.Invoke(result);
        }
    }
}
