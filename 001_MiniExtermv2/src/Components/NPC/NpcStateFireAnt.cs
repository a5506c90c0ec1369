namespace MiniExterm_v2.Components.NPC
{
    /// <summary>
    /// State of a fire ant; special tells which special action its SPECIAL state is.
    /// </summary>
    public class NpcStateFireAnt : NpcState
    {
        public Special special;
    }
}
