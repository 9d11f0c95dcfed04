// The start: does what the Unity player does for the game's scripts. It keeps the build's scene
// list, loads scene 0 and runs frames, taking the player's input as typed lines (see README).
using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var session = new Session();
            session.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!session.Run(line)) break;
            }
            return 0;
        }
    }
}
