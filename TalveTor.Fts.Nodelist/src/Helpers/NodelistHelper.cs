using TalveTor.Logging;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Nodelist.Enums;
using TalveTor.Fts.Nodelist.Models;
using System.IO;
using System;
using System.Collections.Generic;

namespace TalveTor.Fts.Nodelist.Helpers
{
    /// <summary>
    /// Implements an NodelistHelper class which can load a fidonet nodelist file.
    /// </summary>
    public class NodelistHelper
    {
        /// <summary>
        /// Logger object for logging purposes.
        /// </summary>
        protected ILogger Logger { get; private set; }
        /// <summary>
        /// InterestFlags in nodelist.
        /// </summary>
        public InterestFlags InterestFlags { get; private set; }
        /// <summary>
        /// List of LineItem objects
        /// </summary>
        public List<LineItem> Items { get; private set; }

        /// <summary>
        /// Initializes a new instance of the NodelistHelper class.
        /// </summary>
        /// <param name="logger">Logger object for logging purposes.</param>
        public NodelistHelper(ILogger logger)
        {
            Logger = logger;
            InterestFlags = new InterestFlags();
            Items = new List<LineItem>();
        }

        /// <summary>
        /// Gets fileName of the most recent updated file with nameMask filename mask.
        /// </summary>
        /// <param name="path">Directory with files.</param>
        /// <param name="nameMask">File name mask to find files.</param>
        /// <returns>fileName of the most recent updated file with nameMask filename mask.</returns>
        public string GetMostRecentFileName(string path, string nameMask)
        {
            // A missing folder or an empty mask gives an empty string instead of an exception.
            if(!Directory.Exists(path)) return string.Empty;
            if(string.IsNullOrEmpty(nameMask)) return string.Empty;
            string extension = Path.GetExtension(nameMask);
            // With no extension in the mask, every extension is matched; for example "NODELIST"
            // becomes "NODELIST.*".
            extension = string.IsNullOrEmpty(extension) ? ".*" : extension;
            string mask = Path.GetFileNameWithoutExtension(nameMask) + extension;
            string result = string.Empty;
            int extNum = 0;
            DateTime lastWriteTime = DateTime.MinValue;

            foreach(string fileName in Directory.EnumerateFiles(path, mask))
            {
                string ext = Path.GetExtension(fileName).TrimStart('.');
                // Only extensions of one to three digits qualify, such as ".123"; ".txt" and
                // ".1234" are skipped.
                if(!string.IsNullOrEmpty(ext) && (ext.Length <= 3))
                {
                    if(int.TryParse(ext, out extNum))
                    {
                        FileInfo fileInfo = new FileInfo(fileName);
                        // Files are compared by last write time, not by the number in the
                        // extension, so the most recently updated nodelist wins.
                        if(fileInfo.LastWriteTime > lastWriteTime)
                        {
                            lastWriteTime = fileInfo.LastWriteTime;
                            result = fileName;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads a Nodelist file.
        /// </summary>
        /// <param name="fileName">Filename of a Nodelist file.</param>
        /// <returns>True if file has been loaded successfully, false otherwise.</returns>
        public bool Load(string fileName)
        {
            // State is cleared before the existence check, so a failed load leaves the lists empty
            // instead of holding the last file.
            InterestFlags.Reset();
            Items.Clear();
            int LineNumber;
            bool res;
            if(!File.Exists(fileName))
            {
                Logger.LogError("Can't find Nodelist file <{0}>.", fileName);
                return false;
            }

            LineNumber = 0;
            res = false;
            try
            {
                using (StreamReader reader = new StreamReader(fileName))
                {
                    Logger.LogDebug("Parsing Nodelist file <{0}>...", fileName);
                    // Each line's address is built from the most recent Zone, Region/Host and node
                    // line before it, so lines must be processed in file order.
                    FtsAddress lastAddress = default(FtsAddress);
                    while ( reader.Peek() >= 0 )
                    {
                        LineNumber++;
                        // ReadLine cannot return null here, because Peek has already confirmed
                        // there is more data.
                        string line = reader.ReadLine().Trim();
                        // The first line is always treated as a header and never parsed, even if
                        // it looks like an entry.
                        if ( LineNumber == 1 ) // Handling file header comment only
                        {
                            Logger.LogDebug("Nodelist header: <{0}>", line);
                            continue;
                        }

                        if (string.IsNullOrEmpty(line) || (line[0] == 26)) continue; // 26 - Ctrl + Z at the end of nodelist file

                        if ( line.StartsWith(";") )
                        {
                            // Comment lines are fed to InterestFlags and never become items.
                            InterestFlags.Parse(line);
                            continue;
                        }

                        LineItem item = new LineItem();
                        // A line that fails to parse is logged and skipped; it does not change
                        // lastAddress.
                        res = item.Parse(line);
                        if ( res )
                        {
                            switch(item.Keyword.Value)
                            {
                                case Keyword.Empty: // Bare nodelist entry.
                                    lastAddress.Node = item.Number.Value;
                                    lastAddress.Point = 0;
                                    break;
                                case Keyword.Hub: // Hub Node address
                                case Keyword.Pvt: // Private node
                                case Keyword.Hold: // Hold request
                                case Keyword.Down: // Inactive address
                                    lastAddress.Node = item.Number.Value;
                                    lastAddress.Point = 0;
                                    break;
                                case Keyword.Region: // Selected region address
                                case Keyword.Host: // Host address
                                    lastAddress.Net = item.Number.Value;
                                    lastAddress.Node = 0;
                                    lastAddress.Point = 0;
                                    break;
                                case Keyword.Zone: // Zone address
                                    lastAddress.Zone = item.Number.Value;
                                    // A zone line also sets Net to the zone number, so "Zone,2"
                                    // gives 2:2/0 until a Region or Host line follows.
                                    lastAddress.Net = item.Number.Value;
                                    lastAddress.Node = 0;
                                    lastAddress.Point = 0;
                                    break;
                                default:
                                    break;
                            }
                            // The item gets a copy of the running address; changes made later to
                            // lastAddress do not affect items already stored.
                            item.Address.CopyFrom(lastAddress);
                            Items.Add(item);
                        }
                        else
                        {
                            Logger.LogDebug("Skipping line {0} <{2}> in Nodelist file <{1}>.", LineNumber, fileName, line);
                        }
                    }
                    Logger.LogDebug("Parsed <{0}> lines in Nodelist file.", Items.Count);

                    reader.Close();

                    Logger.LogDebug("{0} loaded successfully.", Path.GetFileName(fileName));
                    // Success does not depend on individual lines: skipped lines still give true,
                    // and only an exception gives false.
                    res = true;
                }
            }
            catch(Exception ex)
            {
                Logger.LogError(ex, string.Format("Exception while parsing nodelist file on line {0} of file <{1}>: ", LineNumber, fileName));
            }

            return res;
        }
    }
}
