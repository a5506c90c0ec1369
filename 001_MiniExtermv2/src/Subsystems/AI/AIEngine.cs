/*
 * Keeps AI components in a quad tree spanning ±50000 on X and Y and ±500 on Z. Each frame it
 * updates the registered ones; while Paused is set, only system components run.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.AI;
using MiniExterm_v2.Subsystems.Physics;

namespace MiniExterm_v2.Subsystems.AI
{
    /// <summary>
    /// Updates every registered AI component each frame; while paused only the system components
    /// </summary>
    public static class AIEngine
    {
        public static bool Paused { get; set; }

        public static QuadTree components = new QuadTree(5, new Vector3(-50000, -50000, -500), new Vector3(50000, 50000, 500), false);

        public static void RegisterComponent(IAiComponent c)
        {
            components.Add(c);
        }

        public static void UnregisterComponent(IAiComponent c)
        {
            components.Remove(c);
        }

        public static void Update(GameTime time)
        {
            // This iterates over a copy, so a component's Update can register or unregister
            // components without altering the collection being enumerated.
            foreach (IAiComponent c in components.Entities.ToList())
            {
                if (c.IsRegistered && (c.IsSystemComponent || !Paused))
                    c.Update(time);
            }
        }
    }
}
