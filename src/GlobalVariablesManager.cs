/// <summary>
/// Values kept across scenes; CurrentBuilding is the level being played.
/// </summary>
public static class GlobalVariablesManager
{
    public static int CurrentBuilding;
}
