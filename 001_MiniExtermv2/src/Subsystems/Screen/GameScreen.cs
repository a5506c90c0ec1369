/*********************************************************************************************\
* Boilerplate code that acts an as interface for the level screens
* and the menu screens
* 
\********************************************************************************************/

using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MiniExterm_v2.Entities;

namespace MiniExterm_v2.Subsystems.Screen
{
    /// <summary>
    /// Incredibly bare bone screen abstract class 
    /// </summary>
	public abstract class GameScreen
	{
		#region Constructor
		protected GameScreen(){
		}//End constructor
		#endregion

		#region Getters/Setters
        protected string screenName;
        /// <summary>
        /// Nothing shown here creates this list, so it must be assigned before AddEntity or
        /// UnloadContent, or those throw.
        /// </summary>
        public List<Entity> entities;
        public string ID
        {
            get { return screenName; }
            set { }
        }
		#endregion

		#region Public Methods

        /// <summary>
        /// Loads the contents required for the screen
        /// This should normally contain model, sprite, audio and other asset loading
        /// Virtual to be overridden in derived classes
        /// </summary>
        public virtual void LoadContent()
        {
            
        }
        //End LoadContent
        /// <summary>
        /// Unloads the contents required for the screen
        /// Virtual to be overridden in derived classes
        /// </summary>
        public virtual void UnloadContent()
        {
            // Overrides should call base so entities are unloaded and released.
            foreach(Entity e in entities)
            {
                e.Unload();
            }
            // Clearing after the loop is required, because changing the list inside foreach throws
            // InvalidOperationException.
            entities.Clear();

        }//End Unload content
        public void AddEntity(Entity e)
        {
            entities.Add(e);
        }
		#endregion
    }//End class GameScreen
}//End namespace MiniExterm_v2.Subsystems.Screen
