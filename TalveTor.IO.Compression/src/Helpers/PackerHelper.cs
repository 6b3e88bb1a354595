/*
 * Picks the packer for an archive stream by trying each known format in turn.
 */
using System;
using System.IO;
using TalveTor.Logging;
using TalveTor.IO.Compression.Interfaces;
using TalveTor.IO.Compression.Zip;
using TalveTor.IO.Compression.Lha;
using TalveTor.IO.Compression.Rar5;
using TalveTor.IO.Compression.Rar4;
using TalveTor.IO.Compression.Pak;
using TalveTor.IO.Compression.Arj;
using TalveTor.IO.Compression.Arc;
using TalveTor.IO.Compression.Zoo;

namespace TalveTor.IO.Compression.Helpers
{
    public class PackerHelper
    {
        private Type[] packerTypes;

        public PackerHelper(ILogger logger)
        {
            // Array order is the order formats are tried; if two signatures could both match, the
            // earlier type wins.
            this.packerTypes = new Type[] {
                               typeof(ZipPacker),
                               typeof(LhaPacker),
                               typeof(PakPacker),
                               typeof(ArcPacker),
                               typeof(Rar4Packer),
                               typeof(Rar5Packer),
                               typeof(ArjPacker),
                               typeof(ZooPacker)
                           };
            this.Logger = logger;
        }

        public IPacker DetermineFormat(Stream stream)
        {
            foreach(Type type in this.packerTypes)
            {
                // Each type needs a public constructor taking an ILogger; a fresh instance is made
                // for every candidate on every call.
                IPacker packer = Activator.CreateInstance(type, this.Logger) as IPacker;
                if(packer.FormatMatches(stream))
                {
                    return packer;
                }
            }

            // Null means no listed format recognised the stream.
            return null;
        }

        protected ILogger Logger { get; private set; }
    }
}
