/*
 * Scans one directory and sorts its files into five bindable lists by the file-name type that
 * FileHelper reports, so a bound view can show archives, packets, stored messages, tic files and
 * text files apart. LoadFileDetails does the whole scan: it silences list events, empties every
 * list through Clear, fills and sorts temporary lists, copies them across, and then sends one
 * reset per list. Each call replaces the previous contents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;
using TalveTor.Logging;
using TalveTor.ViaView.Comparers;

namespace TalveTor.ViaView.Models
{
    public class DirectoryDetails
    {
        /// <summary>
        /// All five lists are created here and never replaced, so a view can bind to them before
        /// the first load.
        /// </summary>
        public DirectoryDetails()
        {
            SourcePath = String.Empty;
            SourceName = String.Empty;
            ActiveParameters = null;

            this.PackedArcs = new BindingList<FileDetailItem>();
            this.PackedMsgs = new BindingList<PktDetailItem>();
            this.StoredMsgs = new BindingList<FileDetailItem>();
            this.TicFiles = new BindingList<FileDetailItem>();
            this.OtherFiles = new BindingList<FileDetailItem>();
        }

        /// <summary>
        /// Only the lists and ActiveParameters are reset. SourcePath and SourceName keep their
        /// values.
        /// </summary>
        public void Clear()
        {
            this.ActiveParameters = null;
            this.PackedArcs.Clear();
            this.PackedMsgs.Clear();
            this.StoredMsgs.Clear();
            this.TicFiles.Clear();
            this.OtherFiles.Clear();
        }

        /// <summary>
        /// Items are appended in the order of source, so sorting must be done before this call.
        /// </summary>
        protected void AddRange<T>(
            List<T> source,
            BindingList<T> target)
            where T : FileDetailItem
        {
            foreach (var item in source)
            {
                target.Add(item);
            }
        }

        /// <summary>
        /// When pathOnly is true, path names the directory itself. Otherwise path names a file: its
        /// directory is scanned and its name is kept in SourceName.
        /// </summary>
        public void LoadFileDetails(ILogger logger,
                                    string path,
                                    bool pathOnly = false)
        {
            // With events off, the Clear and the many Add calls below raise no per-item
            // ListChanged events on bound controls.
            this.PackedArcs.RaiseListChangedEvents = false;
            this.PackedMsgs.RaiseListChangedEvents = false;
            this.StoredMsgs.RaiseListChangedEvents = false;
            this.TicFiles.RaiseListChangedEvents = false;
            this.OtherFiles.RaiseListChangedEvents = false;

            var archives = new List<FileDetailItem>();
            var packets = new List<FileDetailItem>();
            var messages = new List<FileDetailItem>();
            var tics = new List<FileDetailItem>();
            var extras = new List<FileDetailItem>();

            this.Clear();

            if (pathOnly)
            {
                this.SourcePath = path;
                this.SourceName = String.Empty;
            }
            else
            {
                this.SourcePath = Path.GetDirectoryName(path);
                this.SourceName = Path.GetFileName(path);
            }

            // If the directory part is empty or the directory does not exist, no files are read
            // and all lists stay empty, but the bindings are still reset below.
            if (Directory.Exists(this.SourcePath))
            {
                foreach (var filedata in Directory.EnumerateFiles(this.SourcePath, "*.*"))
                {
                    var file = new FileInfo(filedata);
                    FileDetailItem item = null;

                    var fileType = FileHelper.DetermineFileNameType(filedata);

                    // Any file type with no case here leaves item null, so that file is skipped.
                    switch (fileType)
                    {
                        case FileNameType.Packet:
                        {
                            // Only PktDetailItem instances go into packets, so the cast in the
                            // PackedMsgs loop below always holds.
                            item = new PktDetailItem();
                            packets.Add(item as PktDetailItem);
                            break;
                        }
                        case FileNameType.Archive:
                        {
                            item = new FileDetailItem();
                            archives.Add(item);
                            break;
                        }
                        case FileNameType.Message:
                        {
                            item = new FileDetailItem();
                            messages.Add(item);
                            break;
                        }
                        case FileNameType.Text:
                        {
                            item = new FileDetailItem();
                            extras.Add(item);
                            break;
                        }
                        case FileNameType.Tic:
                        {
                            item = new FileDetailItem();
                            tics.Add(item);
                            break;
                        }
                    }

                    // The item is already in its temporary list, so Load fills in an object that
                    // list holds.
                    if (item != null)
                    {
                        item.Load(logger, file);
                        item.FileType = fileType;
                    }
                }
            }

            var comparer = new FileDetailItemComparer();
            archives.Sort(comparer);
            packets.Sort(comparer);
            // Messages are the only list sorted with NumericNameComparer. All the others share
            // FileDetailItemComparer.
            messages.Sort(new NumericNameComparer());
            tics.Sort(comparer);
            extras.Sort(comparer);

            foreach (PktDetailItem pkt in packets)
            {
                this.PackedMsgs.Add(pkt);
            }

            this.AddRange(archives, this.PackedArcs);
            this.AddRange(messages, this.StoredMsgs);
            this.AddRange(tics, this.TicFiles);
            this.AddRange(extras, this.OtherFiles);

            // Only the temporary lists are emptied. The items themselves stay in the binding
            // lists.
            archives.Clear();
            packets.Clear();
            messages.Clear();
            tics.Clear();
            extras.Clear();

            // Events are turned back on before ResetBindings, so that each list raises its one
            // reset event.
            this.PackedArcs.RaiseListChangedEvents = true;
            this.PackedMsgs.RaiseListChangedEvents = true;
            this.StoredMsgs.RaiseListChangedEvents = true;
            this.TicFiles.RaiseListChangedEvents = true;
            this.OtherFiles.RaiseListChangedEvents = true;

            // ResetBindings tells each bound control to reread its whole list once.
            this.PackedArcs.ResetBindings();
            this.PackedMsgs.ResetBindings();
            this.StoredMsgs.ResetBindings();
            this.TicFiles.ResetBindings();
            this.OtherFiles.ResetBindings();
        }

        public string SourcePath { get; set; }
        /// <summary>
        /// SourceName is empty after a pathOnly load.
        /// </summary>
        public string SourceName { get; set; }

        public SelectionParameters ActiveParameters { get; set; }

        public BindingList<FileDetailItem> PackedArcs { get; private set; }
        public BindingList<PktDetailItem> PackedMsgs { get; private set; }
        public BindingList<FileDetailItem> StoredMsgs { get; private set; }
        public BindingList<FileDetailItem> TicFiles { get; private set; }
        public BindingList<FileDetailItem> OtherFiles { get; private set; }
    }
}
