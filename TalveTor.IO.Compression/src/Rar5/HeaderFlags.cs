using System;

namespace TalveTor.IO.Compression.Rar5
{
    /// <summary>
    /// Bit masks of header block flags
    /// </summary>
    [Flags]
    public enum HeaderFlags
    {
        ExtraAreaPresent = 0x01,            // extra area is present in block
        DataAreaPresent = 0x02,             // data area is present after block (and extra area)
        SkipWhenUpdating = 0x04,            // skip unknown block when updating archive
        /// <summary>
        /// Together with DataAreaNext this marks a file that is split across volumes; a middle part
        /// carries both bits.
        /// </summary>
        DataAreaFromPrevious = 0x08,        // presence of data area from previous archive (RAR4 SPLIT_BEFORE analog)
        DataAreaNext = 0x10,                // a data area, passing to next archive (RAR4 SPLIT_AFTER analog)
        BlockDependsOnPreceeding = 0x20,    // block depends on preceeding file block. in file header - block with data area (RAR4 SOLID file flag analog)
        PreserveIfHostModified = 0x40       // preserve block if file updated, used for SFX archive module
    }
}
