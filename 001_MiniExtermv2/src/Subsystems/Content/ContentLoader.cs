/*
 * A static wrapper around one shared XNA ContentManager. The content field must be assigned before
 * Load or RootDirectory is used.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;

namespace MiniExterm_v2.Subsystems.Content
{
    public class ContentLoader
    {
        public static ContentManager content;

        public static T Load<T>(string name)
        {
            return content.Load<T>(name);
        }

        public static string RootDirectory
        {
            get { return content.RootDirectory; }
        }
    }
}
