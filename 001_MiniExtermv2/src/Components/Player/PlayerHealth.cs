/*
 * Keeps the player's health, starting at the maximum, and lowers it on PLAYER_DAMAGED messages and
 * on fireball explosions whose radius reaches the player's physics center. A hit clamps health at
 * zero, sets Invincible, updates the HUD, plays a sound and posts PLAYER_HIT, and PLAYER_DYING
 * follows when health reaches zero. The shared PlayerState blocks damage once the level is ending.
 */
using MiniExterm_v2.State;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.Player
{
    /// <summary>
    /// The player's health in quarter hearts. Takes damage from NPCs and from fireball
    /// explosions that reach the player, shows it on the HUD and starts the dying sequence at zero.
    /// </summary>
    public class PlayerHealth : IComponent
    {
        int health;
        PositionInformationComponent posInfo;
        IPhysicsComponent phys;
        PlayerState state;

        /// <summary>
        /// True after a hit: no damage is taken until PlayerAi clears it.
        /// </summary>
        public bool Invincible { get; set; }

        public PlayerHealth(PositionInformationComponent posInfo, IPhysicsComponent phys, PlayerState state)
        {
            health = PlayerProgressState.MaxHealth;
            this.posInfo = posInfo;
            this.phys = phys;
            this.state = state;
            Invincible = false;

            // The HUD starts at full health.
            GraphicsEngine.inGameUI.MaxHealth = health;
            GraphicsEngine.inGameUI.Health = health;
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
            // At zero health every message is ignored, so PLAYER_DYING is posted only once.
            if (health > 0 && message.Group == MESSAGE_GROUP.EVENTS)
            {
                int damage = 0;

                if (message.Type == MESSAGE_TYPE.PLAYER_DAMAGED)
                {
                    damage = (message as MsgPlayerDamage).Damage;
                }
                else if (message.Type == MESSAGE_TYPE.EXPLOSION)
                {
                    var msgExplode = message as MsgExplosion;

                    // The distance check is inclusive: with radius 32, a player center 32 away is
                    // hit, while one 33 away is not.
                    if (msgExplode.Explosion == MsgExplosion.ExplosionType.FIREBALL &&
                        (phys.GetCenter() - msgExplode.Position).Length() <= msgExplode.Radius)
                    {
                        damage = msgExplode.Damage;
                    }
                }

                // Zero damage from a distant blast or another event type does nothing; while
                // Invincible every hit is dropped.
                if (damage > 0 && !Invincible && CanBeHurt())
                {
                    health -= damage;
                    // Example: health 2 and damage 3 give -1, which is clamped to 0.
                    if (health < 0)
                        health = 0;

                    // Set at once, so later damage messages are ignored until something clears it.
                    Invincible = true;
                    GraphicsEngine.inGameUI.Health = health;
                    AudioManager.PlaySound("SelreliaDamage");

                    GameController.AddMessage(new IMessage(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.PLAYER_HIT));

                    // PLAYER_DYING is queued after PLAYER_HIT.
                    if (health <= 0)
                    {
                        GameController.AddMessage(new IMessage(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.PLAYER_DYING));
                    }
                }
            }
        }

        /// <summary>
        /// False once the level is ending: dying, dead, winning or out of time.
        /// </summary>
        private bool CanBeHurt()
        {
            return state.action != PlayerState.Action.DYING &&
                state.action != PlayerState.Action.DEAD &&
                state.action != PlayerState.Action.WINNING &&
                state.action != PlayerState.Action.WON &&
                state.action != PlayerState.Action.TIME_EXPIRED_SEQUENCE &&
                state.action != PlayerState.Action.TIME_EXPIRED;
        }
    }
}
