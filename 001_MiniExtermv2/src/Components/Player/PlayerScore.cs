/*
 * Tracks the player's score and kill count from NPC death events, with a combo multiplier for
 * quick successive kills. Update adds frame time to a timer. On each death the component looks up
 * the NPC's base value, compares the timer against the current multiplier level's time limit and
 * resets the timer. It then adds the scaled value to the total, pushes score and kill count to the
 * in-game UI and spawns a notifier entity at the death position.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Components.NPC;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Entities;

namespace MiniExterm_v2.Components.Player
{
    /// <summary>
    /// PlayerScore listens to the game controller for message communication 
    /// from NPCs like death etc. It is capable of keeping track the player's progress.
    /// </summary>
    public class PlayerScore : IAiComponent
    {
        private int score;
        /// <summary>
        /// Index into MultiplierLevels.Levels, kept between 0 and the last entry.
        /// </summary>
        private int multiplierLevel;
        private int elapsed;
        private int npcsKilled;

        /// <summary>
        /// Instantiate a new PlayerScore
        /// </summary>
        public PlayerScore()
        {
            score = 0;
            multiplierLevel = 0;
            // Starting at 15000 ms means the first kill chains only if level 0's time limit is
            // above 15000.
            elapsed = 15000;
            npcsKilled = 0;
        }
        public override Vector3 GetPosition()
        {
            return GraphicsEngine.camera.Position;
        }

        public override void Update(GameTime time)
        {
            this.elapsed += time.ElapsedGameTime.Milliseconds;
        }

        public override void Register()
        {
            base.Register();
            GameController.RegisterComponent(this, MESSAGE_GROUP.EVENTS);
        }

        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void ProcessMessage(IMessage message)
        {
            if (message.Group == MESSAGE_GROUP.EVENTS &&
                message.Type == MESSAGE_TYPE.NPC_DEATH)
            {
                MsgNpcDeath msg = message as MsgNpcDeath;
                float score = 0;
                float scoreValue = 0;
                float multiplier = 1;
                // An NPC type outside these four keeps a value of 0, yet still counts as a kill
                // and still moves the multiplier.
                switch (msg.NpcType)
                {
                    case NPCType.Ant:
                        scoreValue = NpcKillValue.Ant;
                        break;
                    case NPCType.ArmouredAnt:
                        scoreValue = NpcKillValue.ArmouredAnt;
                        break;
                    case NPCType.FireAnt:
                        scoreValue = NpcKillValue.FireAnt;
                        break;
                    case NPCType.BossGeneral:
                        scoreValue = NpcKillValue.BossGeneral;
                        break;
                }

                // A kill inside the current level's time limit earns that level's multiplier and
                // advances one level, clamped at the last. A slower kill resets to level 0 with a
                // multiplier of 1. Example: a value of 100 at a level with multiplier 1.5 adds
                // 150.
                if (elapsed < MultiplierLevels.Levels[multiplierLevel].timeLimit)
                {
                    multiplier = MultiplierLevels.Levels[multiplierLevel].multiplier;
                    multiplierLevel++;
                    if (multiplierLevel >= MultiplierLevels.Levels.Length)
                    {
                        multiplierLevel = MultiplierLevels.Levels.Length - 1;
                    }
                }
                else
                {
                    multiplierLevel = 0;
                }
                this.elapsed = 0;

                score = multiplier * scoreValue;

                // The notifier gets the level after this kill, plus one, and the unscaled value.
                ScreenManager.currentScreen.AddEntity(LevelEntityFactory.CreateScoreGainedNotifier(msg.Position, multiplierLevel + 1, scoreValue));

                // The local score shadows the field. The cast truncates any fraction, so 1.5 × 25
                // = 37.5 adds 37 to this.score.
                this.score += (int)(score);

                GraphicsEngine.inGameUI.Score = this.score;

                this.npcsKilled += 1;
                GraphicsEngine.inGameUI.NpcsKilled = this.npcsKilled;
            }
        }

        /// <summary>
        /// Score of the player
        /// </summary>
        public int Score
        {
            get { return score; }
        }
    }
}
