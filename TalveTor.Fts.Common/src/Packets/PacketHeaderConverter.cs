namespace TalveTor.Fts.Common.Packets
{
    /// <summary>
    /// Copies what every header type holds, for the conversion constructors of the header structs.
    /// </summary>
    internal static class PacketHeaderConverter
    {
        internal static T Convert<T>(T target, IPacketHeader source) where T : IPacketHeader
        {
            target.OrigAddress = source.OrigAddress;
            target.DestAddress = source.DestAddress;
            target.DateTime = source.DateTime;
            target.ProductCode = source.ProductCode;
            target.Password = source.Password;
            target.MaxBaudRate = source.MaxBaudRate;
            return target;
        }
    }
}
