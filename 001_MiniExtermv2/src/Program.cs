namespace MiniExterm_v2
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            using (MiniExtermV2 game = new MiniExtermV2())
            {
                // Set before Run so code running inside the game loop can reach it.
                MiniExtermV2.Self = game;
                game.Run();
            }
        }
    }
}
