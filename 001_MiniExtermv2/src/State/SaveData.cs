/*
 * A persistent progress record: maximum health, which tools are unlocked, and level results for
 * six zones. TotalScore and TotalCookies add up TopScore and CookiesAchieved across every level of
 * every zone.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Factories;
using System.Linq;

namespace MiniExterm_v2.State
{
    public class SaveData
    {
        public int MaxHealth;

        public bool SwatEnabled;
        public bool BombEnabled;
        public bool SprayEnabled;
        public bool BaitEnabled;

        public ZoneSaveInfo LivingRoom;
        public ZoneSaveInfo Bathroom;
        public ZoneSaveInfo Bedroom;
        public ZoneSaveInfo Garden;
        public ZoneSaveInfo Garage;
        public ZoneSaveInfo Kitchen;

        /// <summary>
        /// Every zone and its Levels must be non-null, or this throws. A zone with no levels adds
        /// 0. Example: LivingRoom levels with top scores of 300 and 450 contribute 750.
        /// </summary>
        public int TotalScore()
        {
            int result = 0;

            result += LivingRoom.Levels.Sum(elem => elem.TopScore);
            result += Bathroom.Levels.Sum(elem => elem.TopScore);
            result += Bedroom.Levels.Sum(elem => elem.TopScore);
            result += Garden.Levels.Sum(elem => elem.TopScore);
            result += Garage.Levels.Sum(elem => elem.TopScore);
            result += Kitchen.Levels.Sum(elem => elem.TopScore);

            return result;
        }

        /// <summary>
        /// Walks the zones the same way as TotalScore but adds up cookies, with the same non-null
        /// requirement.
        /// </summary>
        public int TotalCookies()
        {
            int result = 0;

            result += LivingRoom.Levels.Sum(elem => elem.CookiesAchieved);
            result += Bathroom.Levels.Sum(elem => elem.CookiesAchieved);
            result += Bedroom.Levels.Sum(elem => elem.CookiesAchieved);
            result += Garden.Levels.Sum(elem => elem.CookiesAchieved);
            result += Garage.Levels.Sum(elem => elem.CookiesAchieved);
            result += Kitchen.Levels.Sum(elem => elem.CookiesAchieved);

            return result;
        }
    }
}
