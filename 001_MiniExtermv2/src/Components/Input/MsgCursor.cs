/*
 * Input message in the INPUT group that carries a cursor position and two button flags; a new
 * message starts at the zero vector with both flags false.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MiniExterm_v2.Subsystems.GameController;

#endregion

namespace MiniExterm_v2.Components.Input
{
    public class MsgCursor : IMessage
    {
        public Vector2 Position;
        public bool OkPressed;
        public bool Alternate;

        public MsgCursor() : base(MESSAGE_GROUP.INPUT, MESSAGE_TYPE.INPUT_CURSOR)
        {
            OkPressed = false;
            Position = new Vector2();
            Alternate = false;
        }
    }
}
