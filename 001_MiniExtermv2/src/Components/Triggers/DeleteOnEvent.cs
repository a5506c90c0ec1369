/*
 * Marks an entity for disposal when a trigger event with a given id arrives. It listens to the
 * TRIGGERS group. On a match it only sets the entity's Dispose flag, so the actual removal happens
 * wherever that flag is read.
 */
using System;
using MiniExterm_v2.Components;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.Triggers {
    public class DeleteOnEvent : IComponent {
        private Entity entity;
        private int triggerId;

        public DeleteOnEvent(Entity e, int id) : base() {
            this.entity = e;
            this.triggerId = id;
        }

        public override void Register() {
            base.Register();
            GameController.RegisterComponent(this, MESSAGE_GROUP.TRIGGERS);
        }

        public override void UnRegister() {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void ProcessMessage(IMessage message) {
            // Only the type is checked; the cast assumes every TRIGGER_EVENT message is a
            // TriggerEventMessage.
            if (message.Type == MESSAGE_TYPE.TRIGGER_EVENT) {
                TriggerEventMessage msgObj = (TriggerEventMessage)message;

                if (msgObj.ID == this.triggerId) {
                    this.entity.Dispose = true;
                }
            }
        }
    }
}
