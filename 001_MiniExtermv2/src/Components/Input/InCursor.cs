/*
 * Each frame, moves the shared position to the input engine's cursor position plus a fixed offset,
 * so any graphics sharing that PositionInformationComponent follow the cursor.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Input;

namespace MiniExterm_v2.Components.Input
{
    /// <summary>
    /// Keeps the cursor's graphics on the input cursor position
    /// </summary>
    public class InCursor : IAiComponent
    {
        private PositionInformationComponent posInfo;

        public InCursor(PositionInformationComponent posInfo)
        {
            this.posInfo = posInfo;
        }

        public override Vector3 GetPosition()
        {
            return posInfo.Position;
        }

        public override void Update(GameTime time)
        {
            // Z is reset to 0 on every frame, which overrides any depth on the shared position.
            posInfo.Position = new Vector3(InputEngine.CursorPosition, 0) + new Vector3(-74f, 76f, 0);
        }

        public override void ProcessMessage(IMessage message)
        {
        }
    }
}
