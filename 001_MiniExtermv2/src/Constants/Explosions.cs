/*
 * Tuning values for fireball and pot explosions: radius, damage and fireball speed, kept as
 * mutable static fields.
 */
namespace MiniExterm_v2.Constants
{
    public static class Explosions
    {
        public static int FireballRadius = 96;
        public static int FireballSpeed = 2000;
        public static int FireballDamage = 4;

        public static int PotRadius = 180;
        public static int PotDamage = 4;
    }
}
