using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Components.Audio;

namespace MiniExterm_v2.Subsystems.Audio
{
    /// <summary>
    /// This is a master class for the audio engine manager
    /// </summary>
    public class AudioManager
    {
        private static Random rand = new Random();

        /// <summary>
        /// This is the tracking list of all the audio components that want to process their
        /// updates to play/stop audio files.
        /// </summary>
        public static List<IAudioComponent> components = new List<IAudioComponent>();

        /// <summary>
        /// Static variables for the audio objects for the sound bank/wave bank/engine
        /// </summary>
        private static AudioEngine audioEngine;
        private static SoundBank soundBank;
        private static WaveBank waveBank;

        /// <summary>
        /// Variable to say whether we have an audio device or not
        /// </summary>
        private static Boolean initialized = false;

        /// <summary>
        /// A list of all the sounds (.xap sound bank .wav file names) were put here for easy access
        /// </summary>
        public class Sounds
        {
            // Bug related sounds
            public const string BugWalking = "BugWalking";
            /// <summary>
            /// Values are cue names in the sound bank and must match them exactly; they need not
            /// match the field name. For example, BugAlert plays "BuggieSurprise".
            /// </summary>
            public const string BugAlert = "BuggieSurprise";
            public const string BugDeath = "BuggieSplat";

            // Alex related sounds
            public const string AlexWalking = "AlexWalking";
            public const string AlexThrow = "AlexThrow";
            public const string AlexPickUp = "AlexPickUp";
            public const string AlexDamaged = "AlexDamage";
            public const string AlexDying = "AlexDying";

            public const string AlexSpinWink = "AlexSpinWink";

            // Use item sounds
            public const string FindKey = "FindKey";
            public const string OpenCookieJar = "OpenCookieJar";

            // Jar sounds
            public const string JugThrow = "JugThrow";
            public const string JubBreaking = "JugBreaking";

            // Fireball sounds
            public const string FireballShoot = "FireballShoot";
            public const string FireballFly = "FireballFly";
            public const string FireballExplode = "FireballExplode";

            // Generic door sound
            public const string DoorOpen = "DoorOpen";

            // This is for general block sliding sounds
            public const string SlidingOnFloor = "SlidingOnFloor";

            // This is the sound that the cookie counter will make
            public const string ScoreCounter = "ScoreCounter";

            // This will play when the player fails to reach the downstairs
            public const string LevelFailed = "LevelFailed";
            public const string LevelComplete = "LevelComplete";

            // This is the unpause game sound
            public const string PauseGame = "PauseGame";

            // Plays colored heart/head toggle sound
            public const string TimeRunningOut = "TimeRunningOut";

            // Main menu ambience fly sfx
            public const string MainMenuFlies = "MainMenuFlies";

            // Pretty straightforward sounds that are used throughout the game
            public const string ButtonPressForward = "ButtonPressForward";
            public const string ButtonPressBack = "ButtonPressBack";
            public const string LevelDetailsPopup = "LevelDetailsPopup";
            public const string CursorOver = "CursorOver";
            public const string CookieBite = "CookieBite";
            public const string HeartFillUp = "HeartFillUp";
            public const string NewHeart = "NewHeart";
            public const string NewHeartFistPump = "NewHeartFistPump";
            public const string NoHearts = "NoHearts";
            public const string QuarterHeartRefil = "QuarterHeartRefil";
            public const string ResultsBoardFallIn = "ResultsBoardFallIn";

            // This should only play when it takes a while to move a cookie into place
            public const string ResultsNewCookie = "ResultsNewCookie";

            // This is the sound that is played when the two doors tied to the window fall in
            public const string DoorFall = "DoorFall";

            // This is the general text scrolling sound effect
            public const string TextScroll = "TextScroll";

            // This section pertains to delegation of boss sounds
            public const string BossGeneralBg = "BossGeneralBg";
            public const string BossGeneralHit = "BossGeneralHit";
            public const string BossGeneralStart = "BossGeneralStart";
            public const string BossGeneralExplode = "BossGeneralExplode";
            public const string BossGeneralFootfall = "BossGeneralFootfall";

