/*
 * A ten-step table indexed from 0 to 9. Each step raises the multiplier by 0.1 and the time limit
 * by 200, from 1.0 with 1000 up to 1.9 with 2800. The array and its entries are public and
 * mutable, so any code can change the shared values.
 */
namespace MiniExterm_v2.Components.Player
{
    public class MultiplierLevels
    {
        public static Multiplier[] Levels = new Multiplier[10] {
            new Multiplier() { multiplier = 1f, timeLimit = 1000 },
            new Multiplier() { multiplier = 1.1f, timeLimit = 1200 },
            new Multiplier() { multiplier = 1.2f, timeLimit = 1400 },
            new Multiplier() { multiplier = 1.3f, timeLimit = 1600 },
            new Multiplier() { multiplier = 1.4f, timeLimit = 1800 },
            new Multiplier() { multiplier = 1.5f, timeLimit = 2000 },
            new Multiplier() { multiplier = 1.6f, timeLimit = 2200 },
            new Multiplier() { multiplier = 1.7f, timeLimit = 2400 },
            new Multiplier() { multiplier = 1.8f, timeLimit = 2600 },
            new Multiplier() { multiplier = 1.9f, timeLimit = 2800 },
        };

        public class Multiplier
        {
            public float timeLimit;
            public float multiplier;
        }
    }
}
