/*
 * Defines an enum whose only named member is PreAlpha, valued zero.
 */
namespace Prometheus
{
    public enum UpdateFlavor
    {
        /// <summary>
        /// Zero is the enum's default value, so any unset UpdateFlavor reads as PreAlpha.
        /// </summary>
        PreAlpha = 0,
    }
}
