/*
 * Holds the results and settings of one level: its number, cookie count, status, total score with
 * separate NPC, heart and time parts, and its type. The three public cookie fields are plain
 * values with no checks; the class validates nothing and keeps nothing consistent between fields.
 */
using System;

namespace MiniExterm_v2.State
{
    public class LevelInfo
    {
        public int npcKillsForCookie;
        public int timeForCookie;
        public int healthForCookie;

        /// <summary>
        /// Level number and cookies start at 0; the other fields keep their type defaults until
        /// set.
        /// </summary>
        private int levelNumber = 0;
        public int LevelNumber
        {
            get { return levelNumber; }
            set { levelNumber = value; }
        }

        private int cookies = 0;
        public int Cookies
        {
            get { return cookies; }
            set { cookies = value; }
        }

        private LevelStatus status;
        public LevelStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        private int score;
        public int Score
        {
            get { return score; }
            set { score = value; }
        }
        public int ScoreNpc { get; set; }
        public int ScoreHeart { get; set; }
        public int ScoreTime { get; set; }

        private LevelType type;
        public LevelType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