            // Music sounds
            public const string LivingRoomTheme = "LivingRoomTheme";
            public const string LivingRoomLevelSelect = "LivingRoomLevelSelect";
            public const string IntroCutScene = "IntroCutScene";
            public const string MainMenuTheme = "MainMenuTheme";
            public const string MainMenuAmbient = "MainMenuAmbient";
            public const string MainTitleDropIn = "MainTitleDropIn";
            public const string BossGeneralIntro = "BossGeneralIntro";
            public const string BossGeneralOutro = "BossGeneralOutro";
            public const string NewGameCutscene = "NewGameCutscene";

            // These are names of the various number cues
            public const string BonusPoints = "10000";
            /// <summary>
            /// Number cue names are plain strings like the others and are passed to the sound bank
            /// unchanged.
            /// </summary>
            public const string NewScore = "New";
        }

        #region Public Methods
        /// <summary>
        /// What you first call when you initilize the audio engine
        /// </summary>
        /// <param name="settingsFile"> The xact engine settings file name</param>
        /// <param name="waveBankFile"> The xact engine wave bank file name</param>
        /// <param name="soundBankFile"> The xact engine sound bank file name</param>
        public static void Initialize(string settingsFile, string waveBankFile, string soundBankFile)
        {
            // Cleared first, so a failed or repeated call never leaves the old engine marked
            // usable. Every other method checks this flag and does nothing while it is false.
            initialized = false;

            try
            {
                audioEngine = new AudioEngine(settingsFile);
                // Both banks are built on audioEngine, so the engine must be created before them.
                waveBank = new WaveBank(audioEngine, waveBankFile);
                soundBank = new SoundBank(audioEngine, soundBankFile);
                // Set only after all three objects exist, so no method ever sees a partly built
                // engine.
                initialized = true;
            }
            catch (NoAudioHardwareException)
            {
                // Drop any partly built objects so none is kept after missing hardware. Other
                // exceptions are not caught here and leave initialized false.
                audioEngine = null;
                waveBank = null;
                soundBank = null;
                initialized = false;
            }
        }

        /// <summary>
        /// Function to register their component with the Audio manager (called in the
        /// IAudioComponent's register method, but ALWAYS register)
        /// </summary>
        /// <param name="c"> Yourself (this)</param>
        public static void RegisterComponent(IAudioComponent c)
        {
            // List.Add keeps duplicates. A component registered twice is updated twice per frame,
            // and one Unregister removes only one entry.
            components.Add(c);
        }

        /// <summary>
        /// Remove yourself in case you are destoyed
        /// </summary>
        /// <param name="c"> this</param>
        public static void UnregisterComponent(IAudioComponent c)
        {
            // Removing a component that is not registered does nothing and raises no error.
            components.Remove(c);
        }

        /// <summary>
        /// Update is both reposnible for updating the xact engine as well as the audio
        /// components' individual updates (to let them push and pull cues dynamically,
        /// since xact does some crazy songs that players can hook onto which take many
        /// updates to end)
        /// </summary>
        /// <param name="time"> The time from the update cycle</param>
        public static void Update(GameTime time)
        {
            // Without audio hardware the components' own Update is never called either, not just
            // the engine's.
            if (initialized)
            {
                audioEngine.Update();
                // Count is read again on each pass, so a component added during an Update is also
                // updated in the same frame.
                for (int i = 0; i < components.Count; i++)
                {
                    components[i].Update(time);
                }
            }
        }

