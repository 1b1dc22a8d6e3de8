/*
 * One global splash switch, false until some code sets it.
 */
namespace PelderixAdSdk
{
    public static class splashSettings
    {
        public static bool IsShowStartappSplash;
    }
}
