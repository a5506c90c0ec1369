/*
 * One zone as saved: its status, cookie total and level records, read by
 * PlayerProgressState.SetState.
 */
namespace MiniExterm_v2.State
{
    public class ZoneSaveInfo
    {
        public string           Name;
        public ZoneStatus       State;
        public int              TotalCookies;
        public LevelSaveInfo[]  Levels;
        public ZoneSaveInfo()
        {
        }
    }
}
