using System;

namespace TalveTor.Logging
{
    /// <summary>
    /// Writes the program's diagnostic messages. The format arguments follow String.Format.
    /// </summary>
    public interface ILogger
    {
        void Start();
        void Stop();
        void LogTrace(Exception ex, string format, params object[] args);
        void LogDebug(string format, params object[] args);
        void LogInformation(string format, params object[] args);
        void LogWarning(string format, params object[] args);
        void LogError(string format, params object[] args);
        void LogError(Exception ex, string format, params object[] args);
    }
}
