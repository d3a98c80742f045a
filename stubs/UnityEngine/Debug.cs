// Stands in for Unity's UnityEngine.Debug: one line per message on standard output (errors on standard error).
using System;

namespace UnityEngine
{
    public class Debug
    {
        static string Str(object message) => message == null ? "Null" : message.ToString();
        internal static void Write(LogType type, string text, string full = null)
        {
            var w = World.Current;
            w.logs.Add(full ?? text);
            if (type == LogType.Error || type == LogType.Exception || type == LogType.Assert)
            {
                w.errors.Add(full ?? text);
                Console.Error.WriteLine(text);
            }
            else Console.Out.WriteLine(text);
        }
        public static void Log(object message) { Write(LogType.Log, Str(message)); }
        public static void LogWarning(object message) { Write(LogType.Warning, Str(message)); }
        public static void LogError(object message) { Write(LogType.Error, Str(message)); }
        public static void LogException(Exception exception)
        {
            if (exception == null) { Write(LogType.Exception, "Null"); return; }
            string line = exception.GetType().FullName + ": " + exception.Message;
            Write(LogType.Exception, line, line + "\n" + exception.StackTrace);
        }
        /// <summary>
        /// These DrawLine and DrawRay overloads have empty bodies in this stub, so nothing is
        /// drawn. Unity draws the line or ray in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }
}
