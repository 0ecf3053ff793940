// Stand-in for the Unity Monetization SDK's rewarded video: no ad service is reached. Ready once
// initialized; showing prints the ad and reports it finished. Written here from its callers, not the
// SDK's code.
using System;

namespace UnityEngine.Monetization
{
    public enum ShowResult
    {
        Finished,
        Skipped,
        Failed
    }

    public delegate void ShowAdFinishCallback(ShowResult finishState);

    public class ShowAdCallbacks
    {
        public ShowAdFinishCallback finishCallback;
    }

    public class PlacementContent
    {
        public string placementId;
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        public void Show() => Show(null);

        public void Show(ShowAdCallbacks callbacks)
        {
            Console.WriteLine("[Unity Monetization] ad shown: " + placementId);
            callbacks?.finishCallback?.Invoke(ShowResult.Finished);
        }
    }

    public static class Monetization
    {
        static bool Initialized;

        internal static void Reset() => Initialized = false;

        public static void Initialize(string gameId, bool testMode) => Initialized = true;

        public static bool IsReady(string placementId) => Initialized;

        public static PlacementContent GetPlacementContent(string placementId)
        {
            return Initialized ? new ShowAdPlacementContent { placementId = placementId } : null;
        }
    }
}
