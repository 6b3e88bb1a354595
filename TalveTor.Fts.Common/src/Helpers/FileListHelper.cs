/*
 * Reads a text list of areas into Items, one FileListItem for each line that parses, and skips
 * blank lines and lines starting with ';' or '#'. Each Load call replaces the previous contents,
 * and the missing-file, per-line and exception messages go to the logger.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TalveTor.Fts.Common.Consts;
using TalveTor.Fts.Common.Types;
using TalveTor.Logging;

namespace TalveTor.Fts.Common.Helpers
{
    public class FileListHelper
    {
        public FileListHelper(ILogger logger)
        {
            Logger = logger;
            Items = new List<FileListItem>();
        }

        public bool Load(string fileName)
        {
            // Items is cleared before the existence check, so a missing file leaves Items empty
            // rather than holding an earlier list.
            Items.Clear();

            if (!File.Exists(fileName))
            {
                Logger.LogError("Filelist file does not exist. <{0}>", fileName);
                return false;
            }

            // Every physical line is counted, skipped ones included, so the logged number matches
            // the line in the file.
            int lineNo = 0;
            var ok = false;
            try
            {
                using (var reader = new StreamReader(fileName))
                {
                    Logger.LogDebug("Load: Loading <{0}>", fileName);

                    while (reader.Peek() >= 0)
                    {
                        lineNo++;

                        var line = reader.ReadLine();
                        if (string.IsNullOrEmpty(line) || line.StartsWith(";") || line.StartsWith("#"))
                        {
                            continue;
                        }

                        var flItem = new FileListItem();
                        ok = flItem.Parse(line);
                        if (ok)
                        {
                            Items.Add(flItem);
                        }
                        else
                        {
                            Logger.LogDebug(string.Format("[{0}] Parse failed for <{1}> ({2})", lineNo, fileName, line));
                        }
                    }

                    Logger.LogDebug("Load: Loaded <{0}> areas", Items.Count);

                    reader.Close();

                    Logger.LogDebug("Load: Loaded (<{0}>)", Path.GetFileName(fileName));
                }

                // This is set whatever the per-line results were, so a file where no line parses
                // still returns true. Only a missing file or an exception gives false, and after
                // an exception Items keeps the lines parsed before it.
                ok = true;
            }
            catch (Exception e)
            {
                Logger.LogError(e, "[{0}] Filelist file read exception. {1}", lineNo, fileName);
            }

            return ok;
        }

        protected ILogger Logger { get; private set; }

        public List<FileListItem> Items { get; private set; }
    }
}
