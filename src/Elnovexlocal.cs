/*
 * Keeps the menu's native-popup and home-ad panel objects behind a static instance set in Awake,
 * together with static ad flags that start false or empty.
 */
using UnityEngine;

public class Elnovexlocal : MonoBehaviour
{
    public static Elnovexlocal Elnovexlocal_ins;
    public GameObject NativePopup, panelhomead;
    public static bool Ads_purchase;
    public static bool admanagercreated;
    public static bool fourthcheck;
    public static string ShowstartAppFlag = string.Empty;

    void Awake()
    {
        Elnovexlocal_ins = this;
    }
}
