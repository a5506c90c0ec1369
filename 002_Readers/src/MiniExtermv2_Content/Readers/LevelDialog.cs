/*
 * Holds a level's dialog triggers, read as one DialogTrigger array through ReadObject, with each
 * element parsed by the reader for DialogTrigger.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using MiniExterm_v2_Content.Readers;
using MiniExterm_v2_Content.Readers.Dialog;

namespace MiniExterm_v2_Content.Readers
{
    public class LevelDialog
    {
        /// <summary>
        /// Backing field for DialogTriggers. The property adds no checks, so a null or empty array
        /// passes through unchanged.
        /// </summary>
        private DialogTrigger[] triggers;
        
		public DialogTrigger[] DialogTriggers
        {
            get
            {
                return triggers;
            }
            set
            {
                triggers = value;
            }
        }
        
        public class LevelDialogReader : ContentTypeReader<LevelDialog>
		{
            protected override LevelDialog Read(ContentReader input, LevelDialog existingInstance)
			{
                var result = new LevelDialog();
                result.DialogTriggers = input.ReadObject<DialogTrigger[]>();

				return result;
			}
		}
	}
}
