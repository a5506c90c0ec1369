/*
 * Opens a locked door when the events group confirms it. It acts on an OPEN_DOOR_CONFIRM whose
 * physics object is this door's blocker. It then hides the locked graphic and shows the unlocked
 * top, light and frame, and removes the blocker from the entity. Last, it adds two static blocks
 * at the door's position that leave a passage between them. The wall direction chooses which pair
 * of blocks is built.
 */
using System;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.GameController.Messages;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Components.Graphics;

namespace MiniExterm_v2.Components.AI
{
    public class DoorAI : IComponent
    {
        IPhysicsComponent obj;
        IGraphicsComponent locked;
        IGraphicsComponent ulTop;
        IGraphicsComponent ulLight;
        IGraphicsComponent ulFrame;
        Entity ent;
        LevelEntityFactory.WallDirection dir;
        PositionInformationComponent posInfo;

        public DoorAI(Entity ent, IPhysicsComponent obj, IGraphicsComponent locked, IGraphicsComponent ulTop,
            IGraphicsComponent ulLight, IGraphicsComponent ulFrame, LevelEntityFactory.WallDirection dir, PositionInformationComponent posInfo)
        {
            this.obj = obj;
            this.locked = locked;
            this.ulTop = ulTop;
            this.ulFrame = ulFrame;
            this.ulLight = ulLight;
            this.ent = ent;
            this.dir = dir;
            this.posInfo = posInfo;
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
            ent = null;
        }

        public override void ProcessMessage(IMessage message)
        {
            if (message.Group == MESSAGE_GROUP.EVENTS &&
                message.Type == MESSAGE_TYPE.OPEN_DOOR_CONFIRM)
            {
                MsgDoorOpenConfirm m = (message as MsgDoorOpenConfirm);
                // Matching on the physics object lets many doors share one message type. After
                // opening, obj is null, so a later confirm for the old blocker no longer matches.
                if (obj == m.PhysObject)
                {
                    locked.Alpha = 0;
                    ulTop.Alpha = 1.0f;
                    ulLight.Alpha = 1.0f;
                    ulFrame.Alpha = 1.0f;
                    // Removing the blocker clears the doorway. Both replacement blocks go onto the
                    // same entity and take the door's posInfo.
                    ent.RemoveComponent(obj);
                    obj = null;

                    PxStaticBlock wallL = null;
                    PxStaticBlock wallH = null;

                    switch (dir)
                    {
                        case LevelEntityFactory.WallDirection.Left:
                            // Left and right doors get two 25-unit slabs spanning full X and Z,
                            // one at Y -191 to -166 and one at Y -25 to 0. The band from Y -166 to
                            // -25 stays open.
                            wallL = new PxStaticBlock(posInfo, new BoundingBox(new Vector3(-95, -191, -95), new Vector3(96, -166, 96)));
                            ent.AddComponent(wallL);

                            wallH = new PxStaticBlock(posInfo, new BoundingBox(new Vector3(-95, -25, -95), new Vector3(96, 0, 96)));
                            ent.AddComponent(wallH);
                            break;
                        case LevelEntityFactory.WallDirection.Right:
                            wallL = new PxStaticBlock(posInfo, new BoundingBox(new Vector3(-95, -191, -95), new Vector3(96, -166, 96)));
                            ent.AddComponent(wallL);

                            wallH = new PxStaticBlock(posInfo, new BoundingBox(new Vector3(-95, -25, -95), new Vector3(96, 0, 96)));
                            ent.AddComponent(wallH);
                            break;
                        case LevelEntityFactory.WallDirection.Top:
                            // Top and bottom doors get two posts spanning full Y, one at X -95 to
                            // -70 and one at X 70 to 96. The 140-unit gap from X -70 to 70 stays
                            // open.
                            wallL = new PxStaticBlock(posInfo, new BoundingBox(new Vector3(-95, -191, -95), new Vector3(-70, 0, 96)));
                            ent.AddComponent(wallL);

                            wallH = new PxStaticBlock(posInfo, new BoundingBox(new Vector3(70, -191, -95), new Vector3(96, 0, 96)));
                            ent.AddComponent(wallH);
                            break;
                        case LevelEntityFactory.WallDirection.Bottom:
                            wallL = new PxStaticBlock(posInfo, new BoundingBox(new Vector3(-95, -191, -95), new Vector3(-70, 0, 96)));
                            ent.AddComponent(wallL);

                            wallH = new PxStaticBlock(posInfo, new BoundingBox(new Vector3(70, -191, -95), new Vector3(96, 0, 96)));
                            ent.AddComponent(wallH);
                            break;
                    }
                }

            }
        }
    }
}
