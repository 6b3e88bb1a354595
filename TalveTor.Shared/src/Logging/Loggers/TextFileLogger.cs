using System;
using System.IO;
using TalveTor.Logging.Enums;

namespace TalveTor.Logging.Loggers
{
    /// <summary>
    /// Appends dated lines to a text file, from Start to Stop, for the messages at or above its level.
    /// </summary>
    public class TextFileLogger : ILogger
    {
        readonly object sync = new object();
        readonly string path;
        readonly LogLevel level;
        StreamWriter writer;

        public TextFileLogger(string path, LogLevel level)
        {
            this.path = path;
            this.level = level;
        }

        public void Start()
        {
            lock (sync)
            {
                // A second Start keeps the writer that is already open. The file is opened for
                // append, so earlier lines stay.
                if (writer == null)
                    writer = new StreamWriter(path, true) { AutoFlush = true };
            }
        }

        public void Stop()
        {
            lock (sync)
            {
                // Stop may be called more than once. Until the next Start, writes are dropped
                // silently.
                if (writer != null)
                    writer.Dispose();
                writer = null;
            }
        }

        public void LogTrace(Exception ex, string format, params object[] args) { Write(LogLevel.Trace, ex, format, args); }
        public void LogDebug(string format, params object[] args) { Write(LogLevel.Debug, null, format, args); }
        public void LogInformation(string format, params object[] args) { Write(LogLevel.Information, null, format, args); }
        public void LogWarning(string format, params object[] args) { Write(LogLevel.Warning, null, format, args); }
        public void LogError(string format, params object[] args) { Write(LogLevel.Error, null, format, args); }
        public void LogError(Exception ex, string format, params object[] args) { Write(LogLevel.Error, ex, format, args); }

        void Write(LogLevel level, Exception ex, string format, object[] args)
        {
            // The level check comes before formatting, so filtered messages never run
            // String.Format.
            if (level < this.level)
                return;
            // Without arguments the format is written as it is, so braces in a plain message do
            // not throw.
            string message = args == null || args.Length == 0 ? format : String.Format(format, args);
            // One lock covers both lines, so an exception's text stays right after its own message
            // when several threads log at once.
            lock (sync)
            {
                if (writer == null)
                    return;
                writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, message);
                if (ex != null)
                    writer.WriteLine(ex);
            }
        }
    }
}
