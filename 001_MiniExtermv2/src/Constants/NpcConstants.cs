/*
 * Holds NPC tuning numbers: each ant type and the boss deal 4 damage, ants chase at 140 and walk
 * at 50, and damaged NPCs blink for 1500.
 */
namespace MiniExterm_v2.Constants
{
    public static class NpcConstants
    {
        public const int ArmouredAntDamage = 4;
        public const int NormalAntDamage   = 4;
        public const int FireAntDamage     = 4;
        public const int AntChaseSpeed     = 140;
        public const int AntWalkSpeed      = 50;
        public const int NpcDamagedBlinkTime = 1500;
        public const int BossGeneralDamage = 4;
    }
}
