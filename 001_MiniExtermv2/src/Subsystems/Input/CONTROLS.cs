namespace MiniExterm_v2.Subsystems.Input
{
    /// <summary>
    /// Indices into RawInputMessage.states for the in-level controls
    /// </summary>
    public static class CONTROLS
    {
        /// <summary>
        /// A is the confirm action, so Enter, Space and pad A all trigger it.
        /// </summary>
        public const int A = (int)InputEngine.Action.MENU_CONFIRM;
        public const int PAUSE = (int)InputEngine.Action.PAUSE;
        public const int DPAD_LEFT = (int)InputEngine.Action.DPAD_LEFT;
        public const int DPAD_RIGHT = (int)InputEngine.Action.DPAD_RIGHT;
    }
}
