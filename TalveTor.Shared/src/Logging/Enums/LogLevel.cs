namespace TalveTor.Logging.Enums
{
    /// <summary>
    /// The levels of a log message, lowest first; a logger writes the messages at or above its own level.
    /// </summary>
    public enum LogLevel
    {
        Trace = 0,
        Debug = 1,
        Information = 2,
        Warning = 3,
        Error = 4,
        None = 5
    }
}
