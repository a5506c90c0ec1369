namespace MiniExterm_v2.Subsystems.Events
{
    /// <summary>
    /// Trigger ids of the intro cutscene's eighth scene
    /// </summary>
    public static class Events
    {
        /// <summary>
        /// Must keep matching the ids used by the triggers of the intro's eighth scene.
        /// </summary>
        public const int CUTSCENE_INTRO_RESET = 9;
        public const int CUTSCENE_INTRO_END = 10;
    }
}
