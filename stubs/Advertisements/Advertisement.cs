// Stand-in for the Unity Ads SDK's banner: no ad service is reached. The banner loads once the SDK is
// initialized; showing and hiding print what they do. Written here from its callers, not the SDK's code.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool Initialized;

        internal static void Reset()
        {
            Initialized = false;
            Banner.isLoaded = false;
        }

        public static void Initialize(string gameId, bool testMode)
        {
            Initialized = true;
        }

        public static class Banner
        {
            static string PlacementId;
            public static bool isLoaded { get; internal set; }

            public static void Load(string placementId)
            {
                PlacementId = placementId;
                isLoaded = Initialized;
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
