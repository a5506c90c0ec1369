/*
 * Names the tile types, edge directions and decorations, and converts their text names into these
 * enum values.
 */
using System;

namespace MiniExterm_v2.Entities {
    public static class TileDescription {
        public enum Type {
            Wall,
            Floor,
            Block
        }

        public enum Direction {
            Left,
            Right,
            Top,
            Bottom,
            BottomLeftCorner,
            BottomRightCorner,
            TopRightCorner,
            TopLeftCorner,
            BottomLeftReverseCorner,
            BottomRightReverseCorner,
            TopRightReverseCorner,
            TopLeftReverseCorner,
            /// <summary>
            /// The explicit 13 leaves the value 12 unnamed; any direction stored as a number
            /// depends on this assignment.
            /// </summary>
            None = 13,
        }

        public enum Decoration {
            Paintings,
            Paintings2,
            Window,
            None,
            /// <summary>
            /// Floor = 5 leaves the value 4 unnamed, and every later member counts on from 6.
            /// </summary>
            Floor = 5,
            Grass,
            Cracked,
            Throwable,
            Pushable,
            Carpet_Left,
            Carpet_Right,
            Carpet_Top,
            Carpet_Bottom,
            Carpet_TopLeft,
            Carpet_TopRight,
            Carpet_BottomLeft,
            Carpet_BottomRight,
            Carpet_Center,
            Flowers,
            Block3x5,
            Block1x4,
            Block5x1Left,
            Block5x1Right,
            Block5x1Left2,
            Block5x1Right2,
            Block1x4_2,
            Block3x1Left,
            Block3x1Right,
            Block3x2Blue,
            Block3x2Green,
            Block3x2Red,
            Block3x2Yellow,
            Block8x2,
            Block8x4,
        }

        /// <summary>
        /// Enum.Parse is case-sensitive here, also accepts numeric strings, and throws
        /// ArgumentException for an unknown or empty name; unlike the other two parsers, an empty
        /// string is not mapped to a default.
        /// </summary>
        public static Type GetType(string typeString) {
            return (Type)Enum.Parse(typeof(Type), typeString);
        }

        public static Direction GetDirection(string directionString) {
            // Empty text means no direction; a null argument throws at Equals before Enum.Parse is
            // reached.
            if (directionString.Equals("")) {
                return Direction.None;
            }
            return (Direction)Enum.Parse(typeof(Direction), directionString);
        }

        public static Decoration GetDecoration(string decorationString) {
            if (decorationString.Equals("")) {
                return Decoration.None;
            }
            return (Decoration)Enum.Parse(typeof(Decoration), decorationString);
        }
    }
}
