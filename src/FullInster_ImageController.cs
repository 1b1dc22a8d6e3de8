/// <summary>
/// One global flag, false until some code sets it.
/// </summary>
public static class FullInster_ImageController
{
    public static bool isLoadingScene;
}
