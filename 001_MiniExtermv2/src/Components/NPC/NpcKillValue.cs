/*
 * Points awarded for each kind of enemy, kept in mutable static fields that any code can read or
 * change.
 */
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Components.NPC
{
    public static class NpcKillValue
    {
        public static int Ant = 100;
        public static int ArmouredAnt = 150;
        public static int FireAnt = 200;
        public static int BossGeneral = 5000;
    }
}
