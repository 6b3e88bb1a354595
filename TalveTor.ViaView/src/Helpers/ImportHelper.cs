/*
 * Refreshes the database from files on disk: product codes first, then each configured network's
 * nodelist, pointlist, echolist and filelist. Each file is parsed by its helper and saved through
 * one OleDbHelper. The four list helpers are created once and cleared at the start of each
 * network, so one network's entries never carry into the next. Each network's file dates are reset
 * and then set only for the files that were found. After the loop all networks are written back
 * and the database is compacted.
 */
using System;
using System.Linq;
using TalveTor.Logging;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using TalveTor.ViaView.Config;
using TalveTor.ViaView.Models;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Nodelist.Helpers;

namespace TalveTor.ViaView.Helpers
{
    public class ImportHelper
    {
        #region Constructor

        public ImportHelper(ILogger logger)
        {
            Logger = logger;
        }

        #endregion

        #region Methods

        /// <summary>
        /// tempPath is used only by the compaction step at the end.
        /// </summary>
        public void ImportAll(ConfigSettings settings, string tempPath)
        {
            OleDbHelper odh = new OleDbHelper(Logger);
            FileInfo fi = null;

            Logger.LogInformation("Beginning the import routines");

            #region Product codes
            string path = settings.ProductFilePath;
            // Product codes are imported only when ProductFilePath names an existing directory.
            // Load picks the file itself, and the chosen name is stored upper-cased in the
            // settings, which are saved straight away.
            if (Directory.Exists(path))
            {
                FtsProdHelper fptc = new FtsProdHelper(Logger);
                fptc.Load(path);

                odh.Save(fptc.Items);
                Logger.LogInformation("Product codes loaded - {0} - {1} entries", fptc.DeterminedFileName.ToUpper(), fptc.Items.Count);

                settings.ImportedProductFileName = fptc.DeterminedFileName.ToUpper();
                odh.Save(settings);
            }
            #endregion

            #region Networks
            NodelistHelper nh = new NodelistHelper(Logger);
            PointlistHelper ph = new PointlistHelper(Logger);
            EchoListHelper ecl = new EchoListHelper(Logger);
            FileListHelper fl = new FileListHelper(Logger);

            foreach (NetworkItem network in settings.Networks)
            {
                // Clearing comes first because, when PurgeBeforeImport is set, these just-emptied
                // collections are what get saved for this network before any file is loaded.
                nh.Items.Clear();
                ph.BossNodes.Clear();
                ecl.Items.Clear();
                fl.Items.Clear();

                if (settings.PurgeBeforeImport)
                {
                    Logger.LogInformation("NETWORK {0} PURGING: pointlist/nodelist/filelist/echolist", network.NetworkName);
                    odh.Save(nh.Items, network);
                    odh.Save(ph.BossNodes, network);
                    odh.Save(ecl.Items, network);
                    odh.Save(fl.Items, network);
                }

                // The dates are reset to MinValue so that a list whose file is missing on this run
                // shows no date. Only the branches below that find a file set a real last-write
                // time.
                network.NodelistDT = DateTime.MinValue;
                network.PointlistDT = DateTime.MinValue;
                network.EcholistDT = DateTime.MinValue;
                network.FilelistDT = DateTime.MinValue;

                // The nodelist is the most recent file the helper finds from the path and base
                // name. An empty result skips the nodelist, and CompiledDate and CompiledName then
                // keep their earlier values.
                path = nh.GetMostRecentFileName(network.NodeListPath, network.NodeListName);
                if (!string.IsNullOrEmpty(path))
                {
                    nh.Load(path);
                    odh.Save(nh.Items, network);

                    Logger.LogInformation("NETWORK {0} NODELIST: {1} entries loaded", network.NetworkName, nh.Items.Count);

                    network.CompiledDate = DateTime.Now;
                    network.CompiledName = Path.GetFileName(path);

                    fi = new FileInfo(path);
                    network.NodelistDT = fi.LastWriteTime;
                }

                // The other three lists use their configured paths directly and are skipped when
                // the file does not exist.
                path = network.PointListPath;
                if (File.Exists(path))
                {
                    ph.Load(path);
                    odh.Save(ph.BossNodes, network);

                    Logger.LogInformation("NETWORK {0} POINTLIST: {1} entries loaded", network.NetworkName, ph.BossNodes.Count);

                    fi = new FileInfo(path);
                    network.PointlistDT = fi.LastWriteTime;
                }

                path = network.EchoListPath;
                if (File.Exists(path))
                {
                    ecl.Load(path);
                    odh.Save(ecl.Items, network);

                    Logger.LogInformation("NETWORK {0} ECHOLIST: {1} entries loaded", network.NetworkName, ecl.Items.Count);

                    fi = new FileInfo(path);
                    network.EcholistDT = fi.LastWriteTime;
                }

                path = network.FileListPath;
                if (File.Exists(path))
                {
                    fl.Load(path);
                    odh.Save(fl.Items, network);

                    Logger.LogInformation("NETWORK {0} FILELIST: {1} entries loaded", network.NetworkName, fl.Items.Count);

                    fi = new FileInfo(path);
                    network.FilelistDT = fi.LastWriteTime;
                }
            }
            #endregion

            // Networks are written once, after the loop, so all the dates and compile details set
            // above are persisted together.
            odh.Update(settings.Networks);

            Logger.LogInformation("Compacting the database");
            // Compaction runs on every call, even when no file was imported.
            odh.CompactAccessDB(odh.DatabaseFileName, tempPath);

            Logger.LogInformation("Completed the import routines");
        }
        #endregion

        #region Properties

        /// <summary>
        /// The same logger is passed to every helper built in ImportAll.
        /// </summary>
        private ILogger Logger { get; set; }

        #endregion
    }

}
