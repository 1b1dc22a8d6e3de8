/*
 * Handles the result of a native popup dialog and the ad shown after it. The component keeps
 * itself in a static field and subscribes to AndroidDialog's completion event while it is enabled.
 * On either OK or Cancel it hides the popup panels on the Elnovexlocal instance and restores
 * normal time, then either schedules HomeAd two seconds later or sets Elnovexlocal's flags
 * directly. HomeAd calls ShowAd, which logs analytics events and loads scene 3 additively; other
 * public methods open the store page or build the native dialog.
 */
using UnityEngine;
 using UnityEngine.SceneManagement;
 using Facebook.Unity;
 using Analytics;
public class PopupView : MonoBehaviour
{
    public static PopupView PopupView_ins;
    public GameObject GameRender, Cross;
    public string AdGameUrl, Title, Text;
    void Start()
    {
        PopupView_ins = this;
        print("Native Start");
    }
    private void OnEnable()
    {
        print("Native Enabled");
        // Subscribing here and unsubscribing in OnDisable keeps a disabled popup from handling
        // dialog results. Removal works with a new delegate because delegates with the same target
        // and method compare equal.
        AndroidDialog.onDialogPopupComplete += new AndroidDialog.OnDialogPopupComplete(AndroidDialog_onRateComplete);
    }
    private void OnDisable()
    {
        AndroidDialog.onDialogPopupComplete -= new AndroidDialog.OnDialogPopupComplete(AndroidDialog_onRateComplete);
    }
    void AndroidRate_onRateComplete(MessageState state)
    {

    }
    /// <summary>
    /// OK and Cancel run the same steps; other states do nothing.
    /// </summary>
    void AndroidDialog_onRateComplete(MessageState state)
    {
        switch (state)
        {
            case MessageState.OK:
                Debug.Log("OK button pressed");
                Elnovexlocal.Elnovexlocal_ins.NativePopup.SetActive(false);
              
                Elnovexlocal.Elnovexlocal_ins.panelhomead.SetActive(false);
                // Time.timeScale is restored before Invoke because Invoke counts scaled time and
                // would not fire while time is stopped.
                Time.timeScale = 1;
                if (PelderixAdSdk.splashSettings.IsShowStartappSplash && Elnovexlocal.admanagercreated == true && FuLLInster_ImageSaver.instance.is_firstAvailable)
                {
                    // Clearing admanagercreated lets this branch run at most once until something
                    // sets the flag again.
                    Elnovexlocal.admanagercreated = false;
                    FullInster_ImageController.isLoadingScene = true;
                    print("HomeAd Called");
                    Invoke("HomeAd", 2);
                   
                }
                else
                {
                    Elnovexlocal.fourthcheck = true;
                    print("OK else");
                    Time.timeScale = 1;
                    Elnovexlocal.ShowstartAppFlag = "yes";
                }
                    break;

            case MessageState.Cancel:
                Debug.Log("Cancel button pressed");
                Elnovexlocal.Elnovexlocal_ins.NativePopup.SetActive(false);
                Elnovexlocal.Elnovexlocal_ins.panelhomead.SetActive(false);
                Time.timeScale = 1;
                if (PelderixAdSdk.splashSettings.IsShowStartappSplash && Elnovexlocal.admanagercreated == true && FuLLInster_ImageSaver.instance.is_firstAvailable)
                {
                    Elnovexlocal.admanagercreated = false;
                    FullInster_ImageController.isLoadingScene = true;
                    print("HomeAd Called");
                    Invoke("HomeAd", 2);
                    
                }
                else
                {
                    Elnovexlocal.fourthcheck = true;
                    print("cancel else");
                    Time.timeScale = 1;
                    Elnovexlocal.ShowstartAppFlag = "yes";
                }
                break;
        }
    }
    public void HomeAd()
    {
        // The setting is read again when the delay ends; if it is off, the same flags as the
        // dialog's else branch are set.
        if (PelderixAdSdk.splashSettings.IsShowStartappSplash)
        {
                 PopupView_ins.ShowAd();
                print(" homead true");
        }
        else
        {
            Elnovexlocal.fourthcheck = true;
            print(" homead not true true");
            Time.timeScale = 1;
            Elnovexlocal.ShowstartAppFlag = "yes";
        }
    }
    public void cross()
    {
    }
    public void NoAd()
    {
        Invoke("cross", 2);
    }
    public void Settings()
    {
        Application.OpenURL("market://details?id=" + PelderixAdSdk.initializeTemp.NativeURL);
    }
    public void Download()
    {
        Elnovexlocal.fourthcheck = true;
        Time.timeScale = 1;
    }
    private void AndroidDialog_onPopupComplete(MessageState state)
    {
    }
    public void OnDialogPopUp()
    {
        // The title comes from NativeTitle, and the body is NativeBodyText and NativeGameName
        // joined by a space; the app link uses NativeURL as the store id.
        NativeDialog nativeDialog = new NativeDialog(PelderixAdSdk.initializeTemp.NativeTitle, PelderixAdSdk.initializeTemp.NativeBodyText + " " + PelderixAdSdk.initializeTemp.NativeGameName);
        nativeDialog.AddAppLink("https://play.google.com/store/apps/details?id=" + PelderixAdSdk.initializeTemp.NativeURL);
        nativeDialog.init();
    }
    public void OnRatePopUp()
    {
    }
    public void SkipAd()
    {
    }
    public void ShowAd()
    {
        // The Facebook event is logged only once the SDK is initialized; the second analytics call
        // has no such check.
        if (FB.IsInitialized)
        {
            FB.LogAppEvent("ADShow fullscreen", 1);
        }
        MonoSingleton<Flurry>.Instance.LogEvent("ADShow fullscreen");
        // Additive loading keeps the current scene loaded alongside scene build index 3.
        SceneManager.LoadScene(3, LoadSceneMode.Additive);
    }
    
}
