using System;
using System.Diagnostics;
using TalveTor.Logging;

namespace TalveTor.ViaView.Helpers
{
    /// <summary>
    /// Runs an external program, such as an unpacker, and waits a limited time for it.
    /// </summary>
    public class ProcessHelper
    {
        private readonly ILogger logger;

        public ProcessHelper(ILogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Starts the program and waits up to timeout milliseconds. Returns its exit code, or -1
        /// when it could not start or did not end in time (it is then killed).
        /// </summary>
        public int StartWaitForExit(ProcessStartInfo startInfo, int timeout)
        {
            try
            {
                using (var process = Process.Start(startInfo))
                {
                    if (process == null)
                        return -1;
                    if (process.WaitForExit(timeout))
                        return process.ExitCode;

                    logger.LogWarning("'{0} {1}' did not end within {2} ms", startInfo.FileName, startInfo.Arguments, timeout);
                    process.Kill();
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Could not run '{0} {1}'", startInfo.FileName, startInfo.Arguments);
            }
            return -1;
        }
    }
}
