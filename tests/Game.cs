using System;
using System.IO;
using coreSystem;
using UnityEngine;

namespace Tests
{
    /// <summary>
    /// Starts the program through the example's scene builder, with the store stand-in set to owned.
    /// </summary>
    public static class Game
    {
        /// <summary>
        /// dataPath: the persistentDataPath to start with (a fresh temp folder when null), so a
        /// second start can read what the first one saved.
        /// </summary>
        public static ScriptParser Start(int frames = 600, string dataPath = null)
        {
            // The program an earlier test started is ended the way the engine ends it, so its
            // finalizers clear the state that outlives a scene (the scenario engine's lists).
            if (!EngineLoop.HasQuit)
            {
                UnityEngine.Application.Quit();
                try
                {
                    EngineLoop.Step();
                }
                catch (Exception)
                {
                }
            }
            EngineLoop.Reset();
            SteamManager.SetOwnedForTest(true);
            string dir = dataPath ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            UnityEngine.Application.SetPersistentDataPath(dir);
            GameObject app = example.Scene.Build();
            EngineLoop.Run(frames);
            return (ScriptParser)typeof(application.Application).GetField("m_scriptParser", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(app.GetComponent<application.Application>());
        }

        public static void Press(string action, int frames = 30)
        {
            Rewired.ReInput.Press(action);
            EngineLoop.Step();
            Rewired.ReInput.Release(action);
            EngineLoop.Run(frames);
        }
    }
}
