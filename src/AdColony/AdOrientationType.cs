/*
 * Lists ad orientations: portrait, landscape, or all orientations allowed.
 */
namespace AdColony
{
    public enum AdOrientationType {
        AdColonyOrientationPortrait,
        AdColonyOrientationLandscape,
        AdColonyOrientationAll
    };
}
