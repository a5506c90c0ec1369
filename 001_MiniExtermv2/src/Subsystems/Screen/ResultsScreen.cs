/*
 * Scores a finished stage, records the outcome and builds the results display. All bookkeeping
 * runs in the constructor. On success it unlocks the next level, awards cookies against three
 * thresholds, computes the score breakdown, updates the level's best scores and cookie count, and
 * may raise the player's maximum health. In every case it then saves the profile. LoadContent only
 * passes the computed values to ScreenFactory, so constructing the screen already changes saved
 * progress.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using MiniExterm_v2.Utilities;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Entities;
using MiniExterm_v2.State;
using MiniExterm_v2.Constants;

namespace MiniExterm_v2.Subsystems.Screen {
    public class ResultsScreen : GameScreen {

        public enum StageCompletionState {
            TimeOver,
            Death,
            Success
        }

        private ZoneInfo zone;
        private StageCompletionState status;
        private LevelInfo currLevel;
        private int nextLevel;
        private int seconds;
        private int bugs;
        private int health;
        private int score;
        /// <summary>
        /// Cookies earned this run, in the order time, bugs, health; these flags are not reduced by
        /// cookies the level already holds.
        /// </summary>
        private bool[] cookies;
        /// <summary>
        /// Indices 0 to 2 flag a new best time, bug and health score, and index 3 a new best total.
        /// </summary>
        private bool[] newHighScore;
        /// <summary>
        /// First counts the cookies earned this run, then becomes the number earned beyond the
        /// level's stored count.
        /// </summary>
        private int newCookies;
        private bool heartObtained;

        public int NpcsForCookie { get; set; }
        public int HealthForCookie { get; set; }
        public int SecondsForCookie { get; set; }

        public ResultsScreen(ZoneInfo zone, LevelInfo currLevel, int nextLevel, StageCompletionState status, int seconds, int bugs, int health, int score, int secondsForCookie, int healthForCookie, int npcForCookie)
            : base() {
            this.zone = zone;
            this.currLevel = currLevel;
            this.nextLevel = nextLevel;
            this.status = status;
            this.seconds = seconds;
            this.bugs = bugs;
            this.health = health;
            this.score = score;
            this.cookies = new bool[3];
            this.newHighScore = new bool[4];
            SecondsForCookie = secondsForCookie;
            HealthForCookie = healthForCookie;
            NpcsForCookie = npcForCookie;

            if (status == StageCompletionState.Success) {
                // Unlock next level too if it's there
                if (nextLevel != -1) {
                    zone.Levels[nextLevel - 1].Status = LevelStatus.UNLOCKED;
                }
                if (seconds >= SecondsForCookie) {
                    cookies[0] = true;
                    newCookies++;
                }
                if (bugs >= NpcsForCookie) {
                    cookies[1] = true;
                    newCookies++;
                }
                if (health >= HealthForCookie) {
                    cookies[2] = true;
                    newCookies++;
                }
                // Score: breakdown for scores
                int scoreTime = seconds * 5;
                int scoreNpc = bugs * 50;
                int scoreHealth = health * 50;
                // Example: score 1000, 60 seconds, 10 bugs, health 8 and two cookies give 1000 +
                // 300 + 500 + 400 + 20000 = 22200.
                int finalScore = score + scoreTime + scoreNpc + scoreHealth + newCookies * 10000;
                // Check for new high scores
                if (finalScore > currLevel.Score) {
                    currLevel.Score = finalScore;
                    newHighScore[3] = true;
                }
                // Each component best is compared and kept on its own, independent of the total.
                if (scoreTime > currLevel.ScoreTime) {
                    currLevel.ScoreTime = scoreTime;
                    newHighScore[0] = true;
                }
                if (scoreNpc > currLevel.ScoreNpc) {
                    currLevel.ScoreNpc = scoreNpc;
                    newHighScore[1] = true;
                }
                if (scoreHealth > currLevel.ScoreHeart) {
                    currLevel.ScoreHeart = scoreHealth;
                    newHighScore[2] = true;
                }


                // Only the count matters, not which cookies: earning 3 with 1 stored adds 2 and
                // stores 3, while earning 1 with 2 stored adds none and leaves 2.
                newCookies -= currLevel.Cookies;
                if (newCookies < 0) { // If already collected these, calculate using difference
                    newCookies = 0;
                } else if (newCookies > 0) { // Only update if greater than original
                    currLevel.Cookies += newCookies;
                }

                // Health progression
                if (PlayerProgressState.CookiesObtained + newCookies >= CookieToHeartProgression.NewHeartCookieCount[((PlayerProgressState.MaxHealth)/4)]) {
                    heartObtained = true;
                    PlayerProgressState.MaxHealth += 4;
                }
                PlayerProgressState.CookiesObtained += newCookies;
            }
            // This runs for every status, so failed stages also save the profile.
            GameSaveUtilities.SaveProfile();
        }

        public override void LoadContent() {
            base.LoadContent();
            entities = ScreenFactory.CreateResultsScreen(zone, 
                                                             currLevel, 
                                                             nextLevel, 
                                                             status, 
                                                             seconds, 
                                                             bugs, 
                                                             health, 
                                                             score, 
                                                             cookies, 
                                                             newHighScore,
                                                             newCookies,
                                                             heartObtained);
        }

        public override void UnloadContent() {
            base.UnloadContent();
        }
    }
}
