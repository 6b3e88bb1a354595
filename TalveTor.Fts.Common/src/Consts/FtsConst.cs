/*
 * Holds shared numeric settings: lower and upper bounds for the zone, net, node and point parts of
 * an address, and a table of single-bit masks. The static constructor fills them once, and every
 * bound spans the full UInt16 range of 0 to 65535.
 */
using System;

namespace TalveTor.Fts.Common.Consts
{
    public class FtsConst
    {
        public static UInt16 AddressMaxZone;
        public static UInt16 AddressMinZone;
        public static UInt16 AddressMaxNet;
        public static UInt16 AddressMinNet;
        public static UInt16 AddressMaxNode;
        public static UInt16 AddressMinNode;
        public static UInt16 AddressMaxPoint;
        public static UInt16 AddressMinPoint;
        /// <summary>
        /// Entry i is 2 to the power i, so index 3 is 8 and index 15 is 32768, covering each bit of
        /// a UInt16.
        /// </summary>
        public static UInt16[] U16Flags;

        static FtsConst()
        {
            AddressMaxZone = UInt16.MaxValue;
            AddressMinZone = UInt16.MinValue;
            AddressMaxNet = UInt16.MaxValue;
            AddressMinNet = UInt16.MinValue;
            AddressMaxNode = UInt16.MaxValue;
            AddressMinNode = UInt16.MinValue;
            AddressMaxPoint = UInt16.MaxValue;
            AddressMinPoint = UInt16.MinValue;
            U16Flags = new UInt16[]
            {
                1, 2, 4, 8, 16, 32, 64, 128, 256, 512, 1024, 2048, 4096, 8192, 16384, 32768
            };
        }
    }
}
