using System.Collections.Generic;
using MiniExterm_v2.Components;

namespace MiniExterm_v2.Entities
{
    /// <summary>
    /// A game object: a set of components. A component is registered with its engine
    /// as soon as it is added; Unload unregisters them all. Dispose asks the screen
    /// manager to unload the entity on the next frame.
    /// </summary>
    public class Entity
    {
        private List<IComponent> components = new List<IComponent>();

        public bool Dispose { get; set; }

        public void AddComponent(IComponent c)
        {
            // Adding the same component twice is ignored, so it is never registered twice.
            if (components.Contains(c))
                return;
            components.Add(c);
            // A component that is already registered is not registered again.
            if (!c.IsRegistered)
                c.Register();
        }

        public void RemoveComponent(IComponent c)
        {
            // Unregisters only when the component really belonged to this entity.
            if (components.Remove(c) && c.IsRegistered)
                c.UnRegister();
        }

        /// <summary>
        /// Returns the first component assignable to T, in the order the components were added.
        /// </summary>
        public T GetComponent<T>() where T : IComponent
        {
            foreach (IComponent c in components)
            {
                if (c is T)
                    return (T)c;
            }
            return null;
        }

        public void Unload()
        {
            foreach (IComponent c in components)
            {
                if (c.IsRegistered)
                    c.UnRegister();
            }
            components.Clear();
        }
    }
}
