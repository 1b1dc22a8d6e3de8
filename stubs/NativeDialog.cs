// Stand-in for the device's native dialog plug-in (AndroidDialog, NativeDialog, MessageState):
// init() shows the dialog (it is logged); the host presses OK or Cancel with AndroidDialog.Press,
// which raises AndroidDialog.onDialogPopupComplete. OK first opens the dialog's app link, as the
// device does.
using UnityEngine;

public enum MessageState { OK, Cancel }

public static class AndroidDialog
{
    public delegate void OnDialogPopupComplete(MessageState state);
    public static event OnDialogPopupComplete onDialogPopupComplete;
    internal static bool showing;
    internal static string link;

    /// <summary>The user presses a button of the dialog on screen; with none shown nothing happens.</summary>
    public static void Press(MessageState state)
    {
        if (!showing) return;
        showing = false;
        if (state == MessageState.OK && link != null) Application.OpenURL(link);
        onDialogPopupComplete?.Invoke(state);
    }
}

public class NativeDialog
{
    readonly string title, message;
    string link;
    public NativeDialog(string title, string message) { this.title = title; this.message = message; }
    public void AddAppLink(string url) { link = url; }
    public void init()
    {
        AndroidDialog.showing = true;
        AndroidDialog.link = link;
        Debug.Log("Native dialog: " + title + " | " + message + " | " + link);
    }
}
