using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.NPC
{
    /// <summary>
    /// Draws an NPC from its state: one walk animation per direction (left, right, down, up),
    /// played while it moves. Each texture layer (body, then helmet or strap) is drawn
    /// with the same frames, anchored at the bottom centre of the position.
    /// </summary>
    public class NpcAnimation : IGraphicsComponent
    {
        /// <summary>
        /// The NPC's state.
        /// </summary>
        protected NpcState state;
        /// <summary>
        /// The textures, by layer then by animation.
        /// </summary>
        protected Texture2D[][] textures;
        /// <summary>
        /// The frames of each animation.
        /// </summary>
        protected AnAnimation2.Frame[][] frames;

        private Action prevAction;
        private int prevAnimation;
        private int elapsed;
        private int currFrame;

        /// <summary>
        /// Instantiates an NPC animation.
        /// </summary>
        /// <param name="state">The NPC state.</param>
        /// <param name="posInfo">Position information.</param>
        /// <param name="textures">The textures of each layer, in the order of the frames.</param>
        /// <param name="frames">Describes what frames each animation uses.</param>
        /// <param name="layer">Layer to draw on.</param>
        public NpcAnimation(NpcState state, PositionInformationComponent posInfo, Texture2D[][] textures,
            AnAnimation2.Frame[][] frames, GRAPHICS_LAYER layer)
            : base(posInfo, layer)
        {
            this.state = state;
            this.textures = textures;
            this.frames = frames;
            prevAction = state.state;
            // -1 matches no animation, so the first Draw always starts from frame 0.
            prevAnimation = -1;
            elapsed = 0;
            currFrame = 0;
        }

        /// <summary>
        /// The animation to show: the walk in the facing direction.
        /// </summary>
        protected virtual int CurrentAnimation()
        {
            return (int)state.direction;
        }

        /// <summary>
        /// True while the frames advance: the NPC walks or chases.
        /// </summary>
        protected virtual bool IsAnimating()
        {
            return state.state == Action.MOVING || state.state == Action.CHASING;
        }

        /// <summary>
        /// True if the animation restarts when it ends, else it holds its last frame.
        /// </summary>
        protected virtual bool Loops(int animation)
        {
            return true;
        }

        /// <summary>
        /// True if the frames advance while the game is paused.
        /// </summary>
        protected virtual bool PlaysWhilePaused()
        {
            return false;
        }

        /// <summary>
        /// Frame timing lives in Draw, so the animation advances only while it is being drawn.
        /// </summary>
        public override void Update(GameTime time)
        {
        }

        public override void Draw(GameTime time)
        {
            int anim = CurrentAnimation();

            //restart when the animation changes, or the action does and the animation loops (one that holds its last frame plays once)
            if (prevAnimation != anim || (prevAction != state.state && Loops(anim)))
            {
                elapsed = 0;
                currFrame = 0;
                prevAction = state.state;
                prevAnimation = anim;
            }

            // The animation index is the direction cast to int, so frames and every texture layer
            // need one entry per direction.
            AnAnimation2.Frame current = frames[anim][currFrame];

            // While idle or paused, elapsed holds and the current frame stays on screen.
            if (IsAnimating() && (!AIEngine.Paused || PlaysWhilePaused()))
            {
                elapsed += time.ElapsedGameTime.Milliseconds;

                // At most one frame advances per Draw. Any overshoot past Duration is dropped, not
                // carried over.
                if (elapsed > current.Duration)
                {
                    elapsed = 0;
                    currFrame += 1;

                    if (currFrame >= frames[anim].Length)
                    {
                        if (Loops(anim))
                            currFrame = 0;
                        else
                            currFrame = frames[anim].Length - 1;
                    }
                }
            }

            // Anchors the bottom centre at the position. A 32x32 frame at scale 2 placed at (100,
            // 200) starts at (68, 136). Offset is then added unscaled.
            Vector2 v = new Vector2(positionInformation.Position.X - (current.Size.X * Scale) / 2, positionInformation.Position.Y - (current.Size.Y * Scale));
            v += current.Offset;

            // Every layer uses the same source rectangle and position, in array order.
            for (int i = 0; i < textures.Length; i++)
            {
                GraphicsEngine.spriteBatch.Draw(textures[i][anim], v, current.Source,
                    Color.White * Alpha, 0, Vector2.Zero, Scale,
                    SpriteEffects.None, 0);
            }
        }

        public override void ProcessMessage(IMessage message)
        {
        }
    }
}
