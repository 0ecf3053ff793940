// Stand-in for the Unity Ads SDK's banner: no ad service is reached. Initializing finishes when the
// frame in which it started is over, and the banner loads only once it has; showing and hiding print
// what they do. Written here from its callers, not the SDK's code.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static double InitializedAt = double.MaxValue;

        internal static void Reset()
        {
            InitializedAt = double.MaxValue;
            Banner.isLoaded = false;
        }

        public static void Initialize(string gameId, bool testMode)
        {
            InitializedAt = Host.Now + Host.FrameTime;
        }

        public static bool isInitialized => Host.Now >= InitializedAt;

        public static class Banner
        {
            static string PlacementId;
            public static bool isLoaded { get; internal set; }

            public static void Load(string placementId)
            {
                PlacementId = placementId;
                isLoaded = isInitialized;
            }

            public static void Show() => Console.WriteLine("[Unity Ads] banner shown: " + PlacementId);

            public static void Hide(bool destroy)
            {
                Console.WriteLine("[Unity Ads] banner hidden: " + PlacementId);
                if (destroy) isLoaded = false;
            }
        }
    }
}
