/*
 * Lists the entries of an archive file in a tree and unpacks a double-clicked entry into a
 * temporary folder, then passes it to the main form to open. Activate reads the file, lets
 * PackerHelper pick a packer from its contents, loads the entries and binds them to the tree. If
 * loading fails, ViewerMode becomes Hex so that OnRetrieveData supplies the raw bytes instead. A
 * double-click uses the Packer set by the latest Activate. ZIP entries go to the configured
 * external unpacker when it exists and otherwise to built-in ZipStorer extraction; every other
 * format goes to the external unpacker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using TalveTor.IO.Compression.Common;
using TalveTor.IO.Compression.Helpers;
using TalveTor.IO.Compression.Interfaces;
using TalveTor.IO.Compression.Other;
using TalveTor.Logging;
using TalveTor.ViaView.Enums;
using TalveTor.ViaView.Events;
using TalveTor.ViaView.Helpers;

namespace TalveTor.ViaView.Panes {
  public class ArcPane : BaseViewerPane {
    /// <summary>This will hold our disposable members (there currently are none). Will also be used with other Components.</summary>
    private IContainer components;

    private TreeList treeList;

    private TreeListColumn treeListColumn1;

    private TreeListColumn treeListColumn2;
    private TreeListColumn treeListColumn3;
    private TreeListColumn treeListColumn4;
    private TreeListColumn treeListColumn5;
    private TreeListColumn treeListColumn6;
    private TreeListColumn treeListColumn7;
    private TreeListColumn treeListColumn8;
    private TreeListColumn treeListColumn9;
    private TreeListColumn treeListColumn10;

    public ArcPane() {
      components = null;
      InitializeComponent();
      RegistryPaneName = "ArcPane";
    }

    /// <summary>
    /// The saved tree layout is restored only when the pane was not already active, but format
    /// detection and entry loading run on every call.
    /// </summary>
    public override void Activate(bool wasActive) {
      base.Activate(wasActive);
      AppHelp.SetHelpInfo("ViewerPaneDetails", treeList);
      string fileName = Details.ActiveParameters.DetailItem.FileName;
      if (!wasActive) {
        RestoreFromRegistry(treeList);
      }

      // Reset on every activation so a Hex fallback from an earlier archive does not carry over.
      ViewerMode = ViewerMode.Native;

      var helper = new PackerHelper(Configuration.Logger);
      // This stream serves only format detection and is closed before LoadFileEntries, which is
      // given the path rather than this stream.
      using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read)) {
        Packer = helper.DetermineFormat(stream);
      }
      // A null Packer means the format was not recognised: the tree is unbound, the status shows 0
      // files and the mode stays Native.
      if (Packer != null) {
        try {
          Packer.LoadFileEntries(fileName);
        }
        catch (Exception ex) {
          // Packer stays set after this failure, so the caption, tooltip and entry count still use
          // it.
          Configuration.Logger.LogError(ex, "Cant read arch {0} file '{1}'", Packer.Format, fileName);
          XtraMessageBox.Show(string.Format("Problem with the {0} container '{1}' (it might be password protected)", Packer.Format, fileName), "Archive viewer",
                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
          ViewerMode = ViewerMode.Hex;
        }
      }
      // The tree shows the entries of the archive now open, read in full or in part, and never
      // a previous archive's.
      treeList.DataSource = Packer != null ? Packer.FileEntries : null;
      treeList.RefreshDataSource();
      AssignTitle();
      MainForm.siStatus.Caption = string.Format("{0} files", Packer != null ? Packer.FileEntries.Count : 0);
      treeList.Select();
    }

    public override void Deactivate() {
      AppHelp.ResetShowHelp(treeList);
      SaveToRegistry(treeList);
      base.Deactivate();
    }

    /// <summary>
    /// Native adds nothing because the tree itself is the view; Hex reads the whole file into
    /// memory at once.
    /// </summary>
    protected override void OnRetrieveData(RetrieveDataEventArgs args) {
      string fileName = Details.ActiveParameters.DetailItem.FileName;
      switch (ViewerMode) {
        case ViewerMode.Native:
          break;
        case ViewerMode.Hex:
          args.Data = File.ReadAllBytes(fileName);
          break;
        case ViewerMode.Text:
          args.Lines.AddRange(ReadLinesAll(fileName));
          break;
      }
      base.OnRetrieveData(args);
    }

    protected override Control GetMainControl() {
      return treeList;
    }

    /// <summary>
    /// Picks the unpacker and its argument template from Packer.Format; a format not listed here
    /// leaves programName empty and ends at the warning below.
    /// </summary>
    protected void ExtractFile(FileEntry fileEntry, int level) {
      string programName = string.Empty;
      string cmdLine = string.Empty;
      switch (Packer.Format) {
        case "ARC":
          programName = Configuration.Settings.ArcUnpackExe;
          cmdLine = Configuration.Settings.ArcUnpackArgs;
          break;
        case "ARJ":
          programName = Configuration.Settings.ArjUnpackExe;
          cmdLine = Configuration.Settings.ArjUnpackArgs;
          break;
        case "LHA":
          programName = Configuration.Settings.LhaUnpackExe;
          cmdLine = Configuration.Settings.LhaUnpackArgs;
          break;
        case "PAK":
          programName = Configuration.Settings.PakUnpackExe;
          cmdLine = Configuration.Settings.PakUnpackArgs;
          break;
        case "RAR":
          programName = Configuration.Settings.RarUnpackExe;
          cmdLine = Configuration.Settings.RarUnpackArgs;
          break;
        case "ZIP":
          programName = Configuration.Settings.ZipUnpackExe;
          cmdLine = Configuration.Settings.ZipUnpackArgs;
          break;
        case "ZOO":
          programName = Configuration.Settings.ZooUnpackExe;
          cmdLine = Configuration.Settings.ZooUnpackArgs;
          break;
      }
      if (string.IsNullOrEmpty(programName) || !File.Exists(programName)) {
        XtraMessageBox.Show(string.Format("To extract {0} files you must specify a valid unpacker in Options -> Packers",
                                          Packer.Format), "Unpacker not found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      else {
        string tempPath = Path.Combine(Configuration.TempPath, level.ToString());
        // The expected output is the entry's bare file name directly under tempPath; an unpacker
        // that recreates the entry's folders there leaves nothing at this path, and the warning
        // below is shown.
        string extractedFile = Path.Combine(tempPath, Path.GetFileName(fileEntry.Name));
        string fileName = Details.ActiveParameters.DetailItem.FileName;
        Directory.CreateDirectory(tempPath);
        // Removing a stale copy makes the existence check after the process reflect this run only.
        if (File.Exists(extractedFile)) {
          File.Delete(extractedFile);
        }
        // Placeholders: #a is the archive path quoted, #b is the entry's full path quoted with
        // inner quotes stripped, and #c is the temp folder unquoted. For example, "e #a #b #c"
        // with archive C:\x.arj, entry d\f.txt and level 2 becomes e "C:\x.arj" "d\f.txt" followed
        // by TempPath\2.
        var psb = new System.Text.StringBuilder(cmdLine);
        psb.Replace("#a", string.Format("\"{0}\"", fileName));
        psb.Replace("#b", string.Format("\"{0}\"", (fileEntry.FullPath ?? string.Empty).Replace("\"", string.Empty)));
        psb.Replace("#c", tempPath);
        cmdLine = psb.ToString();

        var processHelper = new ProcessHelper(Configuration.Logger);
        var processInfo = new ProcessStartInfo {
          FileName = programName,
          Arguments = cmdLine,
          CreateNoWindow = true,
          UseShellExecute = false,
          WindowStyle = ProcessWindowStyle.Hidden
        };
        // Waits with a limit of 10000; success is judged by whether extractedFile appears, not by
        // exitCode.
        int exitCode = processHelper.StartWaitForExit(processInfo, 10000);
        if (!File.Exists(extractedFile)) {
          XtraMessageBox.Show(string.Format("Something went wrong with the unpacker. Could not extract {0} from {1} ({2})",
                                            fileEntry.Name, fileName, Packer.Format), "Unpacker", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        else MainForm.LaunchFile(extractedFile);
      }
    }

    /// <summary>
    /// Returns the extracted path, or an empty string when the method is unsupported, the entry is
    /// not found or extraction throws. Only the unsupported-method case shows a message; exceptions
    /// are only logged.
    /// </summary>
    protected string ExtractZipFile(FileEntry fileEntry, int level) {
      if (!(fileEntry.PackMethod == "Stored" || fileEntry.PackMethod == "Deflated")) {
        XtraMessageBox.Show(string.Format("Pack method {0} not supported.", fileEntry.PackMethod), string.Format("Could not extract {0}", fileEntry.Name),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return string.Empty;
      }
      string tempPath = Path.Combine(Configuration.TempPath, level.ToString());
      string extractedFile = Path.Combine(tempPath, Path.GetFileName(fileEntry.Name));
      try {
        Directory.CreateDirectory(tempPath);
        using (var zipStor = ZipStorer.Open(Details.ActiveParameters.DetailItem.FileName, FileAccess.Read)) {
          List<ZipStorer.ZipFileEntry> dir = zipStor.ReadCentralDir();
          // Central-directory names use forward slashes and must match exactly: Path "docs" with
          // Name "a.txt" gives "docs/a.txt", while an empty Path gives just "a.txt".
          string newName = Path.Combine(fileEntry.Path, fileEntry.Name).Replace('\\', '/');
          ZipStorer.ZipFileEntry entry = dir.Find(x => x.FilenameInZip == newName);
          if (entry != null) {
            if (File.Exists(extractedFile)) {
              File.Delete(extractedFile);
            }
            zipStor.ExtractFile(entry, extractedFile);
          }
          zipStor.Close();
        }
      }
      catch (Exception ex) {
        Configuration.Logger.LogError(ex, string.Format("Problem unpacking '{0}' from '{1}'", fileEntry.Name,
                                      Details.ActiveParameters.DetailItem.FileName));
      }
      if (!File.Exists(extractedFile)) {
        extractedFile = string.Empty;
      }
      return extractedFile;
    }

    /// <summary>
    /// The hit test picks the row under the cursor, so double-clicking empty space does nothing;
    /// the FileStack count becomes the temp subfolder level.
    /// </summary>
    private void treeList_MouseDoubleClick(object sender, MouseEventArgs e) {
      TreeListNode node = treeList.CalcHitInfo(e.Location).Node;
      if (node != null && Packer != null) {
        // node.Id is used as an index into FileEntries, which relies on the tree's node ids
        // following the bound list's order.
        FileEntry fileEntry = Packer.FileEntries[node.Id];
        if (Packer.Format == "ZIP") {
          // The external ZIP unpacker takes precedence whenever its configured file exists; the
          // built-in path is only the fallback.
          if (!string.IsNullOrEmpty(Configuration.Settings.ZipUnpackExe) && File.Exists(Configuration.Settings.ZipUnpackExe)) {
            ExtractFile(fileEntry, MainForm.FileStack.Count);
          }
          else {
            string extractedFile = ExtractZipFile(fileEntry, MainForm.FileStack.Count);
            if (!string.IsNullOrEmpty(extractedFile)) {
              MainForm.LaunchFile(extractedFile);
            }
          }
        }
        else {
          ExtractFile(fileEntry, MainForm.FileStack.Count);
        }
      }
    }

    protected override void ToolTip_BeforeShow(object sender, ToolTipControllerShowEventArgs e) {
      // With no rows loaded, the base pane's tooltip is shown instead of the archive description.
      if (treeList.Nodes.Count == 0) {
        base.ToolTip_BeforeShow(sender, e);
      }
      else if (e.SelectedControl == treeList && Packer != null) {
        e.Title = string.Format("'{0}' is a {1} container file", Details.ActiveParameters.DetailItem.JustFileName, Packer.Format);
        string message = string.Format("This is a {0} file, you can click on it to extract the contents to a temporary folder.", Packer.Format);
        string footer = Packer.Format == "ZIP"
                          ? "NOTE! To extract a Zip file you must load an external Zip utility (Options > Packers)."
                          : string.Format("NOTE! To extract an {0} file you must load an external {0} utility (Options > Packers).", Packer.Format);
        e.SuperTip = ToolTipHelper.CreateSuperToolTip(e.Title, message + footer, MainForm.ribbonImageCollection);
      }
      else {
        base.ToolTip_BeforeShow(sender, e);
      }
    }

    protected override void ToolTip_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e) {
      if (e.SelectedControl == treeList) {
        // The tooltip info for the tree is tied to sender, with the current time as its text.
        e.Info = new ToolTipControlInfo(sender, DateTime.Now.ToString());
      }
      else {
        base.ToolTip_GetActiveObjectInfo(sender, e);
      }
    }

    protected RibbonPageGroup NavigationGroup { get; private set; }

    /// <summary>
    /// Set only in Activate; null when PackerHelper recognised no format.
    /// </summary>
    protected IPacker Packer { get; private set; }

    protected override string PaneCaption {
      // The bracketed part adds " - ZIP file" (or another format) only when a packer was found, so
      // an unrecognised file shows just its name.
      get {
        string[] texts =
          {
            "Archive viewer",
            string.Format(ViewerConfigurationConstants.TextBlankBracketed,
                          Details.ActiveParameters.DetailItem.JustFileName, Packer != null ? " - " + Packer.Format + " file" : string.Empty)
          };
        return ComposeCaption(texts);
      }
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// FieldName values bind the columns to FileEntry properties. Disk is never made visible, and
    /// VisibleIndex orders the rest as Name, Time, Size, Crc, Compressed, Ver, Ratio, Pack Method,
    /// Path. Size and Compressed use N0 and Ratio uses N2.
    /// </summary>
    private void InitializeComponent() {
      this.treeList = new DevExpress.XtraTreeList.TreeList();
      this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
      this.SuspendLayout();
      // 
      // treeList
      // 
      this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5,
            this.treeListColumn6,
            this.treeListColumn7,
            this.treeListColumn8,
            this.treeListColumn9,
            this.treeListColumn10});
      this.treeList.CustomizationFormBounds = new System.Drawing.Rectangle(2541, 176, 216, 183);
      this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeList.Location = new System.Drawing.Point(0, 0);
      this.treeList.Name = "treeList";
      this.treeList.OptionsBehavior.Editable = false;
      this.treeList.OptionsBehavior.PopulateServiceColumns = true;
      this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.treeList.OptionsView.AutoWidth = false;
      this.treeList.OptionsView.ShowFocusedFrame = false;
      this.treeList.OptionsView.ShowIndicator = false;
      this.treeList.OptionsView.ShowRoot = false;
      this.treeList.Size = new System.Drawing.Size(740, 294);
      this.treeList.TabIndex = 1;
      this.treeList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseDoubleClick);
      // 
      // treeListColumn1
      // 
      this.treeListColumn1.Caption = "Name";
      this.treeListColumn1.FieldName = "Name";
      this.treeListColumn1.Name = "treeListColumn1";
      this.treeListColumn1.Visible = true;
      this.treeListColumn1.VisibleIndex = 0;
      this.treeListColumn1.Width = 89;
      // 
      // treeListColumn2
      // 
      this.treeListColumn2.Caption = "Disk";
      this.treeListColumn2.FieldName = "Disk";
      this.treeListColumn2.Name = "treeListColumn2";
      this.treeListColumn2.Width = 96;
      // 
      // treeListColumn3
      // 
      this.treeListColumn3.AppearanceCell.Options.UseTextOptions = true;
      this.treeListColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.treeListColumn3.Caption = "Size";
      this.treeListColumn3.FieldName = "Size";
      this.treeListColumn3.Format.FormatString = "N0";
      this.treeListColumn3.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.treeListColumn3.Name = "treeListColumn3";
      this.treeListColumn3.Visible = true;
      this.treeListColumn3.VisibleIndex = 2;
      // 
      // treeListColumn4
      // 
      this.treeListColumn4.Caption = "Time";
      this.treeListColumn4.FieldName = "DateTime";
      this.treeListColumn4.Format.FormatString = "D";
      this.treeListColumn4.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.treeListColumn4.Name = "treeListColumn4";
      this.treeListColumn4.Visible = true;
      this.treeListColumn4.VisibleIndex = 1;
      this.treeListColumn4.Width = 147;
      // 
      // treeListColumn5
      // 
      this.treeListColumn5.AppearanceCell.Options.UseTextOptions = true;
      this.treeListColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.treeListColumn5.Caption = "Compressed";
      this.treeListColumn5.FieldName = "PackSize";
      this.treeListColumn5.Format.FormatString = "N0";
      this.treeListColumn5.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.treeListColumn5.Name = "treeListColumn5";
      this.treeListColumn5.Visible = true;
      this.treeListColumn5.VisibleIndex = 4;
      // 
      // treeListColumn6
      // 
      this.treeListColumn6.Caption = "Crc";
      this.treeListColumn6.FieldName = "Crc";
      this.treeListColumn6.Name = "treeListColumn6";
      this.treeListColumn6.Visible = true;
      this.treeListColumn6.VisibleIndex = 3;
      // 
      // treeListColumn7
      // 
      this.treeListColumn7.AppearanceCell.Options.UseTextOptions = true;
      this.treeListColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.treeListColumn7.Caption = "Ratio";
      this.treeListColumn7.FieldName = "Ratio";
      this.treeListColumn7.Format.FormatString = "N2";
      this.treeListColumn7.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.treeListColumn7.Name = "treeListColumn7";
      this.treeListColumn7.Visible = true;
      this.treeListColumn7.VisibleIndex = 6;
      this.treeListColumn7.Width = 66;
      // 
      // treeListColumn8
      // 
      this.treeListColumn8.Caption = "Ver";
      this.treeListColumn8.FieldName = "Ver";
      this.treeListColumn8.Name = "treeListColumn8";
      this.treeListColumn8.Visible = true;
      this.treeListColumn8.VisibleIndex = 5;
      this.treeListColumn8.Width = 45;
      // 
      // treeListColumn9
      // 
      this.treeListColumn9.Caption = "Pack Method";
      this.treeListColumn9.FieldName = "PackMethod";
      this.treeListColumn9.Name = "treeListColumn9";
      this.treeListColumn9.Visible = true;
      this.treeListColumn9.VisibleIndex = 7;
      this.treeListColumn9.Width = 193;
      // 
      // treeListColumn10
      // 
      this.treeListColumn10.Caption = "Path";
      this.treeListColumn10.FieldName = "Path";
      this.treeListColumn10.Name = "treeListColumn10";
      this.treeListColumn10.Visible = true;
      this.treeListColumn10.VisibleIndex = 8;
      this.treeListColumn10.Width = 287;
      // 
      // ArcPane
      // 
      this.Appearance.BackColor = System.Drawing.SystemColors.Window;
      this.Appearance.Options.UseBackColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.treeList);
      this.Name = "ArcPane";
      this.Size = new System.Drawing.Size(740, 294);
      ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
