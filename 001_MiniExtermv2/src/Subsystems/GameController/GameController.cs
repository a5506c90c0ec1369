/*
 * Works as a static message bus and end-of-level coordinator. Components post messages with
 * AddMessage and join one of five listener lists with RegisterComponent. ProcessMessages drains
 * the queue: it hands each message to the audio manager, runs built-in handlers for level end,
 * pause, explosions, fireballs and pickups, and forwards the rest to the listeners of the
 * message's group. Zone, CurrentLevel and NextLevel are shared state, read when the results
 * screens are built.
 */
#define END_CAPTURE
using System;
using System.Collections.Generic;

using MiniExterm_v2.Components;
using MiniExterm_v2.Subsystems.GameController.Messages;
using MiniExterm_v2.Entities;
using MiniExterm_v2.State;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.Physics;
using MiniExterm_v2.Subsystems.Screen;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Subsystems.Graphics;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MiniExterm_v2.Components.Physics;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Components.Audio;
using MiniExterm_v2.Components.Triggers;
using MiniExterm_v2.Components.Player;
using MiniExterm_v2.Subsystems.Content;
using MiniExterm_v2.Constants;

namespace MiniExterm_v2.Subsystems.GameController
{
    public class MsgPlayerDead : IMessage
    {
        /// <summary>
        /// Posted to the EVENTS group. PLAYER_DEAD is one of the types ProcessMessages consumes
        /// itself, so group listeners never receive it.
        /// </summary>
        public MsgPlayerDead() : base(MESSAGE_GROUP.EVENTS, MESSAGE_TYPE.PLAYER_DEAD)
        {}
    }

    public class GameController
    {
        public static ZoneInfo Zone { get; set; }
        public static LevelInfo CurrentLevel { get; set; }
        public static int NextLevel { get; set; }

        /// <summary>
        /// First in, first out: messages are handled in posting order, including ones posted while
        /// the queue is being drained.
        /// </summary>
        static Queue<IMessage> messages = new Queue<IMessage>();
        public static void AddMessage(IMessage message)
        {
            messages.Enqueue(message);
        }

        /// <summary>
        /// One listener list per MESSAGE_GROUP value, indexed by casting the group to int, so every
        /// group value used must be 0 to 4.
        /// </summary>
        static List<IComponent>[] groups = new List<IComponent>[]
        { new List<IComponent>(), new List<IComponent>(), new List<IComponent>(), new List<IComponent>(), new List<IComponent>() };

