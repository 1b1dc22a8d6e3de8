/// <summary>
/// The objective kinds; with default enum values, Kill is 0 and GoTo is 1.
/// </summary>
public enum ObjectiveTypes
{
    Kill,
    GoTo
}
