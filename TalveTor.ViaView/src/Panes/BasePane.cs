/*
 * Provides the base user control for panes shown inside the main form, reaching that form's
 * ribbon, status items, title bar, navigation bar and tooltip controller through the MainForm
 * property. Activate clears the status captions, attaches the ribbon click and tooltip handlers,
 * hides the display page group and sets the title bar from PaneCaption. Deactivate detaches the
 * same handlers, so a pane is expected to be activated before it is deactivated. While attached,
 * the tooltip handlers build navigation bar tooltips from the hovered group's pane type and the
 * counts held in DirectoryDetails. The class also saves and restores grid and layout view settings
 * under a registry key ending in RegistryPaneName, and reads a text file into lines, returning an
 * empty array on failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars;
using DevExpress.Utils;

using TalveTor.ViaView.Forms;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Grid;
using TalveTor.ViaView.Controls;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;
using System.Text;

namespace TalveTor.ViaView.Panes
{
  public class BasePane : XtraUserControl
  {
    #region Protected Properties

    /// <summary>
    /// Scans the open forms for the first whose runtime type name is "MainForm" and returns it, or
    /// null when none is open; members below use it without a null check, so they need the main
    /// form to be open.
    /// </summary>
    protected MainForm MainForm
    {
      [DebuggerStepThrough()]
      get
      {
        foreach (Form current in Application.OpenForms)
        {
          if (current.GetType().Name == "MainForm")
          {
            return current as MainForm;
          }
        }
        return null;
      }
    }

    /// <summary>
    /// Delegates to the main form, so it carries the same requirement that the main form is open.
    /// </summary>
    protected DirectoryDetails Details
    {
      [DebuggerStepThrough()]
      get
      {
        return MainForm.Details;
      }
    }

    protected ConfigManager Configuration
    {
      [DebuggerStepThrough()]
      get
      {
        return Singleton<ConfigManager>.Instance;
      }
    }

    /// <summary>
    /// Used as the last segment of the registry key for saved view layouts, so panes that share a
    /// name also share saved settings.
    /// </summary>
    protected string RegistryPaneName { get; set; }

    /// <summary>
    /// With no active detail item this is just the active group caption; otherwise ComposeCaption
    /// joins the caption and the file name, so "Messages" and "a.msg" give "Messages - a.msg".
    /// </summary>
    protected virtual string PaneCaption
    {
      get
      {
        return Details.ActiveParameters.DetailItem == null ? MainForm.navBarControl.ActiveGroup.Caption : ComposeCaption(MainForm.navBarControl.ActiveGroup.Caption, Details.ActiveParameters.DetailItem.JustFileName);
      }
    }

    /// <summary>
    /// Created on first access and then reused for the life of the pane.
    /// </summary>
    protected AppHelpHelper AppHelp
    {
      get
      {
        if (appHelp == null)
        {
          appHelp = new AppHelpHelper();
        }
        return appHelp;
      }
    }

    #endregion

    #region Private Variables

    private AppHelpHelper appHelp;

    #endregion
    
    #region Constructor

    /// <summary>
    /// RegistryPaneName gets its default after InitializeComponent; derived constructors run
    /// afterwards and can replace it.
    /// </summary>
    [DebuggerStepThrough()]
    public BasePane()
    {
      appHelp = null;
      components = null;

      InitializeComponent();

      RegistryPaneName = "BasePane";
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Empty hook for derived panes to override.
    /// </summary>
    [DebuggerStepThrough()]
    public virtual void DetermineProtection()
    {
    }

    /// <summary>
    /// The wasActive flag is not read here; derived panes may use it.
    /// </summary>
    [DebuggerStepThrough()]
    public virtual void Activate(bool wasActive)
    {
      MainForm.siStatus.Caption = string.Empty;
      MainForm.siInfo.Caption = string.Empty;

      // Removing before adding keeps exactly one subscription even if Activate runs again, because
      // removing a delegate that is not attached does nothing.
      MainForm.Ribbon.ItemClick -= new ItemClickEventHandler(Ribbon_ItemClick);
      MainForm.Ribbon.ItemClick += new ItemClickEventHandler(Ribbon_ItemClick);

      // Set up the things to display on Tooltips for the navigation entries
      MainForm.defaultToolTipController1.DefaultController.BeforeShow += new ToolTipControllerBeforeShowEventHandler(ToolTip_BeforeShow);
      MainForm.defaultToolTipController1.DefaultController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(ToolTip_GetActiveObjectInfo);

      MainForm.displayPageGroup.Visible = false;

      AssignTitle();
    }

    [DebuggerStepThrough()]
    protected virtual void AssignTitle()
    {
      MainForm.titleBar.Title = PaneCaption;
    }

    /// <summary>
    /// Ignores clicks with no item; the only named case, "barBtnHelp", does nothing here, so
    /// derived panes override this to handle their own ribbon items.
    /// </summary>
    [DebuggerStepThrough()]
    protected virtual void Ribbon_ItemClick(object sender, ItemClickEventArgs e)
    {
      if (e.Item == null)
        return;

      switch (e.Item.Name)
      {
        case "barBtnHelp":
          break;
      }
    }

    /// <summary>
    /// Delegates created with new compare equal to the ones added in Activate because they share
    /// the same method and target, so these removals detach them.
    /// </summary>
    [DebuggerStepThrough()]
    public virtual void Deactivate()
    {
      MainForm.defaultToolTipController1.DefaultController.BeforeShow -= new ToolTipControllerBeforeShowEventHandler(ToolTip_BeforeShow);
      MainForm.defaultToolTipController1.DefaultController.GetActiveObjectInfo -= new ToolTipControllerGetActiveObjectInfoEventHandler(ToolTip_GetActiveObjectInfo);

      MainForm.Ribbon.ItemClick -= new ItemClickEventHandler(Ribbon_ItemClick);

      MainForm.displayPageGroup.Visible = false;
    }

    /// <summary>
    /// Hit-tests the navigation bar at the mouse position converted to its client coordinates, then
    /// picks the tooltip text from the hovered group's PaneType; links in any other group take
    /// their tooltip from the FileDetailItem stored in the link item's Tag.
    /// </summary>
    [DebuggerStepThrough()]
    protected virtual void ToolTip_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
    {
      if (e.SelectedControl == MainForm.navBarControl)
      {
        NavBarHitInfo hitInfo = MainForm.navBarControl.CalcHitInfo(MainForm.navBarControl.PointToClient(Control.MousePosition));
        if (hitInfo.InLink)
        {
          CustomNavBarGroup group = hitInfo.Group as CustomNavBarGroup;
          if (group.PaneType == typeof(MsgGroupPane))
          {
            e.SuperTip = ToolTipHelper.CreateSuperToolTip(group.Caption, string.Format(" Total {0} messages saved in the file system", Details.StoredMsgs.Count), MainForm.ribbonImageCollection);
          }
          else if (group.PaneType == typeof(TicGroupPane))
          {
            e.SuperTip = ToolTipHelper.CreateSuperToolTip(group.Caption, string.Format("Total {0} tic files saved in the system", Details.TicFiles.Count), MainForm.ribbonImageCollection);
          }
          else if (group.PaneType == typeof(AdminGroupPane))
          {
            e.SuperTip = ToolTipHelper.CreateSuperToolTip(group.Caption, "Access to Setup Dialogue.\r\nAdmin access required to use the dialogue and make changes to the system", MainForm.ribbonImageCollection);
          }
          else
          {
            e.SuperTip = ToolTipHelper.CreateSuperToolTip(hitInfo.Link.Item.Tag as FileDetailItem, MainForm.ribbonImageCollection);
          }
        }
        else if (hitInfo.InGroupCaption)
        {
          e.SuperTip = ToolTipHelper.CreateSuperToolTip(hitInfo.Group.Caption, string.Format("List all storages handled by {0}", Details.SourcePath), MainForm.ribbonImageCollection);
        }
      }
    }

    /// <summary>
    /// Setting e.Info marks navigation links and group captions as having a tooltip; its content is
    /// filled in by ToolTip_BeforeShow.
    /// </summary>
    [DebuggerStepThrough()]
    protected virtual void ToolTip_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
    {
      if (e.SelectedControl == MainForm.navBarControl)
      {
        NavBarHitInfo hitInfo = MainForm.navBarControl.CalcHitInfo(MainForm.navBarControl.PointToClient(Control.MousePosition));
        if (hitInfo.InLink || hitInfo.InGroupCaption)
        {
          e.Info = new ToolTipControlInfo(sender, "PROTIP");
        }
      }
    }
    #endregion

    #region Protected Methods

    /// <summary>
    /// Trims each value, skips null, empty or whitespace-only ones and joins the rest with " - ";
    /// for example (" A ", null, "", "B") gives "A - B", and a null array or all-empty values give
    /// an empty string.
    /// </summary>
    [DebuggerStepThrough()]
    protected string ComposeCaption(params string[] values)
    {
      StringBuilder sb = new StringBuilder();
      if (values != null)
      {
        for (int i = 0; i < values.Length; i++)
        {
          string value = String.IsNullOrEmpty(values[i]) ? string.Empty : values[i].Trim();
          if (!String.IsNullOrEmpty(value))
          {
            if (sb.Length == 0)
            {
              sb.Append(value);
            }
            else
            {
              sb.Append(string.Format(" - {0}", value));
            }
          }
        }
      }
      return sb.ToString();
    }

    /// <summary>Restore the grid view settings from the windows registry.</summary>
    /// <param name="gridView">Grid View to operate</param>
    /// <remarks>
    ///   Restore the column order and sorting.
    ///   Entries will be on folder \Windows_Folder\{ConfigManager.ROOT_REGISTRY_PATH}\RegistryPaneName
    /// </remarks>
    [DebuggerStepThrough()]
    protected void RestoreFromRegistry(GridView gridView)
    {
      if (gridView != null)
      {
        // Path.Combine builds a backslash-separated key of the form
        // ROOT_REGISTRY_PATH\Panes\RegistryPaneName; the three other layout methods use the same
        // key.
        gridView.RestoreLayoutFromRegistry(Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, "Panes", RegistryPaneName));
      }
    }

    /// <summary>Save the grid view settings to the windows registry.</summary>
    /// <param name="gridView">Grid View to operate</param>
    /// <remarks>
    ///   Save the column order and sorting.
    ///   Entries will be on folder \Windows_Folder\{ConfigManager.ROOT_REGISTRY_PATH}\RegistryPaneName
    /// </remarks>
    [DebuggerStepThrough()]
    protected void SaveToRegistry(GridView gridView)
    {
      if (gridView != null)
      {
        gridView.SaveLayoutToRegistry(Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, "Panes", RegistryPaneName));
      }
    }

    /// <summary>Restore the layout view settings from the windows registry.</summary>
    /// <param name="layoutView">Layout View to operate</param>
    /// <remarks>
    ///   Restore the column order and sorting.
    ///   Entries will be on folder \Windows_Folder\{ConfigManager.ROOT_REGISTRY_PATH}\RegistryPaneName
    /// </remarks>
    [DebuggerStepThrough()]
    protected void RestoreFromRegistry(LayoutView layoutView)
    {
      if (layoutView != null)
      {
        layoutView.RestoreLayoutFromRegistry(Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, "Panes", RegistryPaneName));
      }
    }

    /// <summary>Save the layout view settings to the windows registry.</summary>
    /// <param name="layoutView">Layout View to operate</param>
    /// <remarks>
    ///   Save the column order and sorting.
    ///   Entries will be on folder \Windows_Folder\{ConfigManager.ROOT_REGISTRY_PATH}\RegistryPaneName
    /// </remarks>
    [DebuggerStepThrough()]
    protected void SaveToRegistry(LayoutView layoutView)
    {
      if (layoutView != null)
      {
        layoutView.SaveLayoutToRegistry(Path.Combine(ConfigManager.ROOT_REGISTRY_PATH, "Panes", RegistryPaneName));
      }
    }

    /// <summary>
    /// Read the text content of the file in array lines
    /// </summary>
    /// <param name="fileName">Source of the text file</param>
    [DebuggerStepThrough()]
    protected virtual string[] ReadLinesAll(string fileName)
    {
      // A file that does not exist yields an empty array; any exception during reading is logged
      // and also yields an empty array, so callers never receive null.
      try
      {
        List<string> fileLines = new List<string>();
        if (File.Exists(fileName))
        {
          // The bytes are decoded as UTF-8 and every NUL character is replaced with a vertical tab
          // before the text is split.
          StringBuilder fileContents = new StringBuilder(System.Text.Encoding.UTF8.GetString(System.IO.File.ReadAllBytes(fileName)).Replace('\0', '\v'));
          using (StringReader sr = new StringReader(fileContents.ToString()))
          {
            // StringReader splits on \r, \n or \r\n, and the Peek check ends the loop at the end
            // of the text, so a trailing newline does not add an empty last line.
            while (sr.Peek() >= 0)
            {
              fileLines.Add(sr.ReadLine());
            }
          }
        }

        return fileLines.ToArray();
      }
      catch (Exception ex)
      {
        Configuration.Logger.LogError(ex, string.Format("Error attempting to read '{0}'", fileName));
      }

      return new string[0];
    }
    #endregion

    /// <summary>
    /// Disposes the designer's components container, which is only present when something was added
    /// to it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    [DebuggerStepThrough()]
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // BasePane
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "BasePane";
      this.Size = new System.Drawing.Size(488, 312);
      this.ResumeLayout(false);

    }

    private IContainer components;
  }
}