        /// <summary>
        /// Process the messages of the sound manager to start a effect earlier than by
        /// wait for a component to play.
        /// </summary>
        /// <param name="m"> The message</param>
        internal static void ProcessMessage(IMessage m)
        {
            // With no audio hardware, messages are dropped silently and no later replay happens.
            if (initialized)
            {
                // Only the types listed below make a sound. Each cue is started and never tracked,
                // so it cannot be stopped from here.
                switch (m.Type)
                {
                    case (MESSAGE_TYPE.BLOCK_PUSH_EVENT):
                        {
                            soundBank.PlayCue(Sounds.SlidingOnFloor);
                            break;
                        }
                    case (MESSAGE_TYPE.PICK_UP_BLOCK):
                        {
                            soundBank.PlayCue(Sounds.AlexPickUp);
                            break;
                        }
                    case (MESSAGE_TYPE.THROW_EVENT):
                        {
                            soundBank.PlayCue(Sounds.AlexThrow);
                            break;
                        }
                    case (MESSAGE_TYPE.POT_EXPLODE):
                        {
                            // The cue played here is "JugBreaking".
                            soundBank.PlayCue(Sounds.JubBreaking);
                            break;
                        }
                    case (MESSAGE_TYPE.FIREBALL_EXPLOSION):
                        {
                            soundBank.PlayCue(Sounds.FireballExplode);
                            break;
                        }
                    case (MESSAGE_TYPE.NPC_DEATH):
                        {
                            soundBank.PlayCue(Sounds.BugDeath);
                            break;
                        }
                    case (MESSAGE_TYPE.OPEN_ITEM_JAR):
                        {
                            soundBank.PlayCue(Sounds.OpenCookieJar);
                            break;
                        }
                    case (MESSAGE_TYPE.ITEM_OBTAINED):
                        {
                            soundBank.PlayCue(Sounds.FindKey);
                            break;
                        }
                    case (MESSAGE_TYPE.OPEN_DOOR_CONFIRM):
                        {
                            soundBank.PlayCue(Sounds.DoorOpen);
                            break;
                        }
                    case (MESSAGE_TYPE.TIME_EXPIRED):
                        {
                            soundBank.PlayCue(Sounds.LevelFailed);
                            break;
                        }
                    case (MESSAGE_TYPE.FIREBALL_SHOOT):
                        {
                            soundBank.PlayCue(Sounds.FireballShoot);
                            break;
                        }
                    case (MESSAGE_TYPE.PLAYER_DYING):
                        {
                            soundBank.PlayCue(Sounds.AlexDying);
                            break;
                        }
                    default:
                        // No message for sound profile
                        break;
                }
            }
        }

        /// <summary>
        /// Simplified way for components to play cues they already have
        /// </summary>
        /// <param name="name"> The cue name</param>
        /// <returns> The xact cue with all its evils</returns>
        public static Cue GetCue(String name)
        {
            if (initialized)
            {
                // The returned cue belongs to the caller, who must play, stop and dispose of it.
                return soundBank.GetCue(name);
            }
            // Callers must handle null, because null is the result whenever there is no audio
            // hardware.
            return null;
        }

        /// <summary>
        /// Simple way from anywhere to play sound (such as cursor control and UI sound effects, used everywhere)
        /// </summary>
        /// <param name="name"> The cue name to play</param>
        public static void PlaySound(String name)
        {
            if (initialized)
            {
                // PlayCue gives back no cue, so a sound started here plays to its end. Use GetCue
                // when a sound must be stopped.
                soundBank.PlayCue(name);
            }
        }

        /// <summary>
        /// Mutes the default audio category
        /// </summary>
        public static void Mute()
        {
            if (initialized)
            {
                // Only the "Default" category is affected, so the name must match a category in
                // the engine settings file.
                AudioCategory category = audioEngine.GetCategory("Default");
                // A volume of 0 silences every cue in that category, including cues already
                // playing.
                category.SetVolume(0.0f);
            }
        }

        /// <summary>
        /// Restores the default audio category to full volume
        /// </summary>
        public static void UnMute()
        {
            if (initialized)
            {
                AudioCategory category = audioEngine.GetCategory("Default");
                // Volume is set to 1.0, not to whatever it was before Mute, so any earlier level
                // is lost.
                category.SetVolume(1.0f);
            }
        }
        #endregion
    }
}
