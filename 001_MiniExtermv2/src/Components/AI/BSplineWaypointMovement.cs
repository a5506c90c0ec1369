/*
 * Moves a position along a B-spline through a list of waypoints. Start can be called directly or
 * by a TRIGGER_EVENT whose ID matches startTrigger; it builds the knot vector and copies the
 * waypoint positions. Each Update then turns elapsed time into a spline parameter and writes the
 * resulting point into the shared PositionInformationComponent. The last waypoint's startTime is
 * the length of the whole path.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm.Core.Utilities;
using MiniExterm_v2.Utilities;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components.AI
{
    public class BSplineWaypointMovement : IAiComponent
    {
        List<float> Knots { get; set; }
        long elapsed;
        List<Vector3> Positions { get; set; }
        bool running;
        /// <summary>
        /// ID of the trigger event that calls Start; the one-argument constructor leaves it at 0.
        /// </summary>
        int startTrigger;

        PositionInformationComponent posInfo;

        public BSplineWaypointMovement(PositionInformationComponent posInfo)
        {
            this.posInfo = posInfo;
        }

        public BSplineWaypointMovement(PositionInformationComponent posInfo, int startTrigger)
        {
            this.posInfo = posInfo;
            this.startTrigger = startTrigger;
        }

        public int StartDelay { get; set; }
        public List<Waypoint> Points { get; set; }

        public bool Loop { get; set; }

        public override void Register()
        {
            base.Register();
            GameController.RegisterComponent(this, MESSAGE_GROUP.TRIGGERS);
        }

        public override void UnRegister()
        {
            base.UnRegister();
            GameController.UnRegister(this);
        }

        public override Vector3 GetPosition()
        {
            return posInfo.Position;
        }

        /// <summary>
        /// Needs at least one waypoint; with none it only logs and stays idle. elapsed starts at
        /// minus StartDelay, so movement begins StartDelay ms later. A repeated trigger restarts
        /// the path from that delay.
        /// </summary>
        public void Start()
        {
            if (Points.Count > 0)
            {
                running = true;
                elapsed = -StartDelay;
                Knots = BSpline.CreateStandardKnot(3, Points.Count - 1);
                this.Positions = new List<Vector3>();
                Points.ForEach((Waypoint cp) =>
                    { Positions.Add(cp.position); });
            }
            else
            {
                System.Console.WriteLine("Need to have points in the list to start bspline path");
            }
        }

        public void Stop()
        {
            running = false;
        }

        public override void Update(GameTime time)
        {
            if (running)
            {
                elapsed += time.ElapsedGameTime.Milliseconds;
                if (elapsed > 0)
                {
                    // At the last waypoint's time the path rewinds to 0 when looping, with no new
                    // StartDelay, or else stops. Stopping returns before the position is written,
                    // so the entity keeps the point from the previous frame.
                    if (elapsed >= Points[Points.Count - 1].startTime)
                    {
                        if (Loop)
                        {
                            elapsed = 0;
                        }
                        else
                        {
                            Stop();
                            return;
                        }
                    }
                    // t runs from 0 to 1 over the path: with the last waypoint at 4000 ms, elapsed
                    // 1000 gives t 0.25. Only the last waypoint's startTime is read; the other
                    // waypoints affect the curve only through their positions.
                    float t = elapsed / (float)Points[Points.Count - 1].startTime;
                    Vector3 p = BSpline.GetPoint(3, t, BSpline.Delta(t, Points.Count, 3, Knots), Positions, Knots);
                    posInfo.Position = p;
                }
            }
        }

        public override void ProcessMessage(Subsystems.GameController.IMessage message)
        {
            if (message.Type == MESSAGE_TYPE.TRIGGER_EVENT)
            {
                TriggerEventMessage m = (TriggerEventMessage)message;
                if (m.ID == startTrigger)
                {
                    Start();
                }
            }
        }
    }
}
