/// <summary>
/// MoPub ad units and banner setting.
/// </summary>
public static class Configmp
{
    public static string AD_Selection = "mopub-selection";
    public static string AD_GooglePlay = "mopub-googleplay";
    public static string AD_Exit = "mopub-exit";
    public static string bannerKey = "mopub-banner";
    public static string exitGameKey = AD_Exit;
    // Whether a loaded banner stays on screen.
    public static bool isShow;

    public static void hideBanner(string key)
    {
        AdsMopubEventController.hideBanner(key);
    }

    /// <summary>
    /// Shows the exit interstitial of that unit when it is available.
    /// </summary>
    public static void ExitGames(string key)
    {
        AdsMopubEventController.ShowInterstitial(key);
    }
}
