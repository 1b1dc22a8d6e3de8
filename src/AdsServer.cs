/// <summary>
/// The ad server's answer; the host fills it.
/// </summary>
[System.Serializable]
public class AdsServer
{
    public AdsData Ads_Data = new AdsData();
}
