/*
 * Loads the newest FTSKEYS file in a folder into a bindable list of FtsProdItem records.
 * GetMostRecentFileName picks the file with the highest numeric extension. Load calls it, clears
 * Items and DeterminedFileName, then reads that file line by line. Each line that is not blank and
 * does not start with ';' is parsed into an item. Items and DeterminedFileName are the state Load
 * rebuilds on each call. A failure while reading is logged, not thrown.
 */
using System;
using System.ComponentModel;
using System.Linq;
using TalveTor.Logging;
using System.IO;

namespace TalveTor.Fts.Common.Helpers
{
    public class FtsProdHelper
    {
        private ILogger logger;
        private string fileName;
        private BindingList<FtsProdItem> items;

        public FtsProdHelper(ILogger logger) {
            Logger = logger;
            DeterminedFileName = string.Empty;
            Items = new BindingList<FtsProdItem>();
        }

        /// <summary>
        /// Extensions that do not parse as integers are skipped: FTSKEYS.007 and FTSKEYS.012 give
        /// top 12 and the result "FTSKEYS.012" under path. If nothing parses, top stays 0 and
        /// "FTSKEYS.000" is returned even if no such file exists. PadLeft only widens, so 1234
        /// stays "1234".
        /// </summary>
        public string GetMostRecentFileName(string path) {
            int top = 0;
            int value = 0;

            foreach (string fileName in Directory.EnumerateFiles(path, "FTSKEYS.*")) {
				string ext = Path.GetExtension(fileName);
				if (string.IsNullOrEmpty(ext)) continue;

                ext = ext.Replace(".", "");

                if (int.TryParse(ext, out value)) {
                    if (value > top) {
                        top = value;
                    }
                }
            }

            return Path.Combine(path, "FTSKEYS.") + top.ToString().PadLeft(3, '0');
        }

        public void Load(string path) {
            Items.Clear();
			DeterminedFileName = string.Empty;

            string fileName = GetMostRecentFileName(path);

			// A missing file is not an error: Items and DeterminedFileName stay empty.
			if(File.Exists(fileName)) {
                int line = 0;
                string value;
                FtsProdItem item;

                try {
                    // Set before reading begins, so it keeps the name even if parsing fails
                    // partway.
                    DeterminedFileName = Path.GetFileName(fileName);

                    using (StreamReader sr = new StreamReader(fileName)) {
                        Logger.LogDebug("Loading: {0}", fileName);

                        while (sr.Peek() >= 0) {
                            // Counts every physical line, including skipped blank and comment
                            // lines, so the logged number matches the line in the file.
                            line++;
                            value = sr.ReadLine();

                            if (!(string.IsNullOrEmpty(value) || value.StartsWith(";"))) {
                                item = new FtsProdItem();
                                item.Parse(value);
                                Items.Add(item);
                            }
                        }

                        Logger.LogDebug("Items Loaded: {0}", Items.Count);
                        sr.Close();

                        Logger.LogDebug("FTSKEYS file loaded: '{0}'", Path.GetFileName(fileName));
                    }
                }
                #region Handled Exceptions
                catch (Exception e) {
                    // The exception is swallowed, and Items keeps every item added before the
                    // failing line.
                    Logger.LogError(e, "Error loading line: {0} of: {1}", line, fileName);
                }
                #endregion
            }
        }

        protected ILogger Logger {
            get { return logger; }
            private set { logger = value; }
        }

        public string DeterminedFileName {
            get { return fileName; }
            private set { fileName = value; }
        }

        public BindingList<FtsProdItem> Items {
            get { return items; }
            private set { items = value; }
        }
    }
}
