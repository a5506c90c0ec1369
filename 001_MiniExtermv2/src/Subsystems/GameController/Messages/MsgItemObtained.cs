/*
 * Holds an event, tagged EVENTS and ITEM_OBTAINED, that reports which game item was obtained and
 * where it happened. The constructor sets both values, and the properties only read them.
 */
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Subsystems.GameController
{
    public class MsgItemObtained : IMessage
    {
        private GameItem item;
        private Vector3 location;

        public MsgItemObtained(GameItem item, Vector3 location) : base(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.ITEM_OBTAINED) {
            this.item = item;
            this.location = location;
        }

        public GameItem Item {
            get { return item; }
        }

        public Vector3 Location {
            get { return location; }
        }
    }
}
