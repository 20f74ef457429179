// Stand-in for the game's AdsScript; ad services are not rebuilt here. Each call prints one line
// naming it and shows no ad.
using UnityEngine;

public static class AdsScript
{
    public static void ShowSmartBanner()
    {
        Show("ShowSmartBanner");
    }

    public static void RemoveSmartBanner()
    {
        Show("RemoveSmartBanner");
    }

    public static void ShowAdOnLevelFail()
    {
        Show("ShowAdOnLevelFail");
    }

    public static void ShowAdOnLevelCompleteOrPause()
    {
        Show("ShowAdOnLevelCompleteOrPause");
    }

    public static void ShowTopRightNativeAd()
    {
        Show("ShowTopRightNativeAd");
    }

    public static void ShowBottomRightNativeAd()
    {
        Show("ShowBottomRightNativeAd");
    }

    static void Show(string call)
    {
        Debug.Log("AdsScript." + call);
    }
}
