using System;
using System.Linq;
using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Components
{
    /// <summary>
    /// Basic component class for the game's complete ECS implementation
    /// 
    /// Every component should extend this class to ensure variation in 
    /// the ability to create components with other ones, using the underlying engine
    /// </summary>
    public abstract class IComponent
    {
        
        //Our basic method that all derived classes must implement
        public abstract void ProcessMessage(IMessage message);
        
        /// <summary>
        /// Changed only through Register and UnRegister, so overrides must call base to keep it
        /// accurate.
        /// </summary>
        private bool isRegistered;

        /// <summary>
        /// Returns true if this component has been registered
        /// </summary>
        public bool IsRegistered { get { return isRegistered; } }
        public IComponent() { }

        /// <summary>
        /// Destroys this component, Note this will only work properly if
        /// the item has been removed from the EntityManager/Entity 
        /// (via call to EntityManager.DestroyEntity();
        /// </summary>
        ~IComponent()
        {
            // This only logs. Nothing is unregistered here, so a registered component stays known
            // to its engine until UnRegister is called.
            if (IsRegistered)
                System.Console.WriteLine("ERROR: A component is beind destroyed without being unregistered");
        }

        /// <summary>
        /// Registers this component to its associated subcomponent
        /// For inherited classes use this along with other components
        /// base.Regsiter() at the end of each method
        /// </summary>
        public virtual void Register() { isRegistered = true; }
        /// <summary>
        /// Unregisters this component with its respective controller/manager
        /// All that this should do is set is Registered to false
        /// Note: inherited classes should call this with a
        /// base.UnRegister() at the end of each inheritted class's unregister
        /// </summary>
        public virtual void UnRegister() { isRegistered = false; }
        
    }//End class IComponent
}//End namespace MiniExterm_v2.Components
