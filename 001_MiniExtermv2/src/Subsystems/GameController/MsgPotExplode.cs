/*
 * An EVENTS-group message of type POT_EXPLODE carrying a world position. The position is zero
 * until it is set.
 */
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Subsystems.GameController
{
    public class MsgPotExplode : IMessage
    {
        Vector3 position;
        public MsgPotExplode() : base(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.POT_EXPLODE)
        { }

        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }
    }
}
