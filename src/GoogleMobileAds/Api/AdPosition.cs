/*
 * Seven screen placements, numbered 0 (Top) to 6 (Center) in declaration order.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// AdPosition enum.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
