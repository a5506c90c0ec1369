/*
 * Keeps the player's item list and answers door-open attempts with it. The list object is handed
 * to the in-game UI, so items added or removed here are what the UI sees. Obtained items are
 * appended, duplicates included. An open-door attempt spends one KEY and posts a confirmation
 * naming the door's physics object.
 */
using System;
using System.Collections.Generic;

using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.GameController.Messages;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Physics;

namespace MiniExterm_v2.Components.Player
{
    public class PlayerInventory : IComponent
    {
        #region Data Members
        private List<GameItem> items;
        #endregion

        #region Constructors
        public PlayerInventory()
        {
            this.items = new List<GameItem>();
            // Same list instance, not a copy.
            GraphicsEngine.inGameUI.Inventory = items;
        }
        #endregion

        #region IComponent Methods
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
            if (message.Group == MESSAGE_GROUP.EVENTS)
            {
                if (message.Type == MESSAGE_TYPE.ITEM_OBTAINED)
                {
                    MsgItemObtained msg = (message as MsgItemObtained);
                    // Items equal to the type's default value are not stored.
                    if (msg.Item != default(GameItem))
                        this.items.Add(msg.Item);
                }
                else if (message.Type == MESSAGE_TYPE.OPEN_DOOR)
                {
                    MsgDoorOpenAttempt msg = (message as MsgDoorOpenAttempt);
                    // Without a key nothing is posted, so the door gets no reply.
                    if (this.items.Contains(GameItem.KEY))
                    {
                        // List.Remove takes out a single KEY, so extra keys stay for later doors.
                        this.items.Remove(GameItem.KEY);
                        MsgDoorOpenConfirm result = new MsgDoorOpenConfirm(msg.PhysObject);
                        GameController.AddMessage(result);
                    }
                }
            }
        }
        #endregion
    }
}
