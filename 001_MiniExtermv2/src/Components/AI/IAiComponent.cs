/*********************************************************************************************\
* Standard component interface abstract class
* 
* What should all components in this game should look like
* 
* Update should be called by the controller to update all components of a particular type
* Register should be called whenever we want a component to register itself with the 
* system controller
* Unregister does the opposite of register (for system controllers)
* 
* 
* A monolithic class could still extend IComponent and implement update,register, etc
* if it is not meant to be run with the controller
* 
* The monolithic class's components ineritted might be for a natural flow of data, where
* the primary benefit of encapsulation working very similiarly to sql where joins/normalization
* techniques elliminate poor data propogation and redundant data
* 
\********************************************************************************************/

using Microsoft.Xna.Framework;
using MiniExterm_v2.Subsystems.AI;

namespace MiniExterm_v2.Components.AI
{
    /// <summary>
    /// Base for AI components; registering also adds the component to AIEngine, and it must report
    /// a position.
    /// </summary>
    public abstract class IAiComponent : IComponent,IPositional
    {
        public bool IsSystemComponent { get; set; }
        public abstract void Update(GameTime time);

        public IAiComponent() { IsSystemComponent = false; IsPositionIndependant = false; }
        public IAiComponent(bool system) { IsSystemComponent = true; }

        public override void Register() 
        {
            // The registered flag is set before AIEngine sees the component.
            base.Register();
            AIEngine.RegisterComponent(this);
        }
        public override void UnRegister() 
        {
            // The flag is cleared first, then the component is removed from AIEngine.
            base.UnRegister();
            AIEngine.UnregisterComponent(this);
        }

        public bool IsPositionIndependant { get; set; }
        public abstract Vector3 GetPosition();
       
    }//End class
}//End namespace MiniExterm_v2.Components.AI
