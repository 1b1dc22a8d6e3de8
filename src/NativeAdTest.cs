using UnityEngine;
using AudienceNetwork;

/// <summary>
/// The Facebook native ad that takes the big banner's slot when AdMob fails.
/// </summary>
public class NativeAdTest : MonoBehaviour
{
    public static NativeAdTest native_ins;
    public string PlacementId = "fb-native";
    public bool admobFail, fbFail;
    NativeAd nativeAd;

    void Awake()
    {
        native_ins = this;
    }

    public void facebook_Load()
    {
        nativeAd = new NativeAd(PlacementId);
        nativeAd.NativeAdDidLoad = () => { fbFail = false; print("FB native ad loaded"); };
        nativeAd.NativeAdDidFailWithError = error =>
        {
            fbFail = true;
            if (admobFail)
            {
                ChangePacket();
            }
        };
        nativeAd.LoadAd();
    }

    /// <summary>
    /// Both networks failed: the in-house cross-promotion takes the slot.
    /// </summary>
    public void ChangePacket()
    {
        PopupView.PopupView_ins.OnDialogPopUp();
    }
}
