/*
 * Names the NPC kinds: three ant types and the boss general.
 */
namespace MiniExterm_v2.Components.NPC
{
    public enum NPCType
    {
        Ant,
        ArmouredAnt,
        FireAnt,
        BossGeneral,
    }
}
