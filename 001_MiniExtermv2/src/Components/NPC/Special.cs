/*
 * Names special NPC behaviours; charging is the only one listed.
 */
namespace MiniExterm_v2.Components.NPC
{
    public enum Special
    {
        Charging,
    }
}
