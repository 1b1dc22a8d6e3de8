/*
 * Hides this remove-ads button when Elnovexlocal.Ads_purchase is set or a valid "noads" purchase
 * exists; otherwise buyAds starts Buy_noAds.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdsRemove_BtnController : MonoBehaviour
{
    void Awake()
    {
        if (Elnovexlocal.Ads_purchase)
        {
            gameObject.SetActive(false);
        }
    }
    
	void Start ()
	{
	    
	}

	public void buyAds() {

		if (!InApp_Manager.instance.checkValidPurchase("noads"))
		{
			InApp_Manager.instance.Buy_noAds();
		}
		else {

		   	gameObject.SetActive(false);
		}
	}

	
}
