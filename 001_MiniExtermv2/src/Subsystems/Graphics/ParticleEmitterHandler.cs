using System;
using System.Collections.Generic;
using MiniExterm_v2.Entities;
using MiniExterm_v2.Components.Physics;

namespace MiniExterm_v2.Subsystems.Graphics
{
    /// <summary>
    /// Updates the emitters of the grpahics engine
    /// </summary>
    public class ParticleEmitterHandler
    {
        /// <summary> The entity list of entities that have emitters. Emitter entities need to be trimmed when their effect ends.
        static List<Entity> emitterEntities = new List<Entity>();

        /// <summary> Add an entity to the list of emitters. Then it will be updated.
        public static void AddEmitter(Entity emitter)
        {
            // There is no duplicate check, so an entity added twice is held twice and unloaded
            // twice.
            emitterEntities.Add(emitter);
        }

        /// <summary> Unload every emitter entity and clear the list.
        public static void RemoveEmitters()
        {
            // Unload must not add to or remove from this list during the foreach, or enumeration
            // throws.
            foreach (Entity e in emitterEntities)
            {
                e.Unload();
            }
            emitterEntities.Clear();
        }

        /// <summary> Trim the emitters. Remove any entities that have ended.
        public static void Trim()
        {
            int count = 0;
            // The index advances only when nothing was removed, since RemoveAt shifts the next
            // entity into this slot.
            while (count < emitterEntities.Count)
            {
                if (emitterEntities[count].Dispose)
                {
                    //Unload this emitter.
                    emitterEntities[count].Unload();
                    emitterEntities.RemoveAt(count);
                }
                else
                {
                    count++;
                }
            }


        }

    }
}
