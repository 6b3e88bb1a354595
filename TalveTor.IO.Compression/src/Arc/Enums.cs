/*
 * Enumerations for archive info, file info and record version types, each numbered implicitly from
 * zero by position.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace TalveTor.IO.Compression.Arc
{
    public enum ArchiveInfoType
    {
        Description,
        CreatorProgram,
        ModifierProgram
    }

    public enum FileInfoType
    {
        Description,
        LongName,
        ExtendedDateTime,
        Icon,
        Attributes
    }

    public enum VersionType
    {
        /// <summary>
        /// Being zero, this is the default of any unset VersionType.
        /// </summary>
        Unknown,
        EndOfFile,
        OldStyle,
        FileHeader,
        InfoItem,
        ControlItem
    }
}
