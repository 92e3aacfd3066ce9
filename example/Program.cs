using System;
using UnityEngine;

namespace example
{
    public static class Program
    {
        /// <summary>
        /// Builds the scene and runs the frames until the program quits.
        /// </summary>
        public static int Main(string[] args)
        {
            Scene.Build();
            int frames = EngineLoop.RunUntilQuit();
            Console.WriteLine("quit after " + frames + " frame(s)");
            return 0;
        }
    }
}
