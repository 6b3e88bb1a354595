using System.IO;
using TalveTor.Logging;
using TalveTor.Logging.Enums;
using TalveTor.Logging.Loggers;

namespace TalveTor.Tests
{
    /// <summary>
    /// One started text file logger in the temporary folder, shared by the code under test.
    /// </summary>
    static class TestLog
    {
        static readonly ILogger logger = Start();

        public static ILogger Create() { return logger; }

        static ILogger Start()
        {
            var log = new TextFileLogger(Path.Combine(Path.GetTempPath(), "talvetor-tests.log"), LogLevel.Trace);
            log.Start();
            return log;
        }
    }
}
