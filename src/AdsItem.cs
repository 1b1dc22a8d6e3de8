/// <summary>
/// One ad network in the ad server's list: its name, category and priority within the category.
/// </summary>
[System.Serializable]
public class AdsItem
{
    public string name;
    public int category;
    public int priority;
}
