/*
 * Polls the keyboard, gamepad one and the mouse each frame and turns them into two GameController
 * messages. First comes a RawInputMessage with edge-detected action states and a movement vector,
 * then a MsgCursor with the cursor in virtual coordinates. Edges come from comparing against the
 * previous frame's state kept in static fields, so a second Update in the same frame would report
 * no edges. The cursor follows the mouse when it moves; otherwise the movement input pushes it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using MiniExterm_v2.Components.Input;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Subsystems.Input
{
    /// <summary>
    /// Reads the keyboard, mouse and gamepad once a frame and hands them on as messages:
    /// a RawInputMessage (the state of each action and the movement) and a MsgCursor
    /// (the cursor position and whether Ok was pressed).
    /// </summary>
    public static class InputEngine
    {
        public enum Action
        {
            MENU_CONFIRM,
            MENU_CANCEL,
            PAUSE,
            DPAD_LEFT,
            DPAD_RIGHT,
            NUM_ACTIONS,
        }

        /// <summary>The bits of an action's state</summary>
        [Flags]
        public enum PressType
        {
            /// <summary>
            /// A press shows as Apressed | Held (3) on its first frame and Held (2) after that. On
            /// the frame it lifts, it shows Released (4) alone.
            /// </summary>
            Apressed = 1,
            Held = 2,
            Released = 4,
        }

        public enum BUTTON
        {
            UP = 0,
            DOWN = 1,
        }

        public class RawInputMessage : IMessage
        {
            /// <summary>
            /// Indexed by (int)Action, each entry a PressType bit mask.
            /// </summary>
            public int[] states = new int[(int)Action.NUM_ACTIONS];
            public Vector2 movement;

            public RawInputMessage() : base(MESSAGE_GROUP.INPUT, MESSAGE_TYPE.INPUT_RAW) { }
        }

        /// <summary>How fast the movement input moves the cursor, in pixels a second</summary>
        private const float CursorSpeed = 900;

        /// <summary>
        /// The cursor starts at the virtual centre (960, 540).
        /// </summary>
        private static Vector2 cursorPosition = new Vector2(GraphicsEngine.VIRTUAL_WIDTH / 2, GraphicsEngine.VIRTUAL_HEIGHT / 2);
        private static bool[] wasDown = new bool[(int)Action.NUM_ACTIONS];
        private static bool clickWasDown;
        /// <summary>
        /// The last mouse position in real pixels, used to tell a real mouse move from a standing
        /// mouse.
        /// </summary>
        private static Point lastMouse;

        /// <summary>The cursor in virtual screen coordinates</summary>
        public static Vector2 CursorPosition
        {
            get { return cursorPosition; }
            set
            {
                cursorPosition = value;
                // The mouse is warped only once a device exists, because ToScreen reads its
                // viewport. lastMouse is updated too, so the warp is not taken for a mouse move in
                // the next Update.
                if (GraphicsEngine.graphics != null && GraphicsEngine.graphics.GraphicsDevice != null)
                {
                    lastMouse = ToScreen(value);
                    Mouse.SetPosition(lastMouse.X, lastMouse.Y);
                }
            }
        }

        /// <summary>When set, the cursor acts in its alternate mode (deleting a profile)</summary>
        public static bool AlternateCursorInput { get; set; }

        public static void Update(GameTime time)
        {
            KeyboardState keys = Keyboard.GetState();
            GamePadState pad = GamePad.GetState(PlayerIndex.One);
            MouseState mouse = Mouse.GetState();

            bool[] down = new bool[(int)Action.NUM_ACTIONS];
            down[(int)Action.MENU_CONFIRM] = keys.IsKeyDown(Keys.Enter) || keys.IsKeyDown(Keys.Space) || pad.IsButtonDown(Buttons.A);
            down[(int)Action.MENU_CANCEL] = keys.IsKeyDown(Keys.Escape) || keys.IsKeyDown(Keys.Back) || pad.IsButtonDown(Buttons.B);
            // Escape is bound to both MENU_CANCEL and PAUSE, so one key press sets both.
            down[(int)Action.PAUSE] = keys.IsKeyDown(Keys.Escape) || keys.IsKeyDown(Keys.P) || pad.IsButtonDown(Buttons.Start);
            down[(int)Action.DPAD_LEFT] = keys.IsKeyDown(Keys.Q) || pad.IsButtonDown(Buttons.DPadLeft) || pad.IsButtonDown(Buttons.LeftShoulder);
            down[(int)Action.DPAD_RIGHT] = keys.IsKeyDown(Keys.E) || pad.IsButtonDown(Buttons.DPadRight) || pad.IsButtonDown(Buttons.RightShoulder);

            RawInputMessage raw = new RawInputMessage();
            for (int i = 0; i < down.Length; i++)
            {
                // A press edge is down now but not last frame; Released below is the reverse.
                if (down[i] && !wasDown[i])
                    raw.states[i] |= (int)PressType.Apressed;
                if (down[i])
                    raw.states[i] |= (int)PressType.Held;
                if (!down[i] && wasDown[i])
                    raw.states[i] |= (int)PressType.Released;
                // The current state is kept for the next frame's edge checks.
                wasDown[i] = down[i];
            }

            // +Y is down the screen
            Vector2 movement = new Vector2(pad.ThumbSticks.Left.X, -pad.ThumbSticks.Left.Y);
            // Keys add ±1 on top of the stick without normalising. A key plus a full stick gives 2
            // on that axis, and two keys give a diagonal of (1, 1).
            if (keys.IsKeyDown(Keys.Left) || keys.IsKeyDown(Keys.A)) movement.X -= 1;
            if (keys.IsKeyDown(Keys.Right) || keys.IsKeyDown(Keys.D)) movement.X += 1;
            if (keys.IsKeyDown(Keys.Up) || keys.IsKeyDown(Keys.W)) movement.Y -= 1;
            if (keys.IsKeyDown(Keys.Down) || keys.IsKeyDown(Keys.S)) movement.Y += 1;
            raw.movement = movement;
            GameController.GameController.AddMessage(raw);

            // The mouse places the cursor when it moves; the movement input pushes it
            if (mouse.Position != lastMouse)
            {
                lastMouse = mouse.Position;
                // Mouse coordinates are real pixels. On a 1280x720 viewport the scale is (1.5,
                // 1.5), so the mouse at (640, 360) puts the cursor at (960, 540). In a frame where
                // the mouse moves, it wins over the movement input.
                Vector2 scale = new Vector2(GraphicsEngine.VIRTUAL_WIDTH, GraphicsEngine.VIRTUAL_HEIGHT) / ScreenSize();
                cursorPosition = mouse.Position.ToVector2() * scale;
            }
            else if (movement != Vector2.Zero)
            {
                // The cursor moves 900 virtual px per second per unit of movement; at 60 fps a
                // held key moves it 15 px a frame. The result is clamped to the virtual screen.
                cursorPosition = Vector2.Clamp(cursorPosition + movement * CursorSpeed * (float)time.ElapsedGameTime.TotalSeconds,
                    Vector2.Zero, new Vector2(GraphicsEngine.VIRTUAL_WIDTH, GraphicsEngine.VIRTUAL_HEIGHT));
            }

            bool clickDown = mouse.LeftButton == ButtonState.Pressed;
            MsgCursor cursor = new MsgCursor();
            cursor.Position = cursorPosition;
            // OK is either a left-click edge or the confirm action's press edge, so Enter, Space
            // and pad A act as a click.
            cursor.OkPressed = (clickDown && !clickWasDown) || (raw.states[(int)Action.MENU_CONFIRM] & (int)PressType.Apressed) > 0;
            cursor.Alternate = AlternateCursorInput;
            clickWasDown = clickDown;
            GameController.GameController.AddMessage(cursor);
        }

        private static Vector2 ScreenSize()
        {
            Rectangle bounds = GraphicsEngine.graphics.GraphicsDevice.Viewport.Bounds;
            return new Vector2(bounds.Width, bounds.Height);
        }

        private static Point ToScreen(Vector2 virtualPosition)
        {
            // This is the inverse of the mouse scale in Update; ToPoint drops the fractions.
            return (virtualPosition * ScreenSize() / new Vector2(GraphicsEngine.VIRTUAL_WIDTH, GraphicsEngine.VIRTUAL_HEIGHT)).ToPoint();
        }
    }
}
