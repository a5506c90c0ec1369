using System;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Triggers;

namespace MiniExterm_v2.Components.Graphics
{
    /// <summary>
    /// Shakes all the billboards in a given rectangle area, if given the correct TriggerEvent ID
    /// </summary>
    public class GxShakeOnEvent : IAiComponent
    {
        /// <summary>
        /// A single generator shared by all shakers, so instances created close together do not get
        /// the same sequence.
        /// </summary>
        static Random rand = new Random();

        private PositionInformationComponent posInfo;
        private Rectangle area; // Rectangular area for x and y
        private int triggerId; // id to watch for
        private bool triggered; // if this has been triggered
        private bool rect;  // if it is a rectangle
        private Vector2 size; // size
        private int duration; // how long to shake for
        private int elapsed; // time elapsed since started
        private int startDelay; // wait this much before shaking
        /// <summary>
        /// Only used in size mode. Each new offset replaces this one instead of adding to it, so
        /// the shaken position never drifts from its rest point.
        /// </summary>
        private Vector3 shakeOffset; // the offset the last shake added, taken back before the next

        /// <summary>
        /// Create a Rectangular area shaker on event
        /// </summary>
        /// <param name="c">Shaken with this positioninformationcomponent</param>
        /// <param name="area">Bounding rectangle</param>
        /// <param name="startTrigger">ID to trigger off of</param>
        public GxShakeOnEvent(PositionInformationComponent c, Rectangle area, int startTrigger)
        {
            posInfo = c;
            this.area = area;
            triggerId = startTrigger;
            rect = true;
            this.elapsed = 0;
            // int.MaxValue with zero delay means the shake never ends once triggered.
            this.duration = int.MaxValue;
            this.startDelay = 0;
        }

        /// <summary>
        /// Create a Rectangular area shaker on event
        /// </summary>
        /// <param name="c">Shaken with this positioninformationcomponent</param>
        /// <param name="area">Bounding rectangle</param>
        /// <param name="startTrigger">ID to trigger off of</param>
        /// <param name="duration">How long, in ms, to shake for</param>
        public GxShakeOnEvent(PositionInformationComponent c, Rectangle area, int startTrigger, int duration)
        {
            posInfo = c;
            this.area = area;
            triggerId = startTrigger;
            rect = true;
            this.elapsed = 0;
            this.duration = duration;
            this.startDelay = 0;
        }

        /// <summary>
        /// Create a squared or cube area shaker on event
        /// </summary>
        /// <param name="posInfo">Shaken with this positioninformationcomponent</param>
        /// <param name="size">Size of the bounding area</param>
        /// <param name="startTrigger">ID to trigger off of</param>
        public GxShakeOnEvent(PositionInformationComponent posInfo, Vector2 size, int startTrigger)
        {
            this.posInfo = posInfo;
            this.size = size;
            this.triggerId = startTrigger;
            this.rect = false;
            this.elapsed = 0;
            this.duration = int.MaxValue;
            this.startDelay = 0;
        }

        /// <summary>
        /// Create a squared or cube area shaker on event
        /// </summary>
        /// <param name="posInfo">Shaken with this positioninformationcomponent</param>
        /// <param name="size">Size of the bounding area</param>
        /// <param name="startTrigger">ID to trigger off of</param>
        /// <param name="startDelay">How long to wait before starting to shake</param>
        /// <param name="duration">How long to shake for</param>
        public GxShakeOnEvent(PositionInformationComponent posInfo, Vector2 size, int startTrigger,
            int startDelay, int duration)
        {
            this.posInfo = posInfo;
            this.size = size;
            this.triggerId = startTrigger;
            this.rect = false;
            this.elapsed = 0;
            this.duration = duration;
            this.startDelay = startDelay;
        }

        public override Vector3 GetPosition()
        {
            return posInfo.Position;
        }

        /// <summary>
        /// Shakes only while elapsed lies strictly between startDelay and startDelay + duration.
        /// Outside that window, any offset from the last shake is removed.
        /// </summary>
        public override void Update(GameTime time)
        {
            if (triggered)
            {
                this.elapsed += time.ElapsedGameTime.Milliseconds;
                if (this.elapsed > this.startDelay && this.elapsed < this.duration + this.startDelay)
                {
                    if (rect)
                    {
                        // Rectangle mode places the position at an absolute random point in the
                        // area and sets Z to 0. Random.Next excludes its upper bound, so Right and
                        // Bottom are never chosen. This mode keeps no offset, so the position is
                        // not restored when the shake stops.
                        posInfo.Position = new Vector3(rand.Next(area.Left, area.Right),
                            rand.Next(area.Top, area.Bottom), 0);
                    }
                    else
                    {
                        // The +1 makes the upper bound inclusive. Example: size (10,6) gives X in
                        // -5..5 and Y in -3..3.
                        Vector3 offset = new Vector3(rand.Next((int)(-size.X / 2),
                            (int)(size.X / 2) + 1), rand.Next((int)(-size.Y / 2),
                            (int)(size.Y / 2) + 1), 0);
                        // Removes the previous offset and applies the new one in a single step.
                        posInfo.Position += offset - shakeOffset;
                        shakeOffset = offset;
                    }
                }
                else
                {
                    // Runs on every frame outside the shake window. After the first pass
                    // shakeOffset is zero, so this does nothing until the next shake.
                    posInfo.Position -= shakeOffset;
                    shakeOffset = Vector3.Zero;
                }
            }
        }

        public override void Register()
        {
            base.Register();
            GameController.RegisterComponent(this, MESSAGE_GROUP.TRIGGERS);
        }
        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void ProcessMessage(IMessage message)
        {
            if (message.Type == MESSAGE_TYPE.TRIGGER_EVENT)
            {
                TriggerEventMessage msg = (TriggerEventMessage)message;
                if (msg.ID == triggerId)
                {
                    triggered = true;
                }
            }
        }
    }
}
