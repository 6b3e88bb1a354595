using System.Runtime.CompilerServices;

namespace TalveTor.IO.Compression.Rar5
{
    /// <summary>
    /// Holds the optional extra-area records of one RAR5 header; each property stays null until a
    /// record of that kind is assigned.
    /// </summary>
    public class ExtraAreas
    {
        // Properties
        public FileEncryptionRecord FileEncryption { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public FileHashRecord FileHash { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public FileTimeRecord FileTime { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public FileVersionRecord FileVersion { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public FileSystemRedirectionRecord FileSystemRedirection { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public UnixOwnerRecord UnixOwner { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        
        /// <summary>
        /// WinRAR and RAR use the name NTACL for service data, although it actually contains a security descriptor (SD)
        /// 		  in Windows and an ACL in other systems. Backup and NTFS alternate data streams are also stored
        /// 		  in this header as subdata streams.
        /// </summary>
        public ServiceDataRecord ServiceData { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        #region Construction

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtraAreas()
        {
            // Starts from the same all-null state that Reset gives, so a new instance and a reused
            // one look alike.
            Reset();
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            // Clearing every record lets one instance be reused for the next header without
            // carrying over records it does not have.
            this.FileEncryption = null;
            this.FileHash = null;
            this.FileTime = null;
            this.FileVersion = null;
            this.FileSystemRedirection = null;
            this.UnixOwner = null;
            this.ServiceData = null;
        }
    }
}
