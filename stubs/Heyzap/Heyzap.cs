// Stand-in for the Heyzap ad service: once started, a fetched rewarded video is ready to show once.
using UnityEngine;

namespace Heyzap
{
    public class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        internal static bool started;

        public static void Start(string publisherId, int options)
        {
            Debug.Log("Heyzap started for " + publisherId);
            started = true;
        }

        public static void ShowMediationTestSuite()
        {
            Debug.Log("Heyzap mediation test suite");
        }
    }

    public class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string state, string tag);

        static AdDisplayListener s_listener;
        static bool s_ready;

        public static void SetDisplayListener(AdDisplayListener listener)
        {
            s_listener = listener;
        }

        public static void Fetch()
        {
            // Here a fetch makes the ad ready at once with no network request; in the Heyzap SDK
            // the ad loads in the background, and IsAvailable turns true only later.
            if (HeyzapAds.started) s_ready = true;
        }

        public static bool IsAvailable()
        {
            return s_ready;
        }

        public static void Show()
        {
            if (!s_ready) return;
            s_ready = false;
            if (s_listener != null)
            {
                s_listener("1", "default");
                s_listener("2", "default");
            }
        }
    }
}
