/*
 * Marks a zone as unlocked or locked; unlocked is the default.
 */
namespace MiniExterm_v2.State
{
    public enum ZoneStatus
    {
        UNLOCKED,
        LOCKED,
    }
}
