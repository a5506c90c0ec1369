/*
 * An EVENTS-group message of type NPC_DEATH that carries an NPC type and the position component of
 * the NPC.
 */
using MiniExterm_v2.Components;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.NPC;

namespace MiniExterm_v2.Subsystems.GameController {
    public class MsgNpcDeath : IMessage {
        private NPCType npcType;
        private PositionInformationComponent posInfo;

        public MsgNpcDeath(NPCType npcType, PositionInformationComponent posInfo) : base(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.NPC_DEATH) {
            this.npcType = npcType;
            this.posInfo = posInfo;
        }

        public NPCType NpcType {
            get { return npcType; }
        }

        /// <summary>
        /// Reads the shared component when accessed, so later moves of it show here instead of the
        /// position at construction.
        /// </summary>
        public Vector3 Position {
            get { return posInfo.Position; }
        }
    }
}
