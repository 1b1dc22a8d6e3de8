/*
 * Drives the native popup's dialog and the remove-ads button against a freshly built ad setup.
 * Results are checked through the captured log, scene counts, time scale and static flags. Each
 * test presses dialog buttons and then advances engine time with EngineHost.Run to reach delayed
 * scene loads.
 */
using PelderixAdSdk;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PopupPurchaseTests : AdsWorld
{
    /// <summary>
    /// The native fields are set before BuildAds because the dialog text and both store links
    /// asserted below contain this title, body text, game name and package id.
    /// </summary>
    PopupView Popup()
    {
        initializeTemp.NativeTitle = "New game";
        initializeTemp.NativeBodyText = "Try";
        initializeTemp.NativeGameName = "Robot Race";
        initializeTemp.NativeURL = "com.example.race";
        splashSettings.IsShowStartappSplash = true;
        BuildAds();
        return PopupView.PopupView_ins;
    }

    [Fact]
    public void PopupOpensTheDialogAndOkOpensTheHomeAdTwoSecondsLaterOnce()
    {
        PopupView popup = Popup();
        FuLLInster_ImageSaver.instance.is_firstAvailable = true;
        // Time is stopped here so the later assert can show that pressing OK sets timeScale back
        // to 1.
        Time.timeScale = 0;
        popup.OnDialogPopUp();
        Assert.Contains("Native dialog: New game | Try Robot Race | https://play.google.com/store/apps/details?id=com.example.race", Log);

        AndroidDialog.Press(MessageState.OK);
        // OK is pressed twice to check that the store URL still opens only once.
        AndroidDialog.Press(MessageState.OK);
        Assert.Equal(1, Count("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.race"));
        Assert.False(Elnovexlocal.Elnovexlocal_ins.NativePopup.activeSelf || Elnovexlocal.Elnovexlocal_ins.panelhomead.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(FullInster_ImageController.isLoadingScene);
        // At 1.9 seconds, short of the two-second delay, only one scene is loaded; the next 0.2
        // seconds crosses it, and the scene with build index 3 appears at index 1.
        EngineHost.Run(1.9f);
        Assert.Equal(1, SceneManager.sceneCount);
        EngineHost.Run(0.2f);
        Assert.Equal(3, SceneManager.GetSceneAt(1).buildIndex);

        // Three seconds covers the two-second wait, so a second OK also loads the scene and sets
        // fourthcheck.
        popup.OnDialogPopUp();
        AndroidDialog.Press(MessageState.OK);
        EngineHost.Run(3f);
        Assert.Equal(2, SceneManager.sceneCount);
        Assert.True(Elnovexlocal.fourthcheck);

        // Settings opens the same package through the market: scheme rather than the https link.
        popup.Settings();
        Assert.Contains("Application.OpenURL market://details?id=com.example.race", Log);
    }

    [Fact]
    public void CancelWithoutAnImageAndSplashTurnedOffLoadNothing()
    {
        PopupView popup = Popup();
        popup.OnDialogPopUp();
        AndroidDialog.Press(MessageState.Cancel);
        Assert.True(Elnovexlocal.fourthcheck);
        Assert.Equal("yes", Elnovexlocal.ShowstartAppFlag);
        Assert.DoesNotContain(Log, l => l.StartsWith("Application.OpenURL"));

        // fourthcheck is reset so the second Cancel must set it again; the splash is turned off
        // after Cancel but before time runs, and no scene loads.
        Elnovexlocal.fourthcheck = false;
        Elnovexlocal.admanagercreated = true;
        FuLLInster_ImageSaver.instance.is_firstAvailable = true;
        popup.OnDialogPopUp();
        AndroidDialog.Press(MessageState.Cancel);
        splashSettings.IsShowStartappSplash = false;
        EngineHost.Run(3f);
        Assert.Equal(1, SceneManager.sceneCount);
        Assert.True(Elnovexlocal.fourthcheck);
    }

    [Fact]
    public void ADisabledPopupIgnoresTheDialog()
    {
        PopupView popup = Popup();
        // With the component disabled, OK leaves the native popup visible and fourthcheck unset.
        popup.enabled = false;
        popup.OnDialogPopUp();
        AndroidDialog.Press(MessageState.OK);
        Assert.True(Elnovexlocal.Elnovexlocal_ins.NativePopup.activeSelf);
        Assert.False(Elnovexlocal.fourthcheck);
    }

    [Fact]
    public void RemoveAdsBuysThroughTheStoreWhichFailsUnlessATestRecordsAReceipt()
    {
        BuildAds();
        AdsRemove_BtnController button = Make("RemoveAds").AddComponent<AdsRemove_BtnController>();
        button.buyAds();
        Assert.Contains("Store: purchase of noads failed", Log);
        Assert.False(Elnovexlocal.Ads_purchase);
        Assert.True(button.gameObject.activeSelf);

        // After a receipt is recorded, the same purchase succeeds and the button hides itself.
        Store.RecordReceipt("noads");
        button.buyAds();
        Assert.False(button.gameObject.activeSelf);

        // With Ads_purchase already set, a newly added button is inactive at once.
        Elnovexlocal.Ads_purchase = true;
        Assert.False(Make("RemoveAds2").AddComponent<AdsRemove_BtnController>().gameObject.activeSelf);
    }
}
