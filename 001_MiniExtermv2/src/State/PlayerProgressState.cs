/*
 * Holds the current profile's progress in static properties. The static constructor calls Reset,
 * so a new-game state exists before first use. SetState rebuilds that state and then copies a
 * loaded SaveData over it. Zones are built from ZoneLevels: one ZoneInfo per ZoneInfo.ZoneNames
 * entry, each with LevelInfo entries numbered from 1.
 */
namespace MiniExterm_v2.State
{
    /// <summary>
    /// The progress of the profile being played: what a save file holds
    /// </summary>
    public static class PlayerProgressState
    {
        /// <summary>How many levels each zone has, in ZoneInfo.ZoneNames order; a zone's last level is its boss</summary>
        private static readonly int[] ZoneLevels = { 3, 0, 0, 0, 0, 0 };

        public static int profileNumber { get; set; }

        /// <summary>In quarter hearts</summary>
        public static int MaxHealth { get; set; }
        public static int CookiesObtained { get; set; }

        public static bool SwatEnabled { get; set; }
        public static bool BombEnabled { get; set; }
        public static bool SprayEnabled { get; set; }
        public static bool BaitEnabled { get; set; }

        /// <summary>Indexed by ZoneInfo.ZoneNames</summary>
        public static ZoneInfo[] Zones { get; set; }

        static PlayerProgressState()
        {
            Reset();
        }

        /// <summary>
        /// A new game: three hearts and the swatter, the first level of the first zone open, the rest locked
        /// </summary>
        public static void Reset()
        {
            // 12 quarter hearts is three hearts.
            MaxHealth = 12;
            CookiesObtained = 0;
            SwatEnabled = true;
            BombEnabled = false;
            SprayEnabled = false;
            BaitEnabled = false;

            // ZoneLevels is indexed by zone here, so it needs at least Num_Zones entries.
            Zones = new ZoneInfo[(int)ZoneInfo.ZoneNames.Num_Zones];
            for (int z = 0; z < Zones.Length; z++)
            {
                ZoneInfo zone = new ZoneInfo(ZoneInfo.ZoneStrings[z], ZoneLevels[z]);
                zone.Zone = (ZoneInfo.ZoneNames)z;
                zone.Status = z == 0 ? ZoneStatus.UNLOCKED : ZoneStatus.LOCKED;
                // A zone with 0 levels gets no LevelInfo. With 3 levels, l = 0 and 1 are REGULAR
                // and l = 2 is BOSS. Only l = 0 of the unlocked zone starts UNLOCKED.
                for (int l = 0; l < ZoneLevels[z]; l++)
                {
                    zone.Levels[l] = new LevelInfo();
                    zone.Levels[l].LevelNumber = l + 1;
                    zone.Levels[l].Type = l == ZoneLevels[z] - 1 ? LevelType.BOSS : LevelType.REGULAR;
                    zone.Levels[l].Status = zone.Status == ZoneStatus.UNLOCKED && l == 0 ? LevelStatus.UNLOCKED : LevelStatus.LOCKED;
                }
                Zones[z] = zone;
            }
        }

        /// <summary>
        /// Takes the progress of a loaded save file
        /// </summary>
        public static void SetState(SaveData data, int profileNum)
        {
            // Reset runs first, so anything the save lacks (a null zone, or fewer saved levels)
            // keeps its new-game value. Reset does not touch profileNumber, so it is set here.
            Reset();
            profileNumber = profileNum;
            MaxHealth = data.MaxHealth;
            SwatEnabled = data.SwatEnabled;
            BombEnabled = data.BombEnabled;
            SprayEnabled = data.SprayEnabled;
            BaitEnabled = data.BaitEnabled;

            // The order must match ZoneInfo.ZoneNames, because saved[z] is paired with Zones[z].
            // The array has six entries, so the loop below relies on Zones having no more than
            // six.
            ZoneSaveInfo[] saved = { data.LivingRoom, data.Bedroom, data.Bathroom, data.Garage, data.Garden, data.Kitchen };
            for (int z = 0; z < Zones.Length; z++)
            {
                if (saved[z] == null)
                    continue;
                Zones[z].Status = saved[z].State;
                Zones[z].Cookies = saved[z].TotalCookies;
                // Only levels present in both arrays are copied. Extra saved levels are ignored,
                // and levels the save lacks stay as Reset left them.
                for (int l = 0; l < Zones[z].Levels.Length && l < saved[z].Levels.Length; l++)
                {
                    LevelInfo level = Zones[z].Levels[l];
                    LevelSaveInfo levelSave = saved[z].Levels[l];
                    level.Status = levelSave.State;
                    level.Cookies = levelSave.CookiesAchieved;
                    level.Score = levelSave.TopScore;
                    level.ScoreNpc = levelSave.ScoreNpc;
                    level.ScoreHeart = levelSave.ScoreHeart;
                    level.ScoreTime = levelSave.ScoreTime;
                }
            }
            // This comes from data.TotalCookies() rather than from the zone totals copied above;
            // Reset had set it to 0.
            CookiesObtained = data.TotalCookies();
        }
    }
}
