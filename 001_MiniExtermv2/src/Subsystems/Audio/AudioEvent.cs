using MiniExterm_v2.Subsystems.GameController;

namespace MiniExterm_v2.Subsystems.Audio
{
    /// <summary>
    /// Holds Event information for an AudioTrack
    /// </summary>
    public class AudioEvent
    {
        /// <summary>
        /// Time In Millis into the audio track that this event is fired
        /// </summary>
        public long timeMillis;
        /// <summary>
        /// The message that the event emits
        /// </summary>
        public IMessage message;

        /// <summary>
        /// Instantiate a new AudioEvent
        /// </summary>
        /// <param name="message">The message the event emits</param>
        /// <param name="timeMillis">Time into the track that the event should fire</param>
        public AudioEvent(IMessage message, long timeMillis)
        {
            // Parameters come message first, then time, the reverse of the field order. The types
            // differ, so swapped arguments won't compile.
            this.message = message;
            this.timeMillis = timeMillis;
        }
    }
}
