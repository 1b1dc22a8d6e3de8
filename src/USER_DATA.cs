using System.Collections.Generic;

/// <summary>
/// The user's ad settings and purchases, and the ad server's data. Purchases start false.
/// </summary>
public static class USER_DATA
{
    public static bool isPurchsed;
    public static bool USER_DEFAULT_ADS_ORDER;
    public static bool USER_DEFAULT_BANNER_ORDER;
    public static bool USER_OFF_ALL_BANNER_PURCAHSED;
    public static bool USER_ERROR_IRONSOURCE;
    public static List<string> USER_GUESS_GIF = new List<string>();
    public static List<string> USER_GUESS_IMAGE = new List<string>();
    public static AdsServer Ads_Server = new AdsServer();
}
