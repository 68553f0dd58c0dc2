/// <summary>
/// Two banner placements, top and bottom, numbered from one rather than zero.
/// </summary>
public enum IronSourceBannerPosition
{
    TOP = 1,
    BOTTOM = 2
}