        public static void ProcessMessages()
        {
            int count = 0;
            // Count is re-read on each pass, so messages enqueued by handlers are processed in
            // this same call. An example is the MsgExplosion built for a pot or a fireball.
            while (messages.Count > 0)
            {

                IMessage message = messages.Dequeue();

                // Audio sees every message first, whichever branch follows.
                AudioManager.ProcessMessage(message);

                // Level-ending messages tear down the navigation mesh and both physics trees, flag
                // the screen to drop all entities, and unpause the AI before the results screen is
                // chosen below.
                if (message.Type == MESSAGE_TYPE.TIME_EXPIRED ||
                    message.Type == MESSAGE_TYPE.LEVEL_COMPLETE ||
                    message.Type == MESSAGE_TYPE.PLAYER_DEAD)
                {
                    PhysicsEngine.navMesh.ClearExplicit();
                    PhysicsEngine.navMesh = null;
                    PhysicsEngine.dynamicObjectsTree.ClearExplicit();
                    PhysicsEngine.staticObjectsTree.ClearExplicit();
                    ScreenManager.ClearAllListsAndEntities = true;
                    AIEngine.Paused = false;
                }

                // Pause and resume also fall through to the final branch, so group listeners
                // receive them too.
                if (message.Type == MESSAGE_TYPE.RESUME_GAME)
                {
                    AIEngine.Paused = false;
                }
                else if (message.Type == MESSAGE_TYPE.PAUSE_GAME)
                {
                    LevelEntityFactory.CreatePauseScreen();
                    AIEngine.Paused = true;
                }

                /// handlers
                if (message.Type == MESSAGE_TYPE.POT_EXPLODE)
                {
                    ParticleEmitterFactory.PotExplosion(((MsgPotExplode)message).Position);
                    MsgExplosion potExp = new MsgExplosion(MsgExplosion.ExplosionType.POT, Explosions.PotRadius, Explosions.PotDamage, ((MsgPotExplode)message).Position);
                    GameController.AddMessage(potExp);

                }
                else if (message.Type == MESSAGE_TYPE.LEVEL_COMPLETE)
                {
                    // Reads the player's time, kills, health and score from the in-game UI, plus
                    // the level's cookie thresholds. The current screen must be a LevelScreen, or
                    // the casts throw InvalidCastException.
                    ResultsScreen results = new ResultsScreen(Zone, CurrentLevel, NextLevel,
                        ResultsScreen.StageCompletionState.Success,
                        GraphicsEngine.inGameUI.SecondsRemaining,
                        GraphicsEngine.inGameUI.NpcsKilled,
                        GraphicsEngine.inGameUI.Health,
                        GraphicsEngine.inGameUI.Score,
                        ((LevelScreen)ScreenManager.currentScreen).SecondsForCookie,
                        ((LevelScreen)ScreenManager.currentScreen).HealthForCookie,
                        ((LevelScreen)ScreenManager.currentScreen).NpcsForCookie);

                    // Boss levels go to the death cutscene first and hand it the results screen.
                    if (((LevelScreen)ScreenManager.currentScreen).Level.Type == LevelType.BOSS)
                    {
                        // Boss Death Cutscene
                        ScreenManager.nextScreen = new BossDeathCutScene(CUTSCENE.LIVINGROOM_COMPLETE, results);
                    }
                    else
                        ScreenManager.nextScreen = results;


                }
                else if (message.Type == MESSAGE_TYPE.TIME_EXPIRED)
                {
                    ScreenManager.nextScreen = new ResultsScreen(Zone, CurrentLevel, NextLevel,
                        ResultsScreen.StageCompletionState.TimeOver,
                        GraphicsEngine.inGameUI.SecondsRemaining,
                        GraphicsEngine.inGameUI.NpcsKilled,
                        GraphicsEngine.inGameUI.Health,
                        GraphicsEngine.inGameUI.Score,
                        ((LevelScreen)ScreenManager.currentScreen).SecondsForCookie,
                        ((LevelScreen)ScreenManager.currentScreen).HealthForCookie,
                        ((LevelScreen)ScreenManager.currentScreen).NpcsForCookie);
                }
                else if (message.Type == MESSAGE_TYPE.PLAYER_DEAD)
                {
                    ScreenManager.nextScreen = new ResultsScreen(Zone, CurrentLevel, NextLevel,
                        ResultsScreen.StageCompletionState.Death,
                        GraphicsEngine.inGameUI.SecondsRemaining,
                        GraphicsEngine.inGameUI.NpcsKilled,
                        GraphicsEngine.inGameUI.Health,
                        GraphicsEngine.inGameUI.Score,
                        ((LevelScreen)ScreenManager.currentScreen).SecondsForCookie,
                        ((LevelScreen)ScreenManager.currentScreen).HealthForCookie,
                        ((LevelScreen)ScreenManager.currentScreen).NpcsForCookie);
                }

                else if (message.Type == MESSAGE_TYPE.FIREBALL_SHOOT)
                {
                    // Uses as, so a message tagged FIREBALL_SHOOT that is not a MsgShootFireball
                    // leaves m null, and the next line throws.
                    MsgShootFireball m = message as MsgShootFireball;
                    ScreenManager.currentScreen.AddEntity(ProjectileFactory.FireBall(m.Position, m.Direction, m.Sender));
                }
                else if (message.Type == MESSAGE_TYPE.FIREBALL_EXPLOSION)
                {
                    ParticleEmitterFactory.FireBallExplosion(((MsgFireBallExplosion)message).Position);
                    MsgExplosion fireExp = new MsgExplosion(MsgExplosion.ExplosionType.FIREBALL, Explosions.FireballRadius, Explosions.FireballDamage, ((MsgFireBallExplosion)message).Position);
                    GameController.AddMessage(fireExp);
                }
                else
                {
                    // These types get extra effects here and are still forwarded to listeners
                    // below.
                    if (message.Type == MESSAGE_TYPE.ITEM_OBTAINED)
                    {
                        ShowItemObtainedAnimation((MsgItemObtained)message);
                    }
                    else if (message.Type == MESSAGE_TYPE.NPC_DEATH)
                    {
                        // The score sound is played from a throwaway entity that also carries a
                        // TimerDelete built for that same entity with 750.
                        Entity sfx = new Entity();
                        AudioBackground a = new AudioBackground(GraphicsEngine.camera.posInfo, AudioManager.GetCue("ScoreCounter"), 0, 500);
                        sfx.AddComponent(a);

                        TimerDelete td = new TimerDelete(sfx, 750);
                        sfx.AddComponent(td);

                        ScreenManager.currentScreen.AddEntity(sfx);
                    }
                    else if (message.Type == MESSAGE_TYPE.BOSS_DEATH_SEQUENCE)
                    {
                        // Sets AIEngine.Paused before adding the sequence entity; the level-ending
                        // messages handled above clear it again.
                        AIEngine.Paused = true;
                        ScreenManager.currentScreen.AddEntity(LevelEntityFactory.CreateBossDeathSequence());
                    }

                    else if (message.Type == MESSAGE_TYPE.TIME_EXPIRED_SEQUENCE ||
                        message.Type == MESSAGE_TYPE.PLAYER_DYING ||
                        message.Type == MESSAGE_TYPE.VICTORY_SEQUENCE)
                    {
                        AIEngine.Paused = true;

                        ScreenManager.currentScreen.AddEntity(CommonEntityFactory.EndLevelBanner(message.Type));
                    }

                    // Count is re-read on each iteration, so a listener registered during dispatch
                    // also gets this message. A component registered twice gets it twice.
                    for (int i = 0; i < groups[(int)message.Group].Count; i++)
                    {
                        groups[(int)message.Group][i].ProcessMessage(message);
                    }
                }
                count++;
            }
        }
        /// <summary>
        /// Places a pickup effect relative to the camera: the world location minus the camera
        /// position plus (960, 420), so an item exactly at the camera position lands at (960, 420).
        /// The item then moves toward (1620, 160, 0), scales and fades, with a shine animation
        /// beside it.
        /// </summary>
        private static void ShowItemObtainedAnimation(MsgItemObtained m)
        {
            Vector3 pos = m.Location - GraphicsEngine.camera.Position + new Vector3(960, 420, 0);

            ParticleEmitterFactory.ItemObtained(pos);
            
            Entity keyAnimation = new Entity();

            // Position Information
            PositionInformationComponent posInfo = new PositionInformationComponent();
            posInfo.Position = pos;
            keyAnimation.AddComponent(posInfo);

            // Graphics Component
            Texture2D itemTexture = null;

            GameItem gameItem = m.Item;

            // Only GameItem.KEY gets a texture. For any other item, itemTexture stays null and the
            // Width read below throws NullReferenceException.
            if (gameItem == GameItem.KEY)
                itemTexture = ContentLoader.Load<Texture2D>("Screens/Levels/Common/key_v1");

            GxStaticImage itemGraphics = new GxStaticImage(posInfo, itemTexture, new Vector2((float)itemTexture.Width, (float)itemTexture.Height), itemTexture.Bounds, GRAPHICS_LAYER.OVERLAY3);

            keyAnimation.AddComponent(itemGraphics);

            GxLinearFadeOut fade = new GxLinearFadeOut(itemGraphics, 1750, 250);
            fade.IsSystemComponent = true;
            keyAnimation.AddComponent(fade);

            // add timer component to remove the entity
            TimerDelete delete = new TimerDelete(keyAnimation, 2000);
            delete.IsSystemComponent = true;
            keyAnimation.AddComponent(delete);

            // The shine has its own position, offset by 100 in y. LinearMovementComponent moves
            // only posInfo, so the shine stays where it started while the item travels.
            PositionInformationComponent shinePos = new PositionInformationComponent();
            shinePos.Position = posInfo.Position + new Vector3(0, 100, 0);
            keyAnimation.AddComponent(shinePos);

            Texture2D shineTex = ContentLoader.Load<Texture2D>("Screens/Levels/Common/big_shine_v1");

            // Cells are a fifth of the sheet width; a 640-pixel-wide sheet gives 128-pixel-wide
            // cells at full height.
            AnAnimation shine = new AnAnimation(shinePos, shineTex, new Vector2(shineTex.Width/5, shineTex.Height), 100, 5, true, GRAPHICS_LAYER.OVERLAY2);
            shine.Scale = 2;
            keyAnimation.AddComponent(shine);

            // trigger animation to move upward and "to the right" at an angle
            LinearMovementComponent linMove = new LinearMovementComponent(keyAnimation, posInfo, posInfo.Position, new Vector3(1620, 160, 0), 1000, 1000, false, false);
            linMove.IsSystemComponent = true;
            keyAnimation.AddComponent(linMove);

            // scale the image up over time and then scale down
            GxLinearScale scale = new GxLinearScale(itemGraphics, 1, 0.25f, 1500, 500, true);
            scale.IsSystemComponent = true;
            keyAnimation.AddComponent(scale);

            // fade out the image
            GxLinearFadeOut f = new GxLinearFadeOut(shine, 1000, 500);
            f.IsSystemComponent = true;
            keyAnimation.AddComponent(f);

            // create entity in current level screen
            ScreenManager.currentScreen.AddEntity(keyAnimation);
        }

        /// <summary>
        /// No duplicate check is made; list order is insertion order, which is also dispatch order.
        /// </summary>
        public static void RegisterComponent(IComponent c, MESSAGE_GROUP group)
        {
            groups[(int)group].Add(c);
        }

        /// <summary>
        /// Removes the component from every group. List.Remove takes only the first occurrence in
        /// each list and ignores a component that is not present.
        /// </summary>
        public static void UnRegister(IComponent c)
        {
            foreach (List<IComponent> l in groups)
            {
                l.Remove(c);
            }
        }
    }
}
