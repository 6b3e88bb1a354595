/*
 * Loads TIC files into TicData objects and files each trimmed line under the keyword-line type the
 * factory builds for it. LoadTic checks one file's name type and existence, then reads it line by
 * line and records the outcome in ReadDetails instead of throwing. LoadTics clears Tics, runs
 * LoadTic over every TIC-named file in a directory and numbers the results. ReadBytesAll and
 * ReadLinesAll are standalone whole-file readers that log errors and return empty arrays instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TalveTor.Fts.Common.Consts;
using TalveTor.Fts.Common.Interfaces;
using TalveTor.Fts.Common.Tics;
using TalveTor.Fts.Common.Tics.ControlLines;
using TalveTor.Fts.Common.Types;
using TalveTor.Logging;

namespace TalveTor.Fts.Common.Helpers
{
    public class TicDataHelper
    {
        public TicDataHelper(ILogger logger, ITicProvider ticProvider)
        {
            Logger = logger;
            TicProvider = ticProvider;
            Tics = new List<TicData>();
            Factory = new KeywordLineFactory();
        }

        /// <summary>
        /// Always returns a TicData with FileName set. Failures show up in
        /// ReadDetails.StatusMessage, and IsCorrupt is set false only once every line has been read
        /// without an exception.
        /// </summary>
        public virtual TicData LoadTic(string fileName)
        {
            var ticData = new TicData(this);
            ticData.FileName = fileName;

            if (FileHelper.DetermineFileNameType(fileName) != FileNameType.TicFile)
            {
                var status = $"Load: Not a Tic file <{fileName}>";
                ticData.ReadDetails.StatusMessage = status;
                Logger.LogError(status);
                return ticData;
            }

            if (!File.Exists(fileName))
            {
                var status = $"Load: Tic file does not exist <{fileName}>";
                ticData.ReadDetails.StatusMessage = status;
                Logger.LogError(status);
                return ticData;
            }

            try
            {
                using (var reader = new StreamReader(fileName))
                {
                    Logger.LogDebug("Load: Loading <{0}>", fileName);
                    // Size is the byte length of the stream, taken before any line is read.
                    ticData.ReadDetails.Size = reader.BaseStream.Length;

                    while (reader.Peek() > -1)
                    {
                        // Lines are trimmed before the blank check, so whitespace-only lines are
                        // skipped as well.
                        var line = reader.ReadLine().Trim();
                        if (string.IsNullOrEmpty(line))
                        {
                            continue;
                        }

                        // The factory returns null for text it does not recognise, and such lines
                        // are kept as trimmed text in UnknownLines.
                        IKeywordLine keywordLine = Factory.Create(line);
                        if (keywordLine != null)
                        {
                            if (!keywordLine.ParsedOk)
                            {
                                // A recognised line that fails to parse stops the whole load. The
                                // catch below stores the message, and lines read before it stay in
                                // ticData.
                                throw new Exception(string.Format("LoadTic: line parse failed. {0} : ({1})", keywordLine.TagSegment, line), keywordLine.ParsedException);
                            }

                            if (keywordLine is LDescLine)
                            {
                                ticData.LDescLines.Add(keywordLine as LDescLine);
                            }
                            else if (keywordLine is PathLine)
                            {
                                ticData.PathLines.Add(keywordLine as PathLine);
                            }
                            else if (keywordLine is SeenbyLine)
                            {
                                ticData.SeenbyLines.Add(keywordLine as SeenbyLine);
                            }
                            else if (keywordLine is AppLine)
                            {
                                ticData.AppLines.Add(keywordLine as AppLine);
                            }
                            else if (keywordLine is ViaLine)
                            {
                                ticData.ViaLines.Add(keywordLine as ViaLine);
                            }
                            else
                            {
                                // Any keyword line without a dedicated list goes into Lines.
                                ticData.Lines.Add(keywordLine);
                            }
                        }
                        else
                        {
                            ticData.UnknownLines.Add(line);
                        }
                    }

                    reader.Close();

                    Logger.LogDebug("Load: Loaded (<{0}>)", Path.GetFileName(fileName));
                }

                Logger.LogDebug($"Load: OK <{fileName}>");

                ticData.ReadDetails.IsCorrupt = false;
            }
            catch (Exception e)
            {
                ticData.ReadDetails.StatusMessage = string.Format("{0}", e.Message);
                Logger.LogError(e, $"Load: File read exception. {fileName}");
            }

            return ticData;
        }

        /// <summary>
        /// EnumerateFiles is called without a search option, so only the top level of the directory
        /// is scanned.
        /// </summary>
        public virtual void LoadTics(string path)
        {
            Tics.Clear();

            foreach (var filePath in Directory.EnumerateFiles(path))
            {
                // The name check picks the TIC files, whatever the case of their extension.
                if (FileHelper.DetermineFileNameType(filePath) != FileNameType.TicFile)
                {
                    continue;
                }

                var ticData = LoadTic(filePath);
                // The base LoadTic never returns null, so this check matters only for an override,
                // and failed loads are still added.
                if (ticData != null)
                {
                    // IDs are one-based and consecutive in enumeration order; for example, the
                    // third TIC file added gets 3.
                    ticData.ID = Tics.Count + 1;
                    Tics.Add(ticData);
                }
            }
        }

        public byte[] ReadBytesAll(string fileName)
        {
            byte[] bytes;
            try
            {
                bytes = System.IO.File.ReadAllBytes(fileName);
            }
            catch (Exception e)
            {
                Logger.LogError(e, "Error reading Tic file <{0}>", fileName);
                // An unreadable file yields an empty array, so callers can tell it from an empty
                // file only through the log.
                bytes = new byte[0];
            }

            return bytes;
        }

        public string[] ReadLinesAll(string fileName)
        {
            string[] lines;
            try
            {
                var list = new List<string>();
                var data = Encoding.UTF8.GetString(System.IO.File.ReadAllBytes(fileName));
                // NUL characters are replaced by vertical tab (0x0B) before splitting, so no
                // returned line contains a NUL.
                var sb = new StringBuilder(data.Replace('\0', '\x0B'));
                // StringReader splits on CR, LF or CRLF, and the terminators are not part of the
                // returned lines.
                using (var reader = new StringReader(sb.ToString()))
                {
                    while (reader.Peek() >= 0)
                    {
                        list.Add(reader.ReadLine());
                    }
                }

                lines = list.ToArray();
            }
            catch (Exception e)
            {
                Logger.LogError(e, "Error reading Tic file <{0}>", fileName);
                lines = new string[0];
            }

            return lines;
        }

        protected ILogger Logger { get; private set; }

        protected ITicProvider TicProvider { get; private set; }

        public List<TicData> Tics { get; private set; }

        protected KeywordLineFactory Factory { get; private set; }
    }
}
