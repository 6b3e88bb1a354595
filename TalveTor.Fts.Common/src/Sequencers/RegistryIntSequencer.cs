using System;
using TalveTor.Fts.Common.Interfaces;
using Microsoft.Win32;

namespace TalveTor.Fts.Common.Sequencers
{
    /// <summary>
    /// Registry based integer sequencer.
    /// </summary>
    /// <remarks>
    /// Uses HKEY_CURRENT_USER root.
    /// </remarks>
    public class RegistryIntSequencer : IIntSequencer
    {
        /// <summary>
        /// Shared lock guarding the read-increment-write of the counter.
        /// </summary>
        private static readonly object s_SyncObj = new object();

        /// <summary>
        /// Registry root key.
        /// </summary>
        /// <remarks>
        /// e.g. SOFTWARE\TALVETOR\Fts\
        /// </remarks>
        protected string RootKey { get; private set; }
        
        /// <summary>
        /// Registry subkey.
        /// </summary>
        /// <remarks>
        /// e.g. IntSequencer1
        /// </remarks>
        protected string SubKey { get; private set; }

        /// <summary>
        /// Registry value name.
        /// </summary>
        /// <remarks>
        /// e.g. LastCount
        /// </remarks>
        protected string ValueName { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="rootKey">e.g. SOFTWARE\TALVETOR\Fts\</param>
        /// <param name="subKey">e.g. IntSequencer1</param>
        /// <param name="valueName">e.g. LastCount</param>
        public RegistryIntSequencer(string rootKey,
                                    string subKey,
                                    string valueName)
        {
            RootKey = rootKey;
            SubKey = subKey;
            ValueName = valueName;
        }

        /// <summary>
        /// Next value. Automatically increases after every read.
        /// </summary>
        public int NextValue
        {
            get
            {
                int next = 1;
                // The lock is static, so it serialises every instance in this process. It does not
                // coordinate with other processes that use the same registry value.
                object syncObj = s_SyncObj;
                lock (syncObj)
                {
                    // Returns null when the key or value is absent, and that null is treated as a
                    // fresh counter.
                    object o = Registry.GetValue(string.Format(@"HKEY_CURRENT_USER\{0}\{1}", RootKey, SubKey), ValueName, null);
                    
                    // Past value exists. Do not overwrite. Increment value.
                    if (o != null)
                    {
                        // The stored value is the next number to hand out, not the last one handed
                        // out.
                        next = Convert.ToInt32(o);

                        // Do not rollover
                        if (next == int.MaxValue)
                            next = 1;
                    }

                    // Save new counter value
                    Registry.SetValue(string.Format(@"HKEY_CURRENT_USER\{0}\{1}", RootKey, SubKey), ValueName, next + 1);
                }
                // On first use this returns 1 and stores 2. After int.MaxValue is reached it also
                // returns 1 and stores 2, so the counter never overflows.
                return next;
            }
        }
    }
}
