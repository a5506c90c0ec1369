/*
 * Marks an entity for disposal when a message of a chosen type arrives. Register subscribes it to
 * one message group with GameController, and UnRegister removes it.
 */
using System;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Entities;

namespace MiniExterm_v2.Components.Triggers
{
    public class DeleteOnMessage : IComponent
    {
        private Entity                  entity;
        private MESSAGE_GROUP           group;
        private MESSAGE_TYPE            type;

        public DeleteOnMessage(Entity e, MESSAGE_GROUP group, MESSAGE_TYPE type)
        {
            entity   = e;
            this.group = group;
            this.type = type;
        }

        public override void Register()
        {
            base.Register();
            GameController.RegisterComponent(this, group);
        }

        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void ProcessMessage(IMessage message)
        {
            // Only the type is compared, not the group; setting Dispose again on a repeat message
            // changes nothing.
            if(message.Type == type)
            {
                entity.Dispose = true;
            }
        }
    }
}
