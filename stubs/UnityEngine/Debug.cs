// Stand-in for the Unity engine's Debug and its logger switch (UnityEngine): messages go to the console only while unityLogger.logEnabled is true.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Log and LogWarning print to standard output, LogError to standard error, only while the
    /// shared logger's logEnabled is true.
    /// </summary>
    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    public static class Debug
    {
        private sealed class Logger : ILogger
        {
            public bool logEnabled { get; set; } = true;
        }

        private static readonly Logger s_logger = new Logger();

        public static ILogger unityLogger
        {
            get { return s_logger; }
        }

        public static void Log(object message)
        {
            if (s_logger.logEnabled)
            {
                Console.WriteLine(message);
            }
        }

        public static void LogWarning(object message)
        {
            if (s_logger.logEnabled)
            {
                Console.WriteLine("Warning: " + message);
            }
        }

        public static void LogError(object message)
        {
            if (s_logger.logEnabled)
            {
                Console.Error.WriteLine("Error: " + message);
            }
        }

        internal static void ResetState()
        {
            s_logger.logEnabled = true;
        }
    }
}
