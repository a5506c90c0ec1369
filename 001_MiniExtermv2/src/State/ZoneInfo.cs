/*
 * Describes one zone: its name, status, zone enum value, cookie total and a fixed-length array of
 * per-level data. ZoneStrings and ZoneNames match by index, from 0 for Living Room to 5 for
 * Kitchen. Num_Zones equals the array's length of 6.
 */
using System;

namespace MiniExterm_v2.State {
    public class ZoneInfo {
        public static string[] ZoneStrings = { "Living Room", "Bedroom", "Bathroom", "Garage", "Garden", "Kitchen" };

        public enum ZoneNames { LivingRoom = 0, Bedroom = 1, Bathroom = 2, Garage = 3, Garden = 4, Kitchen = 5, Num_Zones = 6 }

        private String zoneName;
        private ZoneStatus status;
        private LevelInfo[] levels;
        private int totalCookies;

        /// <summary>
        /// Zone is not set here, so it stays LivingRoom, value 0, until assigned.
        /// </summary>
        public ZoneInfo(String name, int levels) {
            this.zoneName = name;
            // The array starts full of nulls; each LevelInfo must be filled in separately.
            this.levels = new LevelInfo[levels];
        }

        public String Name {
            get { return zoneName; }
            set { zoneName = value; }
        }

        public ZoneStatus Status {
            get { return status; }
            set { status = value; }
        }

        public ZoneNames Zone { get; set; }

        public int Cookies {
            get { return totalCookies; }
            set { totalCookies = value; }
        }

        public LevelInfo[] Levels {
            get { return levels; }
            set { levels = value; }
        }
    }
}
