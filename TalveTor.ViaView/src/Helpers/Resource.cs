namespace TalveTor.ViaView.Helpers
{
    /// <summary>
    /// The messages of the packet header dialogs.
    /// </summary>
    public static class Resource
    {
        /// <summary>
        /// The {0} placeholders take the packet's name; titles have none and are shown as they
        /// stand.
        /// </summary>
        public const string InvalidPacketHeaderMessage = "'{0}' has no packet header that can be edited.";
        public const string InvalidPacketHeaderTitle = "Invalid packet header";
        public const string PacketDoesNotExistMessage = "The packet '{0}' does not exist.";
        public const string ConvertPacketTitle = "Convert packet";
    }
}
