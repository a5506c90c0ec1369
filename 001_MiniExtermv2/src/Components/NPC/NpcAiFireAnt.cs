/*
 * Adds a timed fireball attack to the shared chase behaviour. Update counts elapsed milliseconds
 * and then hands off to the base update. Once more than 4500 ms have built up and the ant is
 * neither dying nor dead, DoStateChange switches to the special state for 500 ms and posts a
 * fireball message aimed along the ant's facing. When that special state ends, the ant goes back
 * to chasing if it still has a path, and otherwise to idle.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.GameController.Messages;

namespace MiniExterm_v2.Components.NPC
{
    /// <summary>
    /// The fire ant will move like a regular ant with a ranged attack
    /// </summary>
    public class NpcAiFireAnt : NpcAiChaseBase
    {
        private const int shootDuration = 500;
        private const int shootCooldown = 4500;

        /// <summary>
        /// Milliseconds since the last shot, or since creation before the first shot.
        /// </summary>
        private int shootElapsed;

        public NpcAiFireAnt(Entity entity, PositionInformationComponent posInfo,
            NpcStateFireAnt state, NpcAnimation animation, IPhysicsComponent phys,
            NpcHealth health, NpcDetectionRadius detector) :
            base(entity, posInfo, state, animation, phys, health, detector)
        {
            shootElapsed = 0;
        }

        public override void Update(GameTime time)
        {
            shootElapsed += time.ElapsedGameTime.Milliseconds;

            base.Update(time);
        }

        protected override void DoStateChange()
        {
            if (shootElapsed > shootCooldown &&
                state.state != Action.DYING &&
                state.state != Action.DEAD)
            {
                shootElapsed = 0;
                state.state = Action.SPECIAL;
                stateElapsedTime = 0;
                stateDuration = shootDuration;

                // Stays the zero vector if the facing matches none of the four cases. DOWN maps to
                // +Y and UP to -Y.
                Vector3 shootDirection = new Vector3();
                switch (state.direction)
                {
                    case Direction.LEFT:
                        shootDirection.X = -1.0f;
                        break;
                    case Direction.RIGHT:
                        shootDirection.X = 1.0f;
                        break;
                    case Direction.DOWN:
                        shootDirection.Y = 1.0f;
                        break;
                    case Direction.UP:
                        shootDirection.Y = -1.0f;
                        break;
                }
                MsgShootFireball msg = new MsgShootFireball(posInfo.Position, shootDirection, phys);

                GameController.AddMessage(msg);
            }

            // Runs after the shot setup whether or not a shot was fired.
            base.DoStateChange();
        }

        protected override void DoEndSpecialState()
        {
            if (chasePath != null && chasePath.Count > 0)
            {
                state.state = Action.CHASING;
            }
            else
            {
                state.state = Action.IDLE;
            }
        }

        protected override void DoStartSpecialState()
        {
            stateDuration = shootDuration;
        }

        public override void ProcessMessage(IMessage message)
        {
            // Hands the fire ant's damage constant to the base handler.
            ProcessMessage(message, Constants.NpcConstants.FireAntDamage);
        }
    }
}
