/*
 * A message with no payload whose group (EVENTS) and type (BOSS_DEATH_SEQUENCE) are fixed by the
 * constructor.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Subsystems.GameController.Messages
{
    public class MsgBossDeathSequence : IMessage
    {
        public MsgBossDeathSequence() 
            : base(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.BOSS_DEATH_SEQUENCE)
        { }
    }
}
