namespace TalveTor.Fts.Common.Messages
{
    /// <summary>
    /// Characters with a meaning of their own in a message body.
    /// </summary>
    public static class FidoMessage
    {
        /// <summary>Starts a kludge (control-A) line.</summary>
        public const string ASCII_CTRL_A = "\x01";
    }
}
