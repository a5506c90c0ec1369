/*
 * Opens a jar item once and announces what it held. On construction the closed image is shown at
 * full alpha and the open image is hidden. When an open-item-jar event names this jar's physics
 * object, the images swap and an item-obtained message is posted at the opening player's center.
 * The opened flag makes every later open request for this jar a no-op.
 */
using System;

using MiniExterm_v2.Entities;

using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.AI
{
    public class CookiePotAi : IComponent
    {
        IPhysicsComponent obj;
        GameItem item;

        /// <summary>
        /// img1 is the closed look and img2 the open look; the two are toggled by alpha rather than
        /// swapped out.
        /// </summary>
        IGraphicsComponent img1, img2;

        bool opened;

        public CookiePotAi(IPhysicsComponent obj, GameItem item, IGraphicsComponent img1, IGraphicsComponent img2)
        {
            this.obj = obj;
            this.item = item;
            this.img1 = img1;
            this.img2 = img2;

            this.img1.Alpha = 1;
            this.img2.Alpha = 0;

            opened = false;
        }

        /// <summary>
        /// Register with message router
        /// </summary>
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
            if (!opened && message.Group == MESSAGE_GROUP.EVENTS && message.Type == MESSAGE_TYPE.OPEN_ITEM_JAR)
            {
                MsgOpenItemJar msg = message as MsgOpenItemJar;
                // Matching is by reference to the physics object, so only the jar that was
                // actually used responds to a shared event.
                if (msg.PhysicsObject == obj)
                {
                    // Set before posting the message so a repeated open request is ignored even
                    // within the same message pass.
                    opened = true;

                    img1.Alpha = 0;
                    img2.Alpha = 1;

                    //send item message
                    MsgItemObtained hud = new MsgItemObtained(item, msg.PlayerObject.GetCenter());

                    GameController.AddMessage(hud);
                }
            }
        }
    }
}
