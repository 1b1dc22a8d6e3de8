/*
 * Global native-ad text fields, each an empty string until some code sets it.
 */
namespace PelderixAdSdk
{
    public static class initializeTemp
    {
        public static string NativeURL = string.Empty;
        public static string NativeTitle = string.Empty;
        public static string NativeBodyText = string.Empty;
        public static string NativeGameName = string.Empty;
    }
}
