/*
 * Wraps Heyzap incentivized ads in static methods and turns the display listener's state strings
 * into two static events. Init must run first, because it starts Heyzap and installs the listener.
 * The listener raises ShowAdVideoEvent on state "1" and FinishAdVideoEvent on state "2". FetchAd,
 * IsAvailable and ShowAd pass straight through to HZIncentivizedAd.
 */
using UnityEngine;
using System;
using Heyzap;

public class HeyZapImpl
{
    /// <summary>
    /// Holding the listener in a static field keeps the delegate given to SetDisplayListener
    /// referenced by this class.
    /// </summary>
    private static HZIncentivizedAd.AdDisplayListener listener;

    public static Action ShowAdVideoEvent;
    public static Action FinishAdVideoEvent;

    public static void Init(string publicId)
    {
        HeyzapAds.Start(publicId, HeyzapAds.FLAG_NO_OPTIONS);
        listener = delegate (string state, string tag)
        {
            Debug.Log("SetDisplayListener*********************" + state + "****************  tag: " + tag);

            switch (state)
            {
                // Other state values are only logged, and each event fires only if a subscriber is
                // attached.
                case "1"://show
                    if (ShowAdVideoEvent != null)
                    {
                        ShowAdVideoEvent();
                    }
                    break;
                case "2":
                    if (FinishAdVideoEvent != null)
                    {
                        FinishAdVideoEvent();
                    }
                    break;
                default:
                    break;
            }
        };
        HZIncentivizedAd.SetDisplayListener(listener);

    }

    public static bool IsAvailable()
    {
        return HZIncentivizedAd.IsAvailable();
    }

    public static void FetchAd()
    {
        HZIncentivizedAd.Fetch();
    }

    public static void ShowAd()
    {
        HZIncentivizedAd.Show();
    }

    public static void ShowAdMenu()
    {
        HeyzapAds.ShowMediationTestSuite();
    }
}
