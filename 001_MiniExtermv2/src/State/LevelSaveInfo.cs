/*
 * Holds what is saved per level: lock state, cookies achieved, top score and separate npc, heart
 * and time scores; UNLOCKED is 0, so new records start unlocked.
 */
namespace MiniExterm_v2.State
{
    public enum LevelStatus
    {
        UNLOCKED,
        LOCKED,
    }

    public class LevelSaveInfo
    {
        public LevelStatus  State;
        public int          CookiesAchieved;
        public int          TopScore;
        public int          ScoreNpc;
        public int          ScoreHeart;
        public int          ScoreTime;
        public LevelSaveInfo()
        {
        }
    }

    public enum LevelType
    {
        REGULAR,
        BOSS,
    }
}
