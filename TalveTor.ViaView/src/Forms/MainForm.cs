/*
 * Main window of a viewer for packet archives, packets, stored messages, control files and network
 * listings. OnLoad builds the navigation-bar groups, binds them to the collections in Details, and
 * opens a file or folder from the command line or the startup path. LaunchFile loads a file or
 * folder and clicks a matching link, which leads to navBarControl_LinkClicked, then
 * ProcessFileDetailItem, then OpenPane. OpenPane hosts exactly one pane in panlPane and swaps it
 * when the requested type changes. FileStack holds the current item and the items it was opened
 * from, and iBack walks back along it, deleting temporary files on the way. Window placement, the
 * recent-file list and the nav-bar state are restored on load and saved on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraNavBar;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using Microsoft.Win32;
using TalveTor.Licensing;
using TalveTor.Logging;
using TalveTor.ViaView.Models;
using TalveTor.ViaView.Helpers;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Common.Helpers;
using DevExpress.XtraEditors;
using MessageBox = System.Windows.Forms.MessageBox;

namespace TalveTor.ViaView.Forms
{
	public partial class MainForm : RibbonForm
	{
		/// <summary>
		/// The only pane shown in panlPane. OpenPane replaces it when a different pane type is
		/// requested and reuses it for the same type.
		/// </summary>
		private Panes.BasePane activePane;
		private PaneHelper paneHelper;
		/// <summary>
		/// Newest item sits at index 0. A non-temporary selection replaces the top entry, while a
		/// temporary one is pushed on top of it, so Back can return to the item it came from.
		/// </summary>
		public List<FileDetailItem> FileStack;
		/// <summary>
		/// File-category groups, one for each FileNameType that LaunchFile can select. They are
		/// bound in OnLoad to the matching Details collections.
		/// </summary>
		private Controls.FileDetailGroup packedArcsGroup;
		private Controls.FileDetailGroup packedMsgsGroup;
		private Controls.FileDetailGroup storedMsgsGroup;
		private Controls.FileDetailGroup ticFilesGroup;
		private Controls.FileDetailGroup otherFilesGroup;
		private Controls.NetworkGroup networkGroup;
		private Controls.AdminGroup adminGroup;

		#region Constructor

		/// <summary>
		/// Details and FileStack must exist before OnLoad, because OnLoad binds the nav-bar groups
		/// to the Details collections.
		/// </summary>
		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Details = new DirectoryDetails();
			FileStack = new List<FileDetailItem>();

			activePane = null;
			paneHelper = null;
			networkGroup = null;
			adminGroup = null;

		}

		#endregion

		#region Protected

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void DetermineProtection()
		{
			// Back is enabled only when an earlier item lies below the current one. Forward is
			// always left disabled here.
			iBack.Enabled = FileStack.Count > 1;
			iForward.Enabled = false;
		}

		#endregion

		#region Form

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLoad(EventArgs e)
		{
			// The rest of start-up runs only after a usable temporary path exists, since imports
			// and temporary files depend on it.
			base.OnLoad(e);

			if (!Configuration.CreateTempPath())
			{
				XtraMessageBox.Show("Could not create temporary path or path was not empty!");
				Close();
				return;
			}

			AppHelp = new AppHelpHelper();
			AppHelp.SetHelpInfo("ViaView help", this, navBarControl, ribbonControl);
			
			paneHelper = new PaneHelper(Configuration.Logger);
			Text = string.Format("ViaView v2.0 - {0}", 
				LicenseHelper.CaptionText(Configuration.License));

			ResourceHelper.LoadMainRibbon32(ribbonImageCollectionLarge);
			ResourceHelper.LoadMainRibbon16(ribbonImageCollection);
			ResourceHelper.LoadMainNavBar32(navbarImageListLarge);
			ResourceHelper.LoadMainNavBar16(navbarImageList);

			DevExpress.XtraBars.Helpers.SkinHelper.InitSkinGallery(rgbiSkins, true);

			// Admin entries carry a PaneType that navBarControl_LinkClicked opens directly, with
			// no file being loaded.
			Configuration.AdminFileItems.Add(new AdminFileItem
			{ Caption = "About the product", Description = "View information about the product", ImageIndex = 0,
							  PaneType = typeof(Panes.ProductPane) });
			Configuration.AdminFileItems.Add(new AdminFileItem
			{ Caption = "Interpret program flags", Description = "Explain program flag codes", ImageIndex = 1,
							  PaneType = typeof(Panes.FlagsPane) });

			// Groups are numbered 0 to 6 in the same order they are added to navBarControl below.
			packedArcsGroup = new Controls.FileDetailGroup("Packet archive files", 0, typeof(Panes.ArcGroupPane));
			packedMsgsGroup = new Controls.FileDetailGroup("Unread messages in packets", 1, typeof(Panes.PktGroupPane));
			storedMsgsGroup = new Controls.FileDetailGroup("Stored messages in databases", 2, typeof(Panes.MsgGroupPane));
			ticFilesGroup = new Controls.FileDetailGroup("'TIC' control files received", 3, typeof(Panes.TicGroupPane));
			otherFilesGroup = new Controls.FileDetailGroup("Other files/folders", 4, typeof(Panes.RawGroupPane));
			networkGroup = new Controls.NetworkGroup("Network listings", 5, typeof(Panes.NetworkGroupPane));
			adminGroup = new Controls.AdminGroup("Miscellaneous resources", 6, typeof(Panes.AdminGroupPane));

			navBarControl.ToolTipController = defaultToolTipController1.DefaultController;
			navBarControl.Groups.Add(packedArcsGroup);
			navBarControl.Groups.Add(packedMsgsGroup);
			navBarControl.Groups.Add(storedMsgsGroup);
			navBarControl.Groups.Add(ticFilesGroup);
			navBarControl.Groups.Add(otherFilesGroup);
			navBarControl.Groups.Add(networkGroup);
			// Of the seven groups, only the network group also puts a control container among the
			// nav bar's child controls.
			navBarControl.Controls.Add(networkGroup.ControlContainer);
			navBarControl.Groups.Add(adminGroup);

			// Bound once here and never rebound, so each later Details.LoadFileDetails call is
			// what changes what these groups show.
			packedArcsGroup.DataSource = Details.PackedArcs;
			packedMsgsGroup.DataSource = Details.PackedMsgs;
			storedMsgsGroup.DataSource = Details.StoredMsgs;
			ticFilesGroup.DataSource = Details.TicFiles;
			otherFilesGroup.DataSource = Details.OtherFiles;
			networkGroup.DataSource = Configuration.Settings.Networks;
			adminGroup.DataSource = Configuration.AdminFileItems;
			adminGroup.SelectedLink = null;

			// Network option clicks go through networkGroup_OptionClicked and ProcessNetwork
			// rather than through LinkClicked.
			networkGroup.OptionClicked += networkGroup_OptionClicked;

			// The form is hidden while its saved placement and the recent-file list are restored.
			Hide();
			Configuration.RestoreFormFromRegistry(this, "MainForm");
			Configuration.RestoreMruFromRegistry("main-mru", "main-mru");

			#region Restore navbar state

			// With no saved key, the designer defaults stay. Otherwise missing values fall back to
			// visible, NavState 0 and the current skin.
			var subKey = Configuration.OpenSubKey("nav-bar");
			if (subKey != null)
			{
				navBarControl.Visible = Convert.ToBoolean(subKey.GetValue("Visible", 1));
				navBarControl.OptionsNavPane.NavPaneState = (NavPaneState)subKey.GetValue("NavState", 0);
				UserLookAndFeel.Default.SetSkinStyle(subKey.GetValue("SkinName", 
					UserLookAndFeel.Default.SkinName) as string);
				subKey.Close();
			}

			#endregion

			// The automatic import runs synchronously before any file is opened, and without the
			// wait form that ProcessImport shows.
			if (Configuration.AutoImportNeeded())
			{
				var importHelper = new ImportHelper(Configuration.Logger);
				importHelper.ImportAll(Configuration.Settings, Configuration.TempPath);
			}

			//are we passed a commandline path
			var cmdLine = Environment.GetCommandLineArgs();
			// Argument 0 is the executable path, so a second argument is a file or a folder to open.
			if (cmdLine.Length > 1)
			{
				// A relative argument such as "inbound" is resolved against the working directory.
				// If it names a folder, it is opened as a folder; otherwise it is treated as a
				// file path.
				LaunchFile(Path.GetFullPath(cmdLine[1]), Directory.Exists(cmdLine[1]));
			}
			//might we have a startup path
			else if (!string.IsNullOrEmpty(Configuration.Settings.StartupPath)
				&& Directory.Exists(Configuration.Settings.StartupPath))
			{
				LaunchFile(Configuration.Settings.StartupPath, true);
			}
			else
			{
				// With nothing to open, the unread-packet group is expanded but no details are
				// loaded.
				packedMsgsGroup.Expanded = true;
			}
		}

		/// <summary>
		/// The active pane is deactivated before state is saved. Configuration.Shutdown comes last,
		/// after every registry write.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnClosed(EventArgs e)
		{
			//reset helper before closing
			AppHelp.ResetShowHelp(this, navBarControl, ribbonControl);

			if (activePane != null)
				activePane.Deactivate();

			Configuration.SaveMruToRegistry("main-mru", "main-mru");
			Configuration.SaveFormToRegistry(this, "MainForm");

			#region Save navbar state

			var subKey = Configuration.CreateSubKey("nav-bar");
			if (subKey != null)
			{
				// Written as DWords (1/0 and the enum's integer value) so the reads in OnLoad can
				// convert them back.
				subKey.SetValue("Visible", navBarControl.Visible ? 1 : 0, RegistryValueKind.DWord);
				subKey.SetValue("NavState", (int)navBarControl.OptionsNavPane.NavPaneState, RegistryValueKind.DWord);
				subKey.SetValue("SkinName", UserLookAndFeel.Default.SkinName, RegistryValueKind.String);
				subKey.Close();
			}

			#endregion

			Configuration.Shutdown();

			base.OnClosed(e);
		}

		/// <summary>
		/// If the requested type matches the active pane, that pane is refreshed with
		/// Activate(true). Otherwise a new instance is created with its parameterless constructor
		/// and added after the old pane, so the old pane is always Controls[0]. For example,
		/// [RawPane] plus PktGroupPane gives [RawPane, PktGroupPane]; with a count of 2 the RawPane
		/// is deactivated, removed and disposed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OpenPane(Type paneType)
		{
			var refresh = true;
			if (activePane == null || activePane.GetType() != paneType)
			{
				refresh = false;

				//create new pane
				activePane = Activator.CreateInstance(paneType) as Panes.BasePane;
				activePane.Dock = DockStyle.Fill;
				panlPane.Controls.Add(this.activePane);

				if (panlPane.Controls.Count > 1)
				{
					var oldPane = panlPane.Controls[0] as Panes.BasePane;
					oldPane.Deactivate();
					panlPane.Controls.Remove(oldPane);
					oldPane.Dispose();
				}
			}

			// Each non-temporary file item opened into a pane, refreshes included, goes into the
			// recent-file list. Group, admin and network selections carry no DetailItem and add
			// nothing.
			if (Details.ActiveParameters.DetailItem != null &&
				!Configuration.IsTemporaryFile(Details.ActiveParameters.DetailItem.FileName))
				Configuration.AddMruValue(Details.ActiveParameters.DetailItem.FileName);

			activePane.Activate(refresh);
			DetermineProtection();
		}

		/// <summary>
		/// Shows "name - size - date" for the selected file, or an empty caption when the current
		/// selection is a group or network option.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void UpdateFileInfoCaption()
		{
			if (Details.ActiveParameters.DetailItem != null)
				siFileInfo.Caption = string.Format("{0} - {1} - {2}",
					Details.ActiveParameters.DetailItem.JustFileName,
					Details.ActiveParameters.DetailItem.FileSize,
					Details.ActiveParameters.DetailItem.DateTime);
			else
				siFileInfo.Caption = string.Empty;
		}

		/// <summary>
		/// Removes entries from index 0, which is the newest, until one remains, so the oldest
		/// entry survives. A temporary file is deleted along with its folder, and that
		/// non-recursive delete needs the folder to be empty once the file is gone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ClearFileStack()
		{
			//trim FileStack until only last FileDetailItem remains
			if (activePane != null)
				activePane.Deactivate();

			while (FileStack.Count > 1)
			{
				var detailItem = FileStack[0];
				FileStack.Remove(detailItem);

				if (Configuration.IsTemporaryFile(detailItem.FileName))
				{
					File.Delete(detailItem.FileName);
					Directory.Delete(Path.GetDirectoryName(detailItem.FileName));
				}
			}
		}

		/// <summary>
		/// With pathOnly, the whole path is the folder and no link is searched for. Otherwise the
		/// file name is split off, and its type picks the group to search. The group stays
		/// packedMsgsGroup when nothing else applies.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LaunchFile(string path, bool pathOnly = false)
		{
            var nbgroup = packedMsgsGroup;
			var directory = string.Empty;
			var justfilename = string.Empty;

			if (pathOnly)
			{
				directory = path;
				justfilename = string.Empty;
			}
			else
			{
				directory = Path.GetDirectoryName(path);
				justfilename = Path.GetFileName(path);
			}

			siCurrentPath.Caption = string.Format("Current folder: {0}", directory);

			//display waiting indicator
			splashScreenManager.ShowWaitForm();

			try
			{
				// The type is judged from the path's name alone, before any details are loaded.
				var fileType = FileHelper.DetermineFileNameType(path);

				//assure exclusive render on navbar
				navBarControl.BeginUpdate();

				// Loading and group selection run between BeginUpdate and EndUpdate, so the nav
				// bar redraws once. EndUpdate is reached even if loading throws.
				try
				{
					//load file details information
					Details.LoadFileDetails(Configuration.Logger, path, pathOnly);

					//determine search type based on file name type
					if (!string.IsNullOrEmpty(justfilename))
					{
						switch (fileType)
						{
							case FileNameType.PacketArchive:
								nbgroup = packedArcsGroup;
								break;
							case FileNameType.PacketMessage:
								nbgroup = packedMsgsGroup;
								break;
							case FileNameType.StoredMessage:
								nbgroup = storedMsgsGroup;
								break;
							case FileNameType.FileControl:
								nbgroup = ticFilesGroup;
								break;
							default:
								nbgroup = otherFilesGroup;
								break;
						}

                        //find file nav item
						foreach (NavBarItemLink navlink in nbgroup.ItemLinks)
						{
							//link caption := file shortname
							if (navlink.Caption == justfilename)
							{
                                nbgroup.SelectedLink = navlink;
								break;
							}
						}
					}
					else
					{
                        //set groups as necessary
                        if (Details.OtherFiles.Count > 0) nbgroup = otherFilesGroup;
                        if (Details.TicFiles.Count > 0) nbgroup = ticFilesGroup;
                        if (Details.StoredMsgs.Count > 0) nbgroup = storedMsgsGroup;
                        if (Details.PackedArcs.Count > 0) nbgroup = packedArcsGroup;
                        if (Details.PackedMsgs.Count > 0) nbgroup = packedMsgsGroup;
					}

					//expand search group
					nbgroup.Expanded = true;
				}
				finally
				{
					navBarControl.EndUpdate();
				}

				//generate a click event on matched node
				if (nbgroup.SelectedLink != null)
				{
					//perform click
					nbgroup.SelectedLink.PerformClick();

					//temporary keep example sets from opening
					nbgroup.SelectedLink.Item.Enabled = !Configuration.IsTemporaryFile(path);
				}
			}
			finally
			{ 
				splashScreenManager.CloseWaitForm(); 
			}

			// Runs after the click, so it sees FileStack as updated by ProcessFileDetailItem.
			DetermineProtection();
		}
			
		#endregion

		#region Private

		/// <summary>
		/// Records the selection, updates FileStack, and opens the pane that paneHelper picks for
		/// the file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessFileDetailItem(FileDetailItem detailItem)
		{
			//save selection parameters
			Details.ActiveParameters = new SelectionParameters
			{
				DetailItem = detailItem,
			};

			//determine if item is already on FileStack
			if (!Configuration.IsTemporaryFile(detailItem.FileName))
			{
				if (FileStack.Count > 0)
				{
					//remove FileStack[0] if there is one
					var removeFileDetailItem = FileStack[0];

					FileStack.RemoveAt(0);
					if (Configuration.IsTemporaryFile(removeFileDetailItem.FileName))
					{
						//delete temporary file
						if (File.Exists(removeFileDetailItem.FileName))
						{
							File.Delete(removeFileDetailItem.FileName);
						}
					}
				}
			}
			
			FileStack.Insert(0, detailItem);

			Details.SourceName = Path.GetFileName(detailItem.FileName);
			Details.SourcePath = Path.GetDirectoryName(detailItem.FileName);
			Details.ActiveParameters = new SelectionParameters
			{
				DetailItem = detailItem,
			};

			//default to raw pane
			var pane = typeof(Panes.RawPane);

			//get pane type
			try
			{
				pane = paneHelper.DeterminePane(detailItem.FileName);
			}
			catch (Exception error)
			{
				XtraMessageBox.Show(error.Message, "Pane exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
				Configuration.Logger.LogError(error, error.Message);
			}

            //open pane
            OpenPane(pane);

			//show file info
			siFileInfo.Visibility = BarItemVisibility.Always;

			//update file info caption
			UpdateFileInfoCaption();
		}

		/// <summary>
		/// Runs only when the user confirms. The wait form is closed even if the import throws, but
		/// the completion message appears only after a successful import.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessImport()
		{
			if (XtraMessageBox.Show("This may take several minutes. Would you like to perform an import?",
				"Import", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				splashScreenManager.ShowWaitForm();
				try
				{
					var importHelper = new ImportHelper(Configuration.Logger);
					importHelper.ImportAll(Configuration.Settings, Configuration.TempPath);
				}
				finally
				{
					splashScreenManager.CloseWaitForm();
				}
				XtraMessageBox.Show("Import complete!", "Import", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Opens the listing pane for the option stored in ActiveParameters. Any other option value
		/// opens nothing, but the file info is still hidden.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessNetwork()
		{
			switch (Details.ActiveParameters.NetworkOption)
			{
				case TalveTor.ViaView.Controls.NetworkOption.NodeList:
					OpenPane(typeof(Panes.NodeListPane));
					break;
				case TalveTor.ViaView.Controls.NetworkOption.EchoList:
					OpenPane(typeof(Panes.EchoListPane));
					break;
				case TalveTor.ViaView.Controls.NetworkOption.FileList:
					OpenPane(typeof(Panes.FileListPane));
					break;
				case TalveTor.ViaView.Controls.NetworkOption.PointList:
					OpenPane(typeof(Panes.PointListPane));
					break;
			}

			//hide file info
			siFileInfo.Visibility = BarItemVisibility.Never;
		}
		#endregion

		#region Events

		/// <summary>
		/// The link's Tag decides the action. A FileDetailItem is loaded as a file, an
		/// AdminFileItem opens its pane, and any other Tag is ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void navBarControl_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			if (e.Link.Item.Tag is FileDetailItem)
			{
				ProcessFileDetailItem(e.Link.Item.Tag as FileDetailItem);
			}
			else if (e.Link.Item.Tag is AdminFileItem)
			{
				OpenPane((e.Link.Item.Tag as AdminFileItem).PaneType);
			}
		}

		/// <summary>
		/// Clears the selection so the group's pane opens with no file item and nothing is added to
		/// the recent-file list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void navBarControl_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
		{
			Details.ActiveParameters = new SelectionParameters();

			//hide the file info caption
			siFileInfo.Visibility = BarItemVisibility.Never;
			OpenPane((e.Group as Controls.CustomNavBarGroup).PaneType);
		}

		/// <summary>
		/// Actions are dispatched by item name, so each case string must match the Name set for
		/// that item in InitializeComponent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ribbonControl_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (e.Item == null) return;

			switch (e.Item.Name)
			{
				#region iSelectFile
				case "iSelectFile":
					using (var ofd = new OpenFileDialog())
					{
						ofd.InitialDirectory = Details.SourcePath;
						ofd.Filter = AppConstants.DIALOG_FILTER;
						ofd.FilterIndex = 1;
						ofd.RestoreDirectory = true;

						if (ofd.ShowDialog() == DialogResult.OK)
						{
							// The stack is trimmed before the new file is launched, so Back cannot
							// return to anything opened before this dialog.
							ClearFileStack();
							LaunchFile(ofd.FileName);
						}
					}
					break;
				#endregion
				#region iExit
				case "iExit":
					Close();
					break;
				#endregion
				#region navPaneBarMenu
				case "navPaneBarMenu":
					// Syncs the three check items with the nav bar's current visibility and state
					// before the submenu is shown.
					navPaneOff.Checked = !navBarControl.Visible;
					navPaneNormal.Checked = navBarControl.Visible &&
						navBarControl.OptionsNavPane.ActualNavPaneState == NavPaneState.Expanded;
					navPaneMinimized.Checked = navBarControl.Visible &&
						navBarControl.OptionsNavPane.ActualNavPaneState == NavPaneState.Collapsed;
					break;
				#endregion
				#region iBack
				// For example, with [T, A] where T is a temporary file: T is popped and its file
				// and folder are deleted. Then A is popped and relaunched, and its click pushes it
				// back, giving [A].
				case "iBack":
					//remove top fileDetailItem
					if (FileStack.Count > 1)
					{
						var removeDetailItem = FileStack[0];
						FileStack.Remove(removeDetailItem);
						
						//if fileDetailItem.FileName is a temporary file, delete it
						if (Configuration.IsTemporaryFile(removeDetailItem.FileName))
						{
							//deactivate pane
							activePane.Deactivate();

							File.Delete(removeDetailItem.FileName);
							var folder = Path.GetDirectoryName(removeDetailItem.FileName);
							Directory.Delete(folder);
						}

						//remove next fileDetailitem
						removeDetailItem = FileStack[0];
						FileStack.Remove(removeDetailItem);

						//launch next fileitem
						LaunchFile(removeDetailItem.FileName);
					}
					break;
				#endregion
				#region iForward
				case "iForward":
					break;
				#endregion
				#region Recent files
				// Tag holds the full path that iRecentFiles_Popup stored on the item.
				case "iRecentMruFile":
					LaunchFile(e.Item.Tag as string);
					break;
				#endregion
				#region iOptions
				case "iOptions":
					using (var ofm = new OptionsForm())
					{
						ofm.ShowDialog();
					}
					break;
				#endregion
				#region iAbout
				case "iAbout":
					using (var lif = new LicenseForm())
					{
						lif.ShowDialog();
					}
					break;
				#endregion
				#region iImport
				case "iImport":
					ProcessImport();
					break;
				#endregion
				#region iHelp
				case "iHelp":
					Help.ShowHelp(this, Configuration.HelpFileName, 
						HelpNavigator.TableOfContents);
					break;
				#endregion
			}
		}

		/// <summary>
		/// Normal and Minimized both make the nav bar visible before setting its state. Off only
		/// hides it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void navPane_ItemClick(object sender, ItemClickEventArgs e)
		{
			switch (e.Item.Name)
			{
				case "navPaneNormal":
					navBarControl.Visible = true;
					navBarControl.OptionsNavPane.NavPaneState = NavPaneState.Expanded;
					break;
				case "navPaneMinimized":
					navBarControl.Visible = true;
					navBarControl.OptionsNavPane.NavPaneState = NavPaneState.Collapsed;
					break;
				case "navPaneOff":
					navBarControl.Visible = false;
					break;
			}
		}

		/// <summary>
		/// Clicking the caption of the group that is already active reopens that group's pane,
		/// which the group-change event does not do for an unchanged group.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void navBarControl_MouseClick(object sender, MouseEventArgs e)
		{
			var hitInfo = navBarControl.CalcHitInfo(e.Location);
			if ((hitInfo.Group == navBarControl.ActiveGroup) && hitInfo.InGroupCaption)
				navBarControl_ActiveGroupChanged(navBarControl, new NavBarGroupEventArgs(navBarControl.ActiveGroup));
		}

		/// <summary>
		/// The menu is rebuilt each time it opens, and Clear also removes the "No recent files"
		/// placeholder. Entry i=0 gets the caption "&amp;1 &lt;path&gt;", which makes 1 its
		/// accelerator key. The name "iRecentMruFile" sends its click to the matching case in
		/// ribbonControl_ItemClick.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void iRecentFiles_Popup(object sender, EventArgs e)
		{
			iRecentFiles.ItemLinks.Clear();
			for (int i = 0; i < Configuration.MruFileNames.Count; i++)
			{
				var item = new BarButtonItem(ribbonControl.Manager,
					string.Format("&{0} {1}", i+1, Configuration.MruFileNames[i]));

				item.Tag = Configuration.MruFileNames[i];
				item.Name = "iRecentMruFile";
				item.Glyph = Configuration.CachedIcons.GetIcon(Configuration.MruFileNames[i],
					TalveTor.Shared.Helpers.ShellIconSize.ExtraLarge).ToBitmap();

				iRecentFiles.ItemLinks.Add(item);
			}
		}

		/// <summary>
		/// Replaces the whole selection with the network item and option, leaving no file item, so
		/// the pane opened here adds nothing to the recent-file list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void networkGroup_OptionClicked(object sender, Controls.OptionClickedEventArgs e)
		{
			Details.ActiveParameters = new SelectionParameters
			{
				NetworkItem = e.NetworkItem,
				NetworkOption = e.Option,
			};

			ProcessNetwork();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Every access returns the same shared ConfigManager instance. Settings, temporary-path
		/// checks, the logger and the recent-file list all go through it.
		/// </summary>
		protected ConfigManager Configuration
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Singleton<ConfigManager>.Instance; }
		}

		/// <summary>
		/// Set only in the constructor, so every method works on a single DirectoryDetails
		/// instance.
		/// </summary>
		internal DirectoryDetails Details { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

		protected AppHelpHelper AppHelp { get; set; }

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes the designer-owned components, such as the image lists and the tooltip
		/// controller, before the base form is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(WaitForm1), true, true);
            this.navbarImageList = new System.Windows.Forms.ImageList(this.components);
            this.navbarImageListLarge = new System.Windows.Forms.ImageList(this.components);
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.appMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.iOpenBtn = new DevExpress.XtraBars.BarSubItem();
            this.iSelectFile = new DevExpress.XtraBars.BarButtonItem();
            this.iRecentFiles = new DevExpress.XtraBars.BarSubItem();
            this.iBlankItem = new DevExpress.XtraBars.BarButtonItem();
            this.iOptions = new DevExpress.XtraBars.BarButtonItem();
            this.iImport = new DevExpress.XtraBars.BarButtonItem();
            this.iAbout = new DevExpress.XtraBars.BarButtonItem();
            this.iExit = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.iNew = new DevExpress.XtraBars.BarButtonItem();
            this.iSave = new DevExpress.XtraBars.BarButtonItem();
            this.iHelp = new DevExpress.XtraBars.BarButtonItem();
            this.siStatus = new DevExpress.XtraBars.BarStaticItem();
            this.siInfo = new DevExpress.XtraBars.BarStaticItem();
            this.rgbiSkins = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.navPaneBarMenu = new DevExpress.XtraBars.BarSubItem();
            this.navPaneNormal = new DevExpress.XtraBars.BarCheckItem();
            this.navPaneMinimized = new DevExpress.XtraBars.BarCheckItem();
            this.navPaneOff = new DevExpress.XtraBars.BarCheckItem();
            this.siCurrentPath = new DevExpress.XtraBars.BarStaticItem();
            this.siFileInfo = new DevExpress.XtraBars.BarStaticItem();
            this.iBack = new DevExpress.XtraBars.BarButtonItem();
            this.iForward = new DevExpress.XtraBars.BarButtonItem();
            this.iProperties = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonImageCollectionLarge = new DevExpress.Utils.ImageCollection(this.components);
            this.homeRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.navigationRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.fileRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.displayPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.viewRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.layoutRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.skinsRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.helpRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.helpRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.titleBar = new TalveTor.ViaView.Controls.TitleBar();
            this.panlPane = new DevExpress.XtraEditors.PanelControl();
            this.panlMain = new DevExpress.XtraEditors.PanelControl();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImageCollectionLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panlPane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panlMain)).BeginInit();
            this.panlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).BeginInit();
            this.SuspendLayout();
            // 
            // navbarImageList
            // 
            this.navbarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.navbarImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.navbarImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // navbarImageListLarge
            // 
            this.navbarImageListLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.navbarImageListLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.navbarImageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ribbonControl
            // 
            this.ribbonControl.ApplicationButtonDropDownControl = this.appMenu;
            this.ribbonControl.ApplicationButtonText = null;
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.ExpandCollapseItem.Name = "";
            this.ribbonControl.Images = this.ribbonImageCollection;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.iNew,
            this.iSave,
            this.iImport,
            this.iExit,
            this.iHelp,
            this.iAbout,
            this.siStatus,
            this.siInfo,
            this.rgbiSkins,
            this.navPaneBarMenu,
            this.navPaneMinimized,
            this.navPaneOff,
            this.navPaneNormal,
            this.siCurrentPath,
            this.siFileInfo,
            this.iBack,
            this.iForward,
            this.iOpenBtn,
            this.iSelectFile,
            this.iRecentFiles,
            this.iBlankItem,
            this.iOptions,
            this.iProperties});
            this.ribbonControl.LargeImages = this.ribbonImageCollectionLarge;
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 116;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.PageHeaderItemLinks.Add(this.iAbout);
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.homeRibbonPage,
            this.viewRibbonPage,
            this.helpRibbonPage});
            this.ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbonControl.Size = new System.Drawing.Size(790, 144);
            this.ribbonControl.StatusBar = this.ribbonStatusBar;
            this.ribbonControl.ToolTipController = this.defaultToolTipController1.DefaultController;
            this.ribbonControl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ribbonControl_ItemClick);
            // 
            // appMenu
            // 
            this.appMenu.ItemLinks.Add(this.iOpenBtn);
            this.appMenu.ItemLinks.Add(this.iOptions);
            this.appMenu.ItemLinks.Add(this.iImport);
            this.appMenu.ItemLinks.Add(this.iAbout);
            this.appMenu.ItemLinks.Add(this.iExit, true);
            this.appMenu.Name = "appMenu";
            this.appMenu.Ribbon = this.ribbonControl;
            this.appMenu.ShowRightPane = true;
            // 
            // iOpenBtn
            // 
            this.iOpenBtn.Caption = "Open";
            this.iOpenBtn.Description = "Open a data file for viewing";
            this.iOpenBtn.Hint = "Open a data file for viewing";
            this.iOpenBtn.Id = 109;
            this.iOpenBtn.ImageIndex = 3;
            this.iOpenBtn.LargeImageIndex = 7;
            this.iOpenBtn.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iSelectFile, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.iRecentFiles, true)});
            this.iOpenBtn.Name = "iOpenBtn";
            // 
            // iSelectFile
            // 
            this.iSelectFile.Caption = "Open File/Folder";
            this.iSelectFile.Description = "Open a compressed archive, folder, packet or stored message";
            this.iSelectFile.Hint = "Open a compressed archive, folder, packet or stored message";
            this.iSelectFile.Id = 111;
            this.iSelectFile.ImageIndex = 3;
            this.iSelectFile.Name = "iSelectFile";
            // 
            // iRecentFiles
            // 
            this.iRecentFiles.Caption = "Recent files";
            this.iRecentFiles.Description = "View recently-opened files";
            this.iRecentFiles.Hint = "View and launch files you opened in the past";
            this.iRecentFiles.Id = 112;
            this.iRecentFiles.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iBlankItem)});
            this.iRecentFiles.Name = "iRecentFiles";
            this.iRecentFiles.Popup += new System.EventHandler(this.iRecentFiles_Popup);
            // 
            // iBlankItem
            // 
            this.iBlankItem.Caption = "No recent files";
            this.iBlankItem.Id = 113;
            this.iBlankItem.Name = "iBlankItem";
            // 
            // iOptions
            // 
            this.iOptions.Caption = "Change options...";
            this.iOptions.Description = "Change application options";
            this.iOptions.Hint = "Change application options";
            this.iOptions.Id = 114;
            this.iOptions.ImageIndex = 12;
            this.iOptions.LargeImageIndex = 11;
            this.iOptions.Name = "iOptions";
            // 
            // iImport
            // 
            this.iImport.Caption = "Perform full import...";
            this.iImport.Description = "Download, import all areas, expand archives";
            this.iImport.Hint = "Download, import all areas, expand archives";
            this.iImport.Id = 17;
            this.iImport.ImageIndex = 7;
            this.iImport.LargeImageIndex = 2;
            this.iImport.Name = "iImport";
            // 
            // iAbout
            // 
            this.iAbout.Caption = "View application version, credits and licensing";
            this.iAbout.Description = "Product about";
            this.iAbout.Hint = "Product about";
            this.iAbout.Id = 24;
            this.iAbout.ImageIndex = 5;
            this.iAbout.LargeImageIndex = 3;
            this.iAbout.Name = "iAbout";
            // 
            // iExit
            // 
            this.iExit.Caption = "E&xit";
            this.iExit.Description = "Close the application";
            this.iExit.Hint = "Close the application";
            this.iExit.Id = 20;
            this.iExit.ImageIndex = 6;
            this.iExit.LargeImageIndex = 1;
            this.iExit.Name = "iExit";
            // 
            // ribbonImageCollection
            // 
            this.ribbonImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ribbonImageCollection.ImageStream")));
            // 
            // iNew
            // 
            this.iNew.Caption = "New";
            this.iNew.Description = "Create new workspace";
            this.iNew.Hint = "Create new workspace";
            this.iNew.Id = 1;
            this.iNew.ImageIndex = 0;
            this.iNew.LargeImageIndex = 0;
            this.iNew.Name = "iNew";
            // 
            // iSave
            // 
            this.iSave.Caption = "Save";
            this.iSave.Description = "Save workspace";
            this.iSave.Id = 16;
            this.iSave.ImageIndex = 4;
            this.iSave.LargeImageIndex = 4;
            this.iSave.Name = "iSave";
            // 
            // iHelp
            // 
            this.iHelp.Caption = "Help";
            this.iHelp.Description = "Open help file";
            this.iHelp.Hint = "Open help file";
            this.iHelp.Id = 22;
            this.iHelp.ImageIndex = 10;
            this.iHelp.LargeImageIndex = 0;
            this.iHelp.Name = "iHelp";
            // 
            // siStatus
            // 
            this.siStatus.Caption = "Product details...";
            this.siStatus.Id = 31;
            this.siStatus.Name = "siStatus";
            this.siStatus.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // siInfo
            // 
            this.siInfo.Caption = "Overview";
            this.siInfo.Id = 32;
            this.siInfo.Name = "siInfo";
            this.siInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // rgbiSkins
            // 
            this.rgbiSkins.Caption = "Color scheme";
            // 
            // rgbiSkins.Gallery
            // 
            this.rgbiSkins.Gallery.AllowHoverImages = true;
            this.rgbiSkins.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseFont = true;
            this.rgbiSkins.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseTextOptions = true;
            this.rgbiSkins.Gallery.Appearance.ItemCaptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rgbiSkins.Gallery.ColumnCount = 4;
            this.rgbiSkins.Gallery.FixedHoverImageSize = false;
            this.rgbiSkins.Gallery.ImageSize = new System.Drawing.Size(32, 17);
            this.rgbiSkins.Gallery.ItemImageLocation = DevExpress.Utils.Locations.Left;
            this.rgbiSkins.Gallery.RowCount = 4;
            this.rgbiSkins.Id = 60;
            this.rgbiSkins.Name = "rgbiSkins";
            // 
            // navPaneBarMenu
            // 
            this.navPaneBarMenu.Caption = "Folder pane style";
            this.navPaneBarMenu.Id = 71;
            this.navPaneBarMenu.ImageIndex = 11;
            this.navPaneBarMenu.LargeImageIndex = 14;
            this.navPaneBarMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.navPaneNormal),
            new DevExpress.XtraBars.LinkPersistInfo(this.navPaneMinimized),
            new DevExpress.XtraBars.LinkPersistInfo(this.navPaneOff)});
            this.navPaneBarMenu.Name = "navPaneBarMenu";
            // 
            // navPaneNormal
            // 
            this.navPaneNormal.Caption = "Normal";
            this.navPaneNormal.GroupIndex = 1;
            this.navPaneNormal.Id = 91;
            this.navPaneNormal.Name = "navPaneNormal";
            this.navPaneNormal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.navPane_ItemClick);
            // 
            // navPaneMinimized
            // 
            this.navPaneMinimized.Caption = "Minimized";
            this.navPaneMinimized.GroupIndex = 1;
            this.navPaneMinimized.Id = 74;
            this.navPaneMinimized.Name = "navPaneMinimized";
            this.navPaneMinimized.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.navPane_ItemClick);
            // 
            // navPaneOff
            // 
            this.navPaneOff.Caption = "Off";
            this.navPaneOff.GroupIndex = 1;
            this.navPaneOff.Id = 76;
            this.navPaneOff.Name = "navPaneOff";
            this.navPaneOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.navPane_ItemClick);
            // 
            // siCurrentPath
            // 
            this.siCurrentPath.Caption = "No current path";
            this.siCurrentPath.Id = 92;
            this.siCurrentPath.Name = "siCurrentPath";
            this.siCurrentPath.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // siFileInfo
            // 
            this.siFileInfo.Caption = "No file info";
            this.siFileInfo.Id = 93;
            this.siFileInfo.Name = "siFileInfo";
            this.siFileInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // iBack
            // 
            this.iBack.Caption = "Previous";
            this.iBack.Hint = "Load the previously selected file";
            this.iBack.Id = 97;
            this.iBack.ImageIndex = 9;
            this.iBack.LargeImageIndex = 9;
            this.iBack.Name = "iBack";
            // 
            // iForward
            // 
            this.iForward.Caption = "Next";
            this.iForward.Enabled = false;
            this.iForward.Hint = "Load the next previously selected file";
            this.iForward.Id = 98;
            this.iForward.ImageIndex = 8;
            this.iForward.LargeImageIndex = 6;
            this.iForward.Name = "iForward";
            // 
            // iProperties
            // 
            this.iProperties.Caption = "Properties";
            this.iProperties.Description = "Product configuration";
            this.iProperties.Id = 115;
            this.iProperties.ImageIndex = 4;
            this.iProperties.LargeImageIndex = 20;
            this.iProperties.Name = "iProperties";
            // 
            // ribbonImageCollectionLarge
            // 
            this.ribbonImageCollectionLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.ribbonImageCollectionLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ribbonImageCollectionLarge.ImageStream")));
            // 
            // homeRibbonPage
            // 
            this.homeRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.navigationRibbonPageGroup,
            this.fileRibbonPageGroup,
            this.displayPageGroup});
            this.homeRibbonPage.Name = "homeRibbonPage";
            this.homeRibbonPage.Text = "Home";
            // 
            // navigationRibbonPageGroup
            // 
            this.navigationRibbonPageGroup.ItemLinks.Add(this.iBack);
            this.navigationRibbonPageGroup.ItemLinks.Add(this.iForward);
            this.navigationRibbonPageGroup.Name = "navigationRibbonPageGroup";
            this.navigationRibbonPageGroup.Text = "Navigation";
            // 
            // fileRibbonPageGroup
            // 
            this.fileRibbonPageGroup.ItemLinks.Add(this.iOpenBtn);
            this.fileRibbonPageGroup.ItemLinks.Add(this.iOptions, true);
            this.fileRibbonPageGroup.ItemLinks.Add(this.iImport);
            this.fileRibbonPageGroup.Name = "fileRibbonPageGroup";
            this.fileRibbonPageGroup.Text = "File";
            // 
            // displayPageGroup
            // 
            this.displayPageGroup.Name = "displayPageGroup";
            this.displayPageGroup.Text = "Display";
            // 
            // viewRibbonPage
            // 
            this.viewRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.layoutRibbonPageGroup,
            this.skinsRibbonPageGroup});
            this.viewRibbonPage.Name = "viewRibbonPage";
            this.viewRibbonPage.Text = "Display";
            // 
            // layoutRibbonPageGroup
            // 
            this.layoutRibbonPageGroup.ItemLinks.Add(this.navPaneBarMenu);
            this.layoutRibbonPageGroup.Name = "layoutRibbonPageGroup";
            this.layoutRibbonPageGroup.Text = "Layout";
            // 
            // skinsRibbonPageGroup
            // 
            this.skinsRibbonPageGroup.ItemLinks.Add(this.rgbiSkins);
            this.skinsRibbonPageGroup.Name = "skinsRibbonPageGroup";
            this.skinsRibbonPageGroup.ShowCaptionButton = false;
            this.skinsRibbonPageGroup.Text = "Color scheme";
            // 
            // helpRibbonPage
            // 
            this.helpRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.helpRibbonPageGroup});
            this.helpRibbonPage.Name = "helpRibbonPage";
            this.helpRibbonPage.Text = "Help";
            // 
            // helpRibbonPageGroup
            // 
            this.helpRibbonPageGroup.ItemLinks.Add(this.iHelp);
            this.helpRibbonPageGroup.ItemLinks.Add(this.iAbout, true);
            this.helpRibbonPageGroup.Name = "helpRibbonPageGroup";
            this.helpRibbonPageGroup.Text = "Help";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.siCurrentPath);
            this.ribbonStatusBar.ItemLinks.Add(this.siFileInfo, true);
            this.ribbonStatusBar.ItemLinks.Add(this.siStatus, true);
            this.ribbonStatusBar.ItemLinks.Add(this.siInfo, true);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 568);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbonControl;
            this.ribbonStatusBar.Size = new System.Drawing.Size(790, 31);
            // 
            // titleBar
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.titleBar, DevExpress.Utils.DefaultBoolean.Default);
            this.titleBar.Appearance.BackColor = System.Drawing.SystemColors.ControlDark;
            this.titleBar.Appearance.Options.UseBackColor = true;
            this.titleBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBar.Location = new System.Drawing.Point(3, 0);
            this.titleBar.Name = "titleBar";
            this.titleBar.Size = new System.Drawing.Size(588, 29);
            this.titleBar.TabIndex = 0;
            this.titleBar.Title = "";
            this.titleBar.ToolTip = "";
            this.titleBar.ToolTipTitle = "";
            // 
            // panlPane
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panlPane, DevExpress.Utils.DefaultBoolean.Default);
            this.panlPane.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panlPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panlPane.Location = new System.Drawing.Point(3, 29);
            this.panlPane.Margin = new System.Windows.Forms.Padding(0);
            this.panlPane.Name = "panlPane";
            this.panlPane.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.panlPane.Size = new System.Drawing.Size(588, 392);
            this.panlPane.TabIndex = 1;
            // 
            // panlMain
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.panlMain, DevExpress.Utils.DefaultBoolean.Default);
            this.panlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panlMain.Controls.Add(this.panlPane);
            this.panlMain.Controls.Add(this.titleBar);
            this.panlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panlMain.Location = new System.Drawing.Point(196, 144);
            this.panlMain.Name = "panlMain";
            this.panlMain.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.panlMain.Size = new System.Drawing.Size(594, 424);
            this.panlMain.TabIndex = 2;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // navBarControl
            // 
            this.navBarControl.ActiveGroup = null;
            this.navBarControl.AllowSelectedLink = true;
            this.navBarControl.Appearance.NavigationPaneHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navBarControl.Appearance.NavigationPaneHeader.Options.UseFont = true;
            this.navBarControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.navBarControl.LargeImages = this.navbarImageListLarge;
            this.navBarControl.Location = new System.Drawing.Point(0, 144);
            this.navBarControl.Name = "navBarControl";
            this.navBarControl.OptionsNavPane.ExpandedWidth = 196;
            this.navBarControl.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarControl.Size = new System.Drawing.Size(196, 424);
            this.navBarControl.SmallImages = this.navbarImageList;
            this.navBarControl.TabIndex = 0;
            this.navBarControl.Text = "navBarControl1";
            this.navBarControl.View = new DevExpress.XtraNavBar.ViewInfo.SkinNavigationPaneViewInfoRegistrator();
            this.navBarControl.ActiveGroupChanged += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.navBarControl_ActiveGroupChanged);
            this.navBarControl.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarControl_LinkClicked);
            this.navBarControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.navBarControl_MouseClick);
            // 
            // MainForm
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 599);
            this.Controls.Add(this.panlMain);
            this.Controls.Add(this.navBarControl);
            this.Controls.Add(this.ribbonControl);
            this.Controls.Add(this.ribbonStatusBar);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Ribbon = this.ribbonControl;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "ViaView v2.0";
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonImageCollectionLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panlPane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panlMain)).EndInit();
            this.panlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private DevExpress.XtraBars.BarButtonItem iNew;
        private DevExpress.XtraBars.BarButtonItem iSave;
        private DevExpress.XtraBars.BarButtonItem iImport;
        private DevExpress.XtraBars.BarButtonItem iExit;
        private DevExpress.XtraBars.BarButtonItem iHelp;
        private DevExpress.XtraBars.BarButtonItem iAbout;
        private DevExpress.XtraBars.RibbonGalleryBarItem rgbiSkins;
        private DevExpress.XtraBars.Ribbon.RibbonPage homeRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup skinsRibbonPageGroup;
        private RibbonPage helpRibbonPage;
        private RibbonPageGroup helpRibbonPageGroup;
        private ApplicationMenu appMenu;
        private DevExpress.Utils.ImageCollection ribbonImageCollectionLarge;
        private System.Windows.Forms.ImageList navbarImageList;
        private System.Windows.Forms.ImageList navbarImageListLarge;
        internal DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        internal DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        internal DevExpress.XtraBars.BarStaticItem siStatus;
        internal DevExpress.XtraBars.BarStaticItem siInfo;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private RibbonPage viewRibbonPage;
        private DevExpress.XtraBars.BarSubItem navPaneBarMenu;
        private DevExpress.XtraBars.BarCheckItem navPaneMinimized;
        private DevExpress.XtraBars.BarCheckItem navPaneOff;
        internal RibbonPageGroup layoutRibbonPageGroup;
        internal NavBarControl navBarControl;
        internal Controls.TitleBar titleBar;
        /// <summary>
        /// Hosts the active pane. OpenPane expects at most the old pane and the new one here at any
        /// time.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panlPane;
        private DevExpress.XtraBars.BarCheckItem navPaneNormal;
        private DevExpress.XtraEditors.PanelControl panlMain;
        private DevExpress.XtraBars.BarStaticItem siCurrentPath;
        /// <summary>
        /// Shown by ProcessFileDetailItem and hidden for group and network selections.
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem siFileInfo;
        private DevExpress.XtraBars.BarButtonItem iBack;
        private DevExpress.XtraBars.BarButtonItem iForward;
        private RibbonPageGroup navigationRibbonPageGroup;
        public DefaultToolTipController defaultToolTipController1;
        public DevExpress.Utils.ImageCollection ribbonImageCollection;
        private DevExpress.XtraBars.BarSubItem iOpenBtn;
        private DevExpress.XtraBars.BarButtonItem iSelectFile;
        private DevExpress.XtraBars.BarSubItem iRecentFiles;
        private DevExpress.XtraBars.BarButtonItem iBlankItem;
        private DevExpress.XtraBars.BarButtonItem iOptions;
        internal RibbonPageGroup displayPageGroup;
        internal DevExpress.XtraBars.BarButtonItem iProperties;
        internal RibbonPageGroup fileRibbonPageGroup;
		/// <summary>
		/// Wait form shown around LaunchFile and ProcessImport, and always closed in their finally
		/// blocks.
		/// </summary>
		private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager;
    }
}
