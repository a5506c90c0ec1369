/*
 * Input-group message of type CURSOR_SWITCH that carries a single Inside flag, set when it is
 * constructed.
 */
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.Input
{
    public class MsgCursorSwitch : IMessage
    {
        public bool Inside { get; set; }
        public MsgCursorSwitch(bool inside) : base(MESSAGE_GROUP.INPUT, MESSAGE_TYPE.CURSOR_SWITCH) { Inside = inside; }
    }
}
