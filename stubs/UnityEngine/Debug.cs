// Stand-in for the Unity engine: Debug (the console, here standard output with a prefix per kind;
// each line also goes to Application.logMessageReceived) and UnityEngine.Assertions.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    public static class Debug
    {
        private static readonly object sync = new object();

        public static void Log(object message)
        {
            Write("[log] ", message, LogType.Log, "");
        }

        public static void LogWarning(object message)
        {
            Write("[warning] ", message, LogType.Warning, "");
        }

        public static void LogError(object message)
        {
            Write("[error] ", message, LogType.Error, "");
        }

        public static void LogException(Exception exception)
        {
            Write("[exception] ", exception.GetType().Name + ": " + exception.Message, LogType.Exception, exception.StackTrace ?? "");
        }

        private static void Write(string prefix, object message, LogType type, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (sync)
            {
                Console.Out.WriteLine(prefix + text + (type == LogType.Exception ? "\n" + stackTrace : ""));
                Console.Out.Flush();
            }
            Application.Log(text, stackTrace, type);
        }
    }
}

namespace UnityEngine.Assertions
{
    /// <summary>The game names this namespace but calls none of its assertions.</summary>
    public static class Assert
    {
    }
}
