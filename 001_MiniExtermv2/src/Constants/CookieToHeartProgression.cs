/*
 * Holds one public, writable static array of ten non-decreasing counts.
 */
namespace MiniExterm_v2.Constants
{
    public class CookieToHeartProgression
    {
        static public int[] NewHeartCookieCount = { 0, 0, 0, 10, 25, 40, 55, 70, 85, 100 };
    }
}
