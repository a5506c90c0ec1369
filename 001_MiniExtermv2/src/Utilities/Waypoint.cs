/*
 * Pairs a start time with a 3D position; both fields are public and can be changed.
 */
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Utilities {
    public class Waypoint {
        public double startTime;
        public Vector3 position;

        public Waypoint(double startTime, Vector3 pos) {
            this.startTime = startTime;
            this.position = pos;
        }
    }
}
