/*
 * Holds timing and damage numbers for player actions: 400 for picking up or throwing, 3000
 * invincible, 1500 for dying through having won, and a 250 swat dealing 4 damage.
 */
namespace MiniExterm_v2.Subsystems.GameController
{
    public static class PlayerConstants
    {
        public const int PickUpDuration     = 400;
        public const int ThrowDuration      = 400; 
        public const int ItemObtainedDuration = 1000;
        public const int InvicibleDuration  = 3000;
        public const int DyingDuration      = 1500;
        public const int DeadDuration       = 1500;
        public const int TimeExpriedDuration = 1500;
        public const int WinningDuration    = 1500;
        public const int WonDuration        = 1500;
        public const int SwatDuration       = 250;
        public const int SwatDamage         = 4;
    }
}
