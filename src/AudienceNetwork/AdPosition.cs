/*
 * Enumerations for where an ad banner sits and its size.
 */
namespace AudienceNetwork
{
    public enum AdPosition
    {
        CUSTOM,
        TOP,
        BOTTOM,
    }
    public enum AdSize
    {
        BANNER_HEIGHT_50,
        BANNER_HEIGHT_90,
        RECTANGLE_HEIGHT_250,
    }
}
