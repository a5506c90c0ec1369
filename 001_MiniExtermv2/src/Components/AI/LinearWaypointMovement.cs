/*
 * Moves a position along a list of timed waypoints, one straight segment at a time. Each Update
 * adds the frame's milliseconds to a running clock and turns it into a 0-to-1 weight along the
 * segment from waypoint current to current+1. It writes the blended point into the shared
 * PositionInformationComponent, which GetPosition reads back. At the last waypoint, NONE stops
 * moving and REPEAT winds the clock back to the first segment.
 */
using System.Collections.Generic;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Utilities;
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Components.AI
{
    public enum Mode
    {
        REPEAT,
        NONE,
    }

    public class LinearWaypointMovement : IAiComponent
    {
        protected PositionInformationComponent posInfo;
        protected List<Waypoint> waypoints;
        protected int current;
        protected double startTime;
        protected double elapsed;
        protected Mode mode;

        public LinearWaypointMovement(PositionInformationComponent c, 
                                       List<Waypoint> points,
                                       double startTime,
                                       Mode mode)
        {
            posInfo    = c;
            waypoints  = points;
            this.mode  = mode;
            current    = 0;
            this.startTime = startTime;
            elapsed    = 0;
        }

        public override Vector3 GetPosition()
        {
 	        return posInfo.Position;
        }

        public override void Update(GameTime time)
        {
            elapsed += time.ElapsedGameTime.Milliseconds;
            
            double delta = 0;

            // With REPEAT the list needs at least two waypoints, since index current+1 is read
            // after the reset.
            if(current < waypoints.Count - 1)
            {
                delta = waypoints[current + 1].startTime - waypoints[current].startTime;
            }
            else
            {
                if(mode == Mode.NONE)
                    return;
                else if(mode == Mode.REPEAT)
                {                     
                    elapsed -= waypoints[current].startTime - waypoints[0].startTime;   // the loop starts again
                    current = 0;
                    delta = waypoints[current + 1].startTime - waypoints[current].startTime;
                }
            }

            // Example: waypoints at 0 and 1000, startTime 500 and elapsed 1700 give weight 1.2, so
            // the point sits on the second waypoint and current advances.
            double weight = (elapsed - startTime - waypoints[current].startTime) / delta;
            float along = MathHelper.Clamp((float)weight, 0f, 1f);   // held at the segment's ends: before the start, and once past its end

            posInfo.Position = (1f - along) * waypoints[current].position + 
                                 along       * waypoints[current+1].position;

            if(weight > 1.0)
            {
                current++;
            }
        }

        public override void ProcessMessage(IMessage message) { }
    }
}
