using System;
using System.Diagnostics.CodeAnalysis;

namespace TalveTor.IO.Compression.Arj
{
    /// <summary>
    /// Values for the main header flag field.
    /// </summary>
    [Flags]
    public enum MainFlags : int
    {
        /// <summary>
        /// These are single bits, so a header can carry several at once; test each one with a
        /// bitwise AND.
        /// </summary>
        GARBLED_FLAG  = 0x01, //Set if encrypted
        ANSIPAGE_FLAG = 0x02, //Set if Code Page Indicator Field present
        VOLUME_FLAG   = 0x04, //Set if Volume Number Field present
        ARJPROT_FLAG  = 0x08, //Obsolete data-recovery level indicator
        PATHSYM_FLAG  = 0x10, //No longer used. Path symbol appended to DIR
        BACKUP_FLAG   = 0x20, //Archive made by interactive backup program
        SECURED_FLAG  = 0x40, //digital signature
        ALTNAME_FLAG  = 0x80  //No longer used. Directory in system (/, $, ., etc)
    }

    /// <summary>
    /// Values for the main header host OS value field.
    /// </summary>
    public enum MainHostOS : int
    {
        /// <summary>
        /// Numbering matches FileHostOS one for one, so a value can be cast between the two enums.
        /// </summary>
        MSDOS    = 0,   //DOS, Windows 3.x
        PRIMOS   = 1,
        UNIX     = 2,
        AMIGA    = 3,
        MAC_OS   = 4,
        OS_2     = 5,
        APPLE_GS = 6,
        ATARI_ST = 7,
        NEXT     = 8,
        VAX_VMS  = 9,
        WIN95    = 10,   //Windows 95, Win 98
        WIN32    = 11    //Windows NT
    }

    /// <summary>
    /// Values for the file header flag field.
    /// </summary>
    [Flags]
    public enum FileFlags : int
    {
        GARBLED_FLAG = 0x01, //Set if encrypted
        VOLUME_FLAG  = 0x04, //Set if Volume Number Field present (when file spans multiple volumes)
        EXTFILE_FLAG = 0x08, //Set if Extended File Position Field present (when file spans multiple volumes)
        PATHSYM_FLAG = 0x10, //No longer used. Path symbol appended to DIR
        /// <summary>
        /// Same bit value as the main header backup flag, but here it marks single files.
        /// </summary>
        BACKUP_FLAG  = 0x20  //File mod date of 31 Dec 1999 denotes archive created with backup option.
    }

    /// <summary>
    /// Values for the file header host OS value field.
    /// </summary>
    public enum FileHostOS : int
    {
        /// <summary>
        /// Keep these values in step with MainHostOS; both read the same host OS byte layout.
        /// </summary>
        MSDOS    = 0,   //DOS/Win3.x
        PRIMOS   = 1,
        UNIX     = 2,
        AMIGA    = 3,
        MAC_OS   = 4,
        OS_2     = 5,
        APPLE_GS = 6,
        ATARI_ST = 7,
        NEXT     = 8,
        VAX_VMS  = 9,
        WIN95    = 10,   //Windows 95, Win 98
        WIN32    = 11    //Windows NT
    }
}
