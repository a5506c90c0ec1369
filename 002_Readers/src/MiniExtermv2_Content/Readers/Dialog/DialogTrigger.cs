/*
 * Holds one dialog trigger and reads it from compiled content as three Int32 values (origin X,
 * origin Y, radius), two strings (text, portrait) and a final Int32 duration, in that fixed order.
 */
using Microsoft.Xna.Framework.Content;

namespace MiniExterm_v2_Content.Readers.Dialog
{
    public class DialogTrigger
    {
        public int OriginX { get; set; }

        public int OriginY { get; set; }

        public int Radius { get; set; }

        public string Text { get; set; }
        public string Portrait { get; set; }

        public int Duration { get; set; }

		public class DialogTriggerReader : ContentTypeReader<DialogTrigger>
        {
            /// <summary>
            /// Each read consumes bytes in the order the content writer emitted them, so moving any
            /// line shifts every later field.
            /// </summary>
            protected override DialogTrigger Read(ContentReader input, DialogTrigger existingInstance)
			{
                var result = new DialogTrigger();
                result.OriginX = input.ReadInt32();
                result.OriginY = input.ReadInt32();
                result.Radius = input.ReadInt32();

                result.Text = input.ReadString();
                result.Portrait = input.ReadString();

                result.Duration = input.ReadInt32();

				return result;
			}
		}
	}
}
