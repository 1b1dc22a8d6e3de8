/*
 * The ad server's list of networks, kept as serializable data, starts empty until entries are
 * added.
 */
using System.Collections.Generic;

[System.Serializable]
public class AdsData
{
    public List<AdsItem> Ads_type = new List<AdsItem>();
}
