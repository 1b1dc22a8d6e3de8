/*
 * AdMob ad unit identifiers, one static field per ad kind, which any code can read or replace at
 * run time.
 */
namespace PelderixAdSdk
{
    public static class ConfigadmobIds
    {
        public static string AD_UNIT_ID_Banner = "admob-banner";
        public static string AD_UNIT_ID_SmartBanner = "admob-smart-banner";
        public static string AD_UNIT_ID_Banner3 = "admob-big-banner";
        public static string AD_UNIT_ID_Interstitial = "admob-interstitial";
        /// <summary>
        /// There are three interstitial unit fields in all: this one, the one above it and the one
        /// after it.
        /// </summary>
        public static string AD_UNIT_ID_InterestitialBackup = "admob-interstitial-backup";
        public static string AD_UNIT_ID_InterestitialBackupOne = "admob-interstitial-backup-one";
        public static string AD_UNIT_ID_NativeId = "admob-native";
        public static string AD_UNIT_ID_Video = "admob-video";
    }
}
