/*
 * Answers a RETRIEVE_STORAGE_CONTAINER system message by posting a MsgStorageContainer with a null
 * argument.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.GameController.Messages;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.AI
{
    public class RetrieveStorageContainer : IAiComponent
    {
        bool Requested;
        
        public RetrieveStorageContainer()
            : base(true)
        {

        }

        public override void Register()
        {
            base.Register();
            GameController.RegisterComponent(this, MESSAGE_GROUP.SYSTEM);
        }

        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override void Update(GameTime time)
        {
            if (Requested)
            {
                // The flag is cleared before posting, so one reply covers every request received
                // since the last Update.
                Requested = false;

                MsgStorageContainer m = new MsgStorageContainer(null);
                GameController.AddMessage(m);
            }
        }

        public override Vector3 GetPosition()
        {
            return GraphicsEngine.camera.Position;
        }

        public override void ProcessMessage(IMessage message)
        {
            if (message.Group == MESSAGE_GROUP.SYSTEM &&
                message.Type == MESSAGE_TYPE.RETRIEVE_STORAGE_CONTAINER)
            {
                // Only a flag is set here; the reply is posted in the next Update, outside message
                // handling. Several requests before that Update produce one reply.
                Requested = true;
            }
        }
    }
}
