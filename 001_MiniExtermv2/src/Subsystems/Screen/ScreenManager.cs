/*
 * Holds the active game screen and runs the per-frame update order for all engines. Update first
 * unloads and removes entities flagged for disposal, from the screen and from the persistent list,
 * then steps particles, input, AI and physics in that order and finally dispatches queued
 * messages. A screen change requested through nextScreen is applied only after messages are
 * processed, so it never happens mid-frame. SetScreen tears down emitters, AI components, physics
 * trees and the nav mesh, and when ClearAllListsAndEntities is set also graphics lists and
 * persistent entities, before loading the new screen.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using MiniExterm_v2.Components;
using MiniExterm_v2.Entities;

using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;
using MiniExterm_v2.Subsystems.Input;
using MiniExterm_v2.Subsystems.Physics;

namespace MiniExterm_v2.Subsystems.Screen
{
    public class ScreenManager
    {
        public static GameScreen currentScreen = null;

        /// <summary>
        /// Entities kept across screen changes; SetScreen unloads them only when
        /// ClearAllListsAndEntities is set.
        /// </summary>
        public static List<Entity> persistentEntities = new List<Entity>();
        /// <summary>
        /// Pending screen switch; set it instead of calling SetScreen during a frame so the switch
        /// waits until the end of Update.
        /// </summary>
        public static GameScreen nextScreen = null;

        /// <summary>
        /// One-shot request: SetScreen honours it once and then resets it to false.
        /// </summary>
        public static bool ClearAllListsAndEntities
        {
            get;
            set;
        }

        public ScreenManager()
        {
            currentScreen = null;
        }

        public static void Update(GameTime gameTime)
        {
            // The index advances only when nothing is removed, so the entity shifted into slot i
            // by RemoveAt is checked too. Update requires currentScreen to be set, since it is
            // dereferenced here.
            for (int i = 0; i < currentScreen.entities.Count; )
            {
                if (currentScreen.entities[i].Dispose)
                {
                    currentScreen.entities[i].Unload();
                    currentScreen.entities.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }

            for (int i = 0; i < persistentEntities.Count; )
            {
                if (persistentEntities[i].Dispose)
                {
                    persistentEntities[i].Unload();
                    persistentEntities.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }

            ParticleEmitterHandler.Trim();

            InputEngine.Update(gameTime);

            AIEngine.Update(gameTime);

            PhysicsEngine.Update(gameTime);

            // Runs after AI and physics so the collision and event messages they posted this frame
            // are delivered in the same frame.
            GameController.GameController.ProcessMessages();

            if (nextScreen != null)
            {
                // AI is unpaused before the switch so the new screen starts with AI running.
                AIEngine.Paused = false;
                SetScreen(nextScreen);
                nextScreen = null;
            }
        }

        public static void Draw(GameTime gameTime)
        {
            GraphicsEngine.Draw(gameTime);
        }

        public static void SetScreen(GameScreen screen)
        {
            if (currentScreen != null)
            {
                // The outgoing screen is unloaded before the shared engines are cleared.
                currentScreen.UnloadContent();
            }
            ParticleEmitterHandler.RemoveEmitters();
            // AI components and both physics trees are always cleared, whether or not the full
            // clear was requested.
            AIEngine.components.ClearExplicit();

            PhysicsEngine.dynamicObjectsTree.ClearExplicit();
            PhysicsEngine.staticObjectsTree.ClearExplicit();

            if (ClearAllListsAndEntities)
            {
                foreach (List<IGraphicsComponent> list in GraphicsEngine.components)
                {
                    list.Clear();
                }

                foreach (Entity ent in persistentEntities)
                {
                    ent.Unload();
                }
                persistentEntities.Clear();

                ClearAllListsAndEntities = false;
            }

            if (PhysicsEngine.navMesh != null)
            {
                PhysicsEngine.navMesh.ClearExplicit();
                PhysicsEngine.navMesh = null;
            }

            // A null screen performs the teardown only; currentScreen then still refers to the
            // screen that was just unloaded.
            if (screen != null)
            {
                currentScreen = screen;

                currentScreen.LoadContent();
            }
        }

        public static void UnloadContent()
        {
            if (currentScreen != null)
            {
                currentScreen.UnloadContent();
            }
        }
    }

    public enum CUTSCENE
    {
        INTRODUCTION,
        LIVINGROOM_BOSS,
        NEW_GAME,
        LIVINGROOM_COMPLETE,
    }
}
