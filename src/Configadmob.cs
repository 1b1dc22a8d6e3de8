/*
 * Two global ad switches, both false until some code sets them.
 */
namespace PelderixAdSdk
{
    public static class Configadmob
    {
        public static bool isadSmartEnable;
        public static bool google_iap;
    }
}
