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
#endregion

namespace MiniExterm_v2.Components
{
    /// <summary>
    /// Base for everything the graphics engine draws. It holds the draw state, and its Position
    /// reads and writes the shared PositionInformationComponent.
    /// </summary>
    public abstract class IGraphicsComponent : IComponent, IComparable<IGraphicsComponent>, IPositional
    {
        /// <summary>
        /// The size of the object
        /// </summary>
        private Vector2 size;

        /// <summary>
        /// The source(which may be contained as part of a larger texture).
        /// </summary>
        private Rectangle source;

        /// <summary>
        /// The scale to draw the graphic.
        /// </summary>
        private float scale;

        /// <summary>
        /// The rotation of the graphic.
        /// </summary>
        private float rotation;

        /// <summary>
        /// The transparency of the object. 1 is opaque, 0 is completely transparent.
        /// </summary>
        private float alpha;

        /// <summary>
        /// The graphical layer that the component should be drawn in.
        /// </summary>
        private GRAPHICS_LAYER layer;

        /// <summary>
        /// The position of the object in space. Note: Z represents depth. Shouldn't be random values
        /// between objects.
        /// </summary>
        protected PositionInformationComponent positionInformation;

        

#region Constructors and Update/Draw Hooks
        /// <summary>
        /// Instantiates an IGraphicsComponent with information provided.
        /// </summary>
        /// <param name="positionInformation">The initial position of the object.</param>
        /// <param name="layer">The graphical layer the object will draw in.</param>
        public IGraphicsComponent(PositionInformationComponent positionInformation, GRAPHICS_LAYER layer)
            : base()
        {
            // The position object is kept, not copied, so other components holding the same
            // instance move this graphic too.
            this.positionInformation = positionInformation;
            this.layer = layer;
            // Defaults: unrotated, fully opaque and unscaled. Size, Source and Offset stay zeroed
            // until a subclass sets them.
            rotation = 0;
            alpha = 1;
            scale = 1;
        }

        /// <summary>
        /// Updates the object every game cycle.
        /// </summary>
        /// <param name="time">The game time elapsed.</param>
        public abstract void Update(GameTime time);
        /// <summary>
        /// Called every frame to draw the object.
        /// </summary>
        /// <param name="time">The amount of game time elapsed.</param>
        public abstract void Draw(GameTime time);
#endregion

#region Held Information

        /// <summary>
        /// The scale of the object.
        /// </summary>
        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }
        /// <summary>
        /// The rotation of the object.
        /// </summary>
        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }
        /// <summary>
        /// The alpha value of the object.
        /// </summary>
        public float Alpha
        {
            get { return alpha; }
            set { alpha = value; }
        }
        /// <summary>
        /// The size the object should scale to.
        /// </summary>
        public Vector2 Size
        {
            get { return size; }
            set { size = value; }
        }
        /// <summary>
        /// The source rectangle of the object.
        /// </summary>
        public Rectangle Source
        {
            get { return source; }
            set { source = value; }
        }
        /// <summary>
        /// Writes go straight to the shared position object and so affect every component built on
        /// it.
        /// </summary>
        public Vector3 Position
        {
            get { return positionInformation.Position; }
            set { positionInformation.Position = value; }
        }
        /// <summary>
        /// Defaults to Vector2.Zero.
        /// </summary>
        public Vector2 Offset
        {
            get;
            set;
        }
        /// <summary>
        /// The graphical layer the object will draw in.
        /// </summary>
        public GRAPHICS_LAYER Layer
        {
            get { return layer; }
            set 
            { 
                // Unregisters while the old layer is still set, then registers under the new
                // value. Changing the layer field first could leave the engine searching for the
                // component under the wrong layer.
                GraphicsEngine.UnregisterComponent(this);
                layer = value; 
                GraphicsEngine.RegisterComponent(this);
            }
        }
#endregion


#region Registration
        /// <summary>
        /// Registers the component with the proper engines.
        /// </summary>
        public override void Register()
        {
            base.Register();

            // The base registration runs before the component is handed to the graphics engine.
            GraphicsEngine.RegisterComponent(this);
        }
        /// <summary>
        /// Unregisters the component with the proper engines.
        /// </summary>
        public override void UnRegister()
        {
            base.UnRegister();

            GraphicsEngine.UnregisterComponent(this);
        }
#endregion
        

        /// <summary>
        /// Comparable method for Graphics Components. Used to sort based of Y location. Used to be quick
        /// for a simple 2d level, must be changed for 3d.
        /// </summary>
        /// <param name="c">Component to compare with.</param>
        /// <returns>0 if they are the same Y value, 1 if this Y location is greater, -1 if this
        /// Y is smaller.</returns>
        int IComparable<IGraphicsComponent>.CompareTo(IGraphicsComponent c)
        {
            // Only Y is compared, so sorting ascending puts objects higher on screen first and
            // lower ones after, and lower ones draw on top. X and Z are ignored, and equal Y
            // values compare as 0 in no fixed order.
            if (positionInformation.Position.Y > c.positionInformation.Position.Y)
                return (1);
            else if (positionInformation.Position.Y < c.positionInformation.Position.Y)
                return (-1);
            return (0);
        }

        /// <summary>
        /// Gives the same value as Position. It exists to satisfy IPositional.
        /// </summary>
        public Vector3 GetPosition()
        {
            return Position;
        }
    }
}
