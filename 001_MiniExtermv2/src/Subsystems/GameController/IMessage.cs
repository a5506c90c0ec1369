using System;

namespace MiniExterm_v2.Subsystems.GameController
{
    /// <summary>
    /// Basic message class that can be extended to customized messages,
    /// every message carries a group and a type
    /// </summary>
    public class IMessage
    {
        private MESSAGE_TYPE type;
        private MESSAGE_GROUP group;

        /// <summary>
        /// Subclasses fix the group and type pair through this constructor.
        /// </summary>
        public IMessage(MESSAGE_GROUP group, MESSAGE_TYPE type)
        {
            this.group = group;
            this.type = type;
        }

        /// <summary>
        /// Both setters allow the group and type to change after construction, so handlers should
        /// read them when handling.
        /// </summary>
        public MESSAGE_GROUP Group
        {
            get { return group; }
            set { group = value; }
        }

        public MESSAGE_TYPE Type
        {
            get { return type; }
            set { type = value; }
        }
    }//End class IMessage
}//End namespace MiniExterm_v2.Subsystems.GameController
