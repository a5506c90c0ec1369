/*
 * Reads, writes and deletes XML save files, one per profile number, kept as Saves/gamesave<N>.sav
 * under a fixed folder inside the user's Personal folder. LoadProfile deserializes a file into
 * SaveData and returns null when the file does not exist. The list-parameter overload passes that
 * result on to a GameSaveLoader. SaveProfile goes the other way: it copies the static
 * PlayerProgressState (health, the four item flags and every zone's per-level results) into a new
 * SaveData and serializes it under PlayerProgressState.profileNumber. All three methods build the
 * same path by string concatenation, so a change to the layout must be made in each of them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using MiniExterm_v2.State;

namespace MiniExterm_v2.Utilities
{
    public class GameSaveUtilities
    {

        /// <summary>
        /// Takes a parameter list whose first element must be a GameSaveLoader, or the cast throws.
        /// It loads that loader's SaveNum profile into loader.Data.
        /// </summary>
        public static void LoadProfile(IList<object> param)
        {
            Components.AI.GameSaveLoader loader = (Components.AI.GameSaveLoader)param[0];
            loader.Data = LoadProfile(loader.SaveNum);

            // SaveFound is only ever set to true here. A loader reused after a successful load
            // keeps true even when the next file is missing.
            if (loader.Data != null)
            {
                loader.SaveFound = true;
            }
        }

        /// <summary>
        /// Returns the deserialized SaveData for the profile, or null when its file is absent. Read
        /// and XML errors reach the caller.
        /// </summary>
        public static SaveData LoadProfile(int profileNum)
        {
            // The Create option makes GetFolderPath create the Personal folder if it is missing,
            // but the game's own subfolders are not created here. Example: profileNum 2 gives
            // .../Saves/gamesave2.sav.
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
            folderPath += "/ValnoLix/Selrelia G/";

            string savePath = folderPath + "/Saves/gamesave";
            savePath += profileNum;
            savePath += ".sav";

            if (!File.Exists(savePath))
            {
                return null;
            }

            using Stream stream = File.OpenRead(savePath);

            XmlSerializer serializer = new XmlSerializer(typeof(SaveData));
            XmlReaderSettings settings = new XmlReaderSettings();
            // With DTDs prohibited, the reader throws on a document type declaration instead of
            // processing it. The null resolver keeps external resources from being fetched.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            XmlReader reader = XmlReader.Create(stream, settings);
            SaveData saveData = (SaveData)serializer.Deserialize(reader);

            stream.Close();

            return saveData;
        }

        /// <summary>
        /// Writes the current PlayerProgressState to the save file for
        /// PlayerProgressState.profileNumber, replacing any earlier file with that number.
        /// </summary>
        public static void SaveProfile()
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
            folderPath += "/ValnoLix/Selrelia G/";

            string savePath = folderPath + "/Saves/gamesave";
            savePath += PlayerProgressState.profileNumber;
            savePath += ".sav";

            // Both folder levels are created before the file is opened, because File.OpenWrite
            // does not create directories.
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            if (!Directory.Exists(folderPath + "/Saves"))
            {
                Directory.CreateDirectory(folderPath + "/Saves");
            }
            else
            {
                // The old file is deleted because File.OpenWrite does not truncate, so a shorter
                // new document would keep trailing bytes of the old one. When the Saves folder has
                // just been created there is no file to delete.
                if (File.Exists(savePath))
                {
                    File.Delete(savePath);
                }
            }

            // Opened only after the folders exist and any old file is gone, so this always starts
            // a fresh file.
            Stream stream = File.OpenWrite(savePath);

            XmlSerializer serializer = new XmlSerializer(typeof(SaveData));
            SaveData saveData = new SaveData();

            saveData.MaxHealth = PlayerProgressState.MaxHealth;
            saveData.SwatEnabled = PlayerProgressState.SwatEnabled;
            saveData.BombEnabled = PlayerProgressState.BombEnabled;
            saveData.SprayEnabled = PlayerProgressState.SprayEnabled;
            saveData.BaitEnabled = PlayerProgressState.BaitEnabled;


            // Each zone goes into a named SaveData slot from a fixed Zones index: LivingRoom 0,
            // Kitchen 5, Garage 3, Bedroom 1, Garden 4, Bathroom 2. The same index picks the
            // ZoneStrings name, so Zones and ZoneStrings must each hold at least six entries.
            saveData.LivingRoom = new ZoneSaveInfo();
            ZoneSaveInfo info = saveData.LivingRoom;
            // The saved array matches the length of the zone's Levels, so a zone with no levels
            // saves an empty array.
            info.Levels = new LevelSaveInfo[PlayerProgressState.Zones[0].Levels.Length];
            info.Name = ZoneInfo.ZoneStrings[0];
            info.State = PlayerProgressState.Zones[0].Status;
            info.TotalCookies = PlayerProgressState.Zones[0].Cookies;

            // Per-level copy of cookies, status, top score and the three score parts. The same
            // block repeats below for each zone slot.
            for (int i = 0; i < PlayerProgressState.Zones[0].Levels.Length; ++i)
            {
                info.Levels[i] = new LevelSaveInfo();

                info.Levels[i].CookiesAchieved = PlayerProgressState.Zones[0].Levels[i].Cookies;
                info.Levels[i].State = PlayerProgressState.Zones[0].Levels[i].Status;
                info.Levels[i].TopScore = PlayerProgressState.Zones[0].Levels[i].Score;
                info.Levels[i].ScoreTime = PlayerProgressState.Zones[0].Levels[i].ScoreTime;
                info.Levels[i].ScoreNpc = PlayerProgressState.Zones[0].Levels[i].ScoreNpc;
                info.Levels[i].ScoreHeart = PlayerProgressState.Zones[0].Levels[i].ScoreHeart;
            }

            saveData.Kitchen = new ZoneSaveInfo();
            info = saveData.Kitchen;
            info.Levels = new LevelSaveInfo[PlayerProgressState.Zones[5].Levels.Length];
            info.Name = ZoneInfo.ZoneStrings[5];
            info.State = PlayerProgressState.Zones[5].Status;
            info.TotalCookies = PlayerProgressState.Zones[5].Cookies;

            for (int i = 0; i < PlayerProgressState.Zones[5].Levels.Length; ++i)
            {
                info.Levels[i] = new LevelSaveInfo();

                info.Levels[i].CookiesAchieved = PlayerProgressState.Zones[5].Levels[i].Cookies;
                info.Levels[i].State = PlayerProgressState.Zones[5].Levels[i].Status;
                info.Levels[i].TopScore = PlayerProgressState.Zones[5].Levels[i].Score;
                info.Levels[i].ScoreTime = PlayerProgressState.Zones[5].Levels[i].ScoreTime;
                info.Levels[i].ScoreNpc = PlayerProgressState.Zones[5].Levels[i].ScoreNpc;
                info.Levels[i].ScoreHeart = PlayerProgressState.Zones[5].Levels[i].ScoreHeart;
            }

            saveData.Garage = new ZoneSaveInfo();
            info = saveData.Garage;
            info.Levels = new LevelSaveInfo[PlayerProgressState.Zones[3].Levels.Length];
            info.Name = ZoneInfo.ZoneStrings[3];
            info.State = PlayerProgressState.Zones[3].Status;
            info.TotalCookies = PlayerProgressState.Zones[3].Cookies;

            for (int i = 0; i < PlayerProgressState.Zones[3].Levels.Length; ++i)
            {
                info.Levels[i] = new LevelSaveInfo();

                info.Levels[i].CookiesAchieved = PlayerProgressState.Zones[3].Levels[i].Cookies;
                info.Levels[i].State = PlayerProgressState.Zones[3].Levels[i].Status;
                info.Levels[i].TopScore = PlayerProgressState.Zones[3].Levels[i].Score;
                info.Levels[i].ScoreTime = PlayerProgressState.Zones[3].Levels[i].ScoreTime;
                info.Levels[i].ScoreNpc = PlayerProgressState.Zones[3].Levels[i].ScoreNpc;
                info.Levels[i].ScoreHeart = PlayerProgressState.Zones[3].Levels[i].ScoreHeart;
            }

            saveData.Bedroom = new ZoneSaveInfo();
            info = saveData.Bedroom;
            info.Levels = new LevelSaveInfo[PlayerProgressState.Zones[1].Levels.Length];
            info.Name = ZoneInfo.ZoneStrings[1];
            info.State = PlayerProgressState.Zones[1].Status;
            info.TotalCookies = PlayerProgressState.Zones[1].Cookies;

            for (int i = 0; i < PlayerProgressState.Zones[1].Levels.Length; ++i)
            {
                info.Levels[i] = new LevelSaveInfo();

                info.Levels[i].CookiesAchieved = PlayerProgressState.Zones[1].Levels[i].Cookies;
                info.Levels[i].State = PlayerProgressState.Zones[1].Levels[i].Status;
                info.Levels[i].TopScore = PlayerProgressState.Zones[1].Levels[i].Score;
                info.Levels[i].ScoreTime = PlayerProgressState.Zones[1].Levels[i].ScoreTime;
                info.Levels[i].ScoreNpc = PlayerProgressState.Zones[1].Levels[i].ScoreNpc;
                info.Levels[i].ScoreHeart = PlayerProgressState.Zones[1].Levels[i].ScoreHeart;
            }

            saveData.Garden = new ZoneSaveInfo();
            info = saveData.Garden;
            info.Levels = new LevelSaveInfo[PlayerProgressState.Zones[4].Levels.Length];
            info.Name = ZoneInfo.ZoneStrings[4];
            info.State = PlayerProgressState.Zones[4].Status;
            info.TotalCookies = PlayerProgressState.Zones[4].Cookies;

            for (int i = 0; i < PlayerProgressState.Zones[4].Levels.Length; ++i)
            {
                info.Levels[i] = new LevelSaveInfo();

                info.Levels[i].CookiesAchieved = PlayerProgressState.Zones[4].Levels[i].Cookies;
                info.Levels[i].State = PlayerProgressState.Zones[4].Levels[i].Status;
                info.Levels[i].TopScore = PlayerProgressState.Zones[4].Levels[i].Score;
                info.Levels[i].ScoreTime = PlayerProgressState.Zones[4].Levels[i].ScoreTime;
                info.Levels[i].ScoreNpc = PlayerProgressState.Zones[4].Levels[i].ScoreNpc;
                info.Levels[i].ScoreHeart = PlayerProgressState.Zones[4].Levels[i].ScoreHeart;
            }

            saveData.Bathroom = new ZoneSaveInfo();
            info = saveData.Bathroom;
            info.Levels = new LevelSaveInfo[PlayerProgressState.Zones[2].Levels.Length];
            info.Name = ZoneInfo.ZoneStrings[2];
            info.State = PlayerProgressState.Zones[2].Status;
            info.TotalCookies = PlayerProgressState.Zones[2].Cookies;

            for (int i = 0; i < PlayerProgressState.Zones[2].Levels.Length; ++i)
            {
                info.Levels[i] = new LevelSaveInfo();

                info.Levels[i].CookiesAchieved = PlayerProgressState.Zones[2].Levels[i].Cookies;
                info.Levels[i].State = PlayerProgressState.Zones[2].Levels[i].Status;
                info.Levels[i].TopScore = PlayerProgressState.Zones[2].Levels[i].Score;
                info.Levels[i].ScoreTime = PlayerProgressState.Zones[2].Levels[i].ScoreTime;
                info.Levels[i].ScoreNpc = PlayerProgressState.Zones[2].Levels[i].ScoreNpc;
                info.Levels[i].ScoreHeart = PlayerProgressState.Zones[2].Levels[i].ScoreHeart;
            }

            // The whole SaveData, with all six zones filled, is written in one Serialize call.
            serializer.Serialize(stream, saveData);

            stream.Close();
        }

        /// <summary>
        /// Removes the profile's save file if it exists. A missing file is not an error.
        /// </summary>
        public static void DeleteProfile(int profileNum)
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
            folderPath += "/ValnoLix/Selrelia G/";

            string savePath = folderPath + "/Saves/gamesave";
            savePath += profileNum;
            savePath += ".sav";

            if (File.Exists(savePath))
            {
                File.Delete(savePath);
            }
        }
    }
}
