using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.AI;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.AI
{
    /// <summary>
    /// Loads with multithreading; Only use this to call threaded functions
    /// </summary>
    public class AsyncDataLoader : IAiComponent
    {
        private IMessage message;
        private Task result;
        private DataLoader func;
        private IList<Object> param;
        private bool done;
        private bool started;

        /// <summary>
        /// IAiComponent that sends a message after a function delegate is done
        /// </summary>
        /// <param name="func">Function delegate</param>
        /// <param name="param">A list containing the parameters</param>
        /// <param name="messageToEmit">Message to emit</param>
        public AsyncDataLoader(DataLoader func, IList<Object> param, IMessage messageToEmit)
        {
            this.func = func;
            this.message = messageToEmit;
            this.param = param;
            done = false;
            started = false;
        }

        /// <summary>
        /// The loader has no position of its own, so it reports the camera position.
        /// </summary>
        public override Microsoft.Xna.Framework.Vector3 GetPosition()
        {
            return GraphicsEngine.camera.Position;
        }

        /// <summary>
        /// The first Update only starts the work and returns. A later Update posts the message once
        /// the task has completed. The done flag makes the message go out exactly once. IsCompleted
        /// is also true for a faulted task, so the message is sent even if func throws.
        /// </summary>
        public override void Update(GameTime time)
        {
            if (!started)
            {
                started = true;
                // func runs on a thread-pool thread, concurrently with the game loop, and receives
                // the param list passed to the constructor.
                result = Task.Run(() => func(param));
                return;
            }
            if (result.IsCompleted && !done)
            {
                GameController.AddMessage(message);
                done = true;
            }
        }

        public override void ProcessMessage(IMessage message)
        {
        }

        /// <summary>
        /// Delegate for loading async stuff
        /// </summary>
        /// <param name="param">List of objects passed to the function</param>
        public delegate void DataLoader(IList<Object> param);
    }
}
