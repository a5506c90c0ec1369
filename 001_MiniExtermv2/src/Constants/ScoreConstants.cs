using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Constants
{
    /// <summary>
    /// These are const values, so any code using them has them compiled in.
    /// </summary>
    public class ScoreConstants
    {
        public const int NpcKill = 50;                 //kill a npc
        public const int QuarterHeart = 50;           //collect a quarter heart
        public const int SecondRemaining = 5;       //for every second remaining
        public const int CookieObtained = 10000;     //for every time you collect the thing that the thief just stole
    }
}
