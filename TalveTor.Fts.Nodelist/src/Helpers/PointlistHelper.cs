/*
 * Reads a pointlist text file into BossNodes. Each line starting with "Boss" (any case) opens a
 * new boss node whose address is the second comma-separated field, and later lines are parsed as
 * LineItem entries and added to that node. A running address holds the boss address and takes each
 * entry's point number before being copied into the entry. Load clears earlier results first and
 * returns true only when the whole file is read without an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Nodelist.Models;

using TalveTor.Logging;

namespace TalveTor.Fts.Nodelist.Helpers
{
    public class PointlistHelper
    {
        protected ILogger Logger { get; private set; }
        public List<BossNode> BossNodes { get; private set; }

        public PointlistHelper(ILogger logger)
        {
            Logger = logger;
            BossNodes = new List<BossNode>();
        }

        public bool Load(string fileName)
        {
            // Clearing first means a failed load leaves an empty or partial list rather than the
            // previous file's nodes.
            BossNodes.Clear();

            if (!File.Exists(fileName))
            {
                Logger.LogError("Pointlist file \"{0}\" not found", fileName);
                return false;
            }

            // Counts every line read, skipped ones included, so log messages refer to physical
            // lines of the file.
            int lineNumber = 0;
            bool result = false;

            try
            {
                using (var reader = new StreamReader(fileName))
                {
                    Logger.LogDebug("Loading pointlist from file \"{0}\"...", fileName);

                    BossNode node = null;

                    var currentAddr = FtsAddress.Empty;

                    while (reader.Peek() >= 0)
                    {
                        lineNumber++;
                        string line = reader.ReadLine().Trim();

                        if ((line == null) || (line.Length == 0) || line.StartsWith(";") || (line[0] == 0x1a))
                            continue;

                        if (line.ToUpper().StartsWith("BOSS"))
                        {
                            // For "Boss,1:2/3", addrTokens[1] is "1:2/3"; a Boss line with no
                            // comma throws, and the catch below makes Load return false.
                            string[] addrTokens = line.Split(',');

                            node = new BossNode
                            {
                                Address = new FtsAddress(addrTokens[1])
                            };

                            BossNodes.Add(node);
                            currentAddr.CopyFrom(node.Address);
                        }
                        else
                        {
                            // Entries before the first Boss line have no node to belong to and are
                            // dropped.
                            if (node == null)
                                continue;

                            LineItem li = new LineItem();
                            // result is overwritten per entry, but is set to true after the loop,
                            // so a last line that fails to parse does not change the return value.
                            result = li.Parse(line);

                            if (result)
                            {
                                // Only the point changes between entries, so each entry gets the
                                // current boss address with its own point number.
                                currentAddr.Point = li.Number.Value;
                                li.Address.CopyFrom(currentAddr);

                                node.Items.Add(li);
                            }
                            else
                            {
                                Logger.LogDebug("Entry #{0} ({1}) is not pointlist entry", lineNumber, fileName, line);
                                continue;
                            }
                        }
                    }

                    reader.Close();

                    Logger.LogDebug("Pointlist loaded: {0}", Path.GetFileName(fileName));
                    // This count is of boss nodes, not of point entries.
                    Logger.LogDebug("Total items loaded: {0}", BossNodes.Count);

                    result = true;
                }
            }
            catch (Exception ex)
            {
                // An exception skips the result = true step, so Load returns false and keeps the
                // nodes read before the failing line.
                Logger.LogError(ex, "Could not parse entry #{0} of file \"{1}\"", lineNumber, fileName);
            }

            return result;
        }
    }
}
