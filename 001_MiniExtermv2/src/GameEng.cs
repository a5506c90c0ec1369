namespace MiniExterm_v2
{
    /// <summary>
    /// Trigger ids of the profile select screen (the same numbers as ScreenFactory's constants)
    /// </summary>
    public static class GameEng
    {
        /// <summary>
        /// These numbers must stay equal to ScreenFactory's constants, or screens react to the
        /// wrong triggers.
        /// </summary>
        public const int EVENT_1_UNIQUENESS = 2;
        public const int EVENT_NEW_OR_LOAD = 3;
        public const int EVENT_ACTIVATE_PRESSED = 4;
        public const int EVENT_CANCEL_PRESSED = 5;
        public const int EVENT_TRIGGER_CHANGED = 6;
    }
}
