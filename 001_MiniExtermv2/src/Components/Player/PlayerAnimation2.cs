#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.AI;
#endregion

namespace MiniExterm_v2.Components.Player
{
    /// <summary>
    /// Draws the player sprite by picking one animation from the player's move direction and
    /// action, then advancing its frames over time.
    /// </summary>
    public class PlayerAnimation2 : IGraphicsComponent
    {
        /// <summary>
        /// The player's state.
        /// </summary>
        PlayerState state;
        /// <summary>
        /// The frames of the animation.
        /// </summary>
        AnAnimation2.Frame[][] animationFrames;
        /// <summary>
        /// The textures of the animations in order of the animationFrames.
        /// </summary>
        Texture2D[] textures;
        /// <summary>
        /// Describes the previous frame of the action buttons.
        /// </summary>
        PlayerState.Action prevAction;
        /// <summary>
        /// The amount of time elapsed since last frame change.
        /// </summary>
        int elapsed;
        /// <summary>
        /// The current frame of the animation.
        /// </summary>
        int currFrame;

        /// <summary>
        /// Instantiates a playeranimation using information given.
        /// </summary>
        /// <param name="state">The player state.</param>
        /// <param name="c">Position information.</param>
        /// <param name="layer">Layer to draw on.</param>
        /// <param name="textures">The textures to be used for animation.</param>
        /// <param name="animationFrames">Describes what frames each texture uses.</param>
        public PlayerAnimation2(PlayerState state, PositionInformationComponent c, GRAPHICS_LAYER layer, Texture2D[] textures,
            AnAnimation2.Frame[][] animationFrames)
            : base(c, layer)
        {
            this.state = state;
            this.textures = textures;
            this.animationFrames = animationFrames;
            // Starting from the current action keeps the first Draw from treating the initial
            // action as a change.
            prevAction = state.action;
            elapsed = 0;
            currFrame = 0;
        }

        /// <summary>
        /// Updates the component every game loop.
        /// </summary>
        /// <param name="time">The time elapsed in game.</param>
        public override void Update(GameTime time)
        {
        }
        /// <summary>
        /// Draws the object each frame.
        /// </summary>
        /// <param name="time">The amount of time elapsed.</param>
        public override void Draw(GameTime time)
        {
            //reset if action has been changed
            if (prevAction != state.action)
            {
                // The new animation may have fewer frames than the old one, so the frame index
                // must restart before it is used to index the new array.
                elapsed = 0;
                currFrame = 0;
                prevAction = state.action;
            }

            //get appropriate animation
            int anim;
            // Most animations are indexed as direction + action * 4. NONE to SWAT give 0 to 23
            // (for example SWAT (5) * 4 + UP (3) = 23). The special actions use 24 to 28, so both
            // arrays need at least 29 entries in this order.
            if (state.action == PlayerState.Action.RECEIVE_ITEM)
                anim = 26;
            else if (state.action == PlayerState.Action.DYING || state.action == PlayerState.Action.TIME_EXPIRED_SEQUENCE)
                anim = 24;
            else if (state.action == PlayerState.Action.DEAD || state.action == PlayerState.Action.TIME_EXPIRED)
                anim = 25;
            else if (state.action == PlayerState.Action.WINNING)
                anim = 27;
            else if (state.action == PlayerState.Action.WON)
                anim = 28;
            else
                anim = (int)state.direction + ((int)state.action*4);

            //get current frame
            AnAnimation2.Frame current = animationFrames[anim][currFrame];

            //update state if applicable
            if (state.moveState == PlayerState.MoveState.MOVING ||
                state.action == PlayerState.Action.THROW ||
                state.action == PlayerState.Action.SWAT ||
                state.action == PlayerState.Action.PICK_UP ||
                state.action == PlayerState.Action.RECEIVE_ITEM ||
                state.action == PlayerState.Action.DYING ||
                state.action == PlayerState.Action.DEAD ||
                state.action == PlayerState.Action.TIME_EXPIRED_SEQUENCE ||
                state.action == PlayerState.Action.TIME_EXPIRED ||
                state.action == PlayerState.Action.WINNING ||
                state.action == PlayerState.Action.WON ||
                state.action == PlayerState.Action.PUSHING)
            {
                // While the AI is paused, only the death, win and time-expired sequences keep
                // playing. Other animations freeze on their current frame.
                if (AIEngine.Paused)
                {
                    if (state.action == PlayerState.Action.DYING ||
                        state.action == PlayerState.Action.DEAD ||
                        state.action == PlayerState.Action.TIME_EXPIRED_SEQUENCE ||
                        state.action == PlayerState.Action.TIME_EXPIRED ||
                        state.action == PlayerState.Action.WINNING ||
                        state.action == PlayerState.Action.WON)
                    elapsed += time.ElapsedGameTime.Milliseconds;
                }
                else
                    elapsed += time.ElapsedGameTime.Milliseconds;

                // Leftover time is dropped rather than carried over, so a frame advances by at
                // most one step per Draw.
                if (elapsed > current.Duration)
                {
                    elapsed = 0;
                    currFrame += 1;

                    // Walking, winning, dying and the time-expired sequence loop. Every other
                    // animation holds its last frame until the action changes or RestartAnimation
                    // is called.
                    if (currFrame >= animationFrames[anim].Length)
                    {
                        if (state.moveState == PlayerState.MoveState.MOVING ||
                            state.action == PlayerState.Action.WINNING ||
                            state.action == PlayerState.Action.DYING ||
                            state.action == PlayerState.Action.TIME_EXPIRED_SEQUENCE)
                            currFrame = 0;
                        else
                            currFrame = animationFrames[anim].Length - 1;
                    }
                }
            }

            //draw animation
            Vector2 v = new Vector2(positionInformation.Position.X - (current.Size.X * Scale)/2, positionInformation.Position.Y - (current.Size.Y * Scale));
            // The sprite is anchored at its bottom centre, and Offset is added after scaling. For
            // example, position (100, 200), size (32, 48) and Scale 2 give (68, 104) before
            // Offset.
            v += current.Offset;

            // textures must be in the same order as animationFrames, because both use the same
            // index.
            Texture2D currTexture = textures[anim];

            GraphicsEngine.spriteBatch.Draw(currTexture, v, current.Source,
                Color.White * Alpha, 0, Vector2.Zero, Scale,
                SpriteEffects.None, 0);
        }

        /// <summary>
        /// Processes a message and reacts accordingly.
        /// </summary>
        /// <param name="message">The message.</param>
        public override void ProcessMessage(IMessage message)
        {
        }

        /// <summary>
        /// Resets the current frames and begins animation anew.
        /// </summary>
        internal void RestartAnimation()
        {
            // prevAction is left alone, so this restarts the current animation without counting as
            // an action change.
            currFrame = 0;
            elapsed = 0;
        }
    }
}
