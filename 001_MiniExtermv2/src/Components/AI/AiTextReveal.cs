/*
 * Shows a string on a GxText a few letters at a time. Each Update adds game time to a total clock.
 * Once that clock passes startTime, a second clock runs until it has earned at least one whole
 * letter. Then the shown prefix grows, the sound plays and the second clock restarts. Reaching the
 * full length sets done, and the text is not touched after that.
 */
using Microsoft.Xna.Framework;
using MiniExterm_v2.Components.Graphics;
using MiniExterm_v2.Subsystems.AI;
using MiniExterm_v2.Subsystems.Audio;
using MiniExterm_v2.Subsystems.GameController;
using MiniExterm_v2.Subsystems.Graphics;

namespace MiniExterm_v2.Components.AI
{
    public class AiTextReveal : IAiComponent
    {
        int start;
        int end;
        int curr;
        int deltaPerSecond;
        GxText textGx;
        string text;
        long elapsed;
        long elapsed2;
        long startTime;
        bool done;
        bool countUp;
        int length;

        string sound;

        public AiTextReveal(GxText txt, string text, int lettersPerSecond, long startTime, string sound)
        {
            this.text = text;
            this.curr = this.start;
            this.deltaPerSecond = lettersPerSecond;
            this.textGx = txt;
            this.startTime = startTime;
            this.elapsed = 0;
            this.elapsed2 = 0;
            this.done = false;
            this.length = text.Length;
            this.sound = sound;
        }

        public override Vector3 GetPosition()
        {
            return GraphicsEngine.camera.Position;
        }

        public override void Update(GameTime time)
        {
            elapsed += time.ElapsedGameTime.Milliseconds;
            if (elapsed > startTime && !done)
            {
                elapsed2 += time.ElapsedGameTime.Milliseconds;
                // Letters earned since the last step. At 20 letters per second the rate is 0.02
                // per ms, so 16 ms frames give 0, 0, 0 and then 1 at 64 ms (1.28 truncated). The
                // leftover fraction is lost because elapsed2 goes back to zero.
                int amount = (int)((deltaPerSecond / 1000.0f) * elapsed2);
                if (amount > 0)
                    elapsed2 = 0;
                curr += amount;
                if (curr >= length)
                {
                    curr = length;
                    done = true;
                }
                // The sound plays once per frame that adds letters, not once per letter.
                if (amount > 0)
                    AudioManager.PlaySound(sound);
                textGx.Text = text.Substring(0, curr);
            }
        }

        public override void ProcessMessage(Subsystems.GameController.IMessage message)
        {
        }
    }
}
