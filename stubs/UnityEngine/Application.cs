// Stand-in for the Unity engine's Application (UnityEngine): quit request, frame rate setting, focus and the persistent data folder.
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        private static string s_persistentDataPath;

        public static int targetFrameRate { get; set; } = -1;

        // The stand-in's window always has focus.
        public static bool isFocused
        {
            get { return true; }
        }

        // Folder for save files; created when read. Default: a folder under the system temp
        // folder; SetPersistentDataPath points it elsewhere.
        public static string persistentDataPath
        {
            get
            {
                string path = s_persistentDataPath ?? DefaultPersistentDataPath();
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // Stand-in only: sets the folder persistentDataPath returns (null restores the default).
        public static void SetPersistentDataPath(string path)
        {
            s_persistentDataPath = path;
        }

        // Ends the EngineLoop after the current frame; OnDestroy then runs on live behaviours.
        public static void Quit()
        {
            EngineLoop.RequestQuit();
        }

        private static string DefaultPersistentDataPath()
        {
            return Path.Combine(Path.GetTempPath(), "unity-standin", "persistentDataPath");
        }

        internal static void ResetState()
        {
            targetFrameRate = -1;
            s_persistentDataPath = null;
        }
    }
}
