/*
 * Shows stored incoming messages as rows in a tree list, with a preview of the focused message in
 * the other panel of a split container. Activate builds a StoredMessageHelper, loads messages from
 * Details.SourcePath, binds them and adds this pane's ribbon items; Deactivate removes those items
 * and saves the layout and preview mode. Changing the focused row, or setting PreviewerMode,
 * refills the previewer through treeList_FocusedNodeChanged. StoredHelper and MsgPaneMenu only
 * exist after Activate, so the focus handler, DetermineProtection and data retrieval rely on it
 * having run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Messages;
using TalveTor.Fts.Common.Types;
using TalveTor.ViaView.Controls;
using TalveTor.ViaView.Enums;
using TalveTor.ViaView.Forms;
using TalveTor.ViaView.Models;

namespace TalveTor.ViaView.Panes
{
	/// <summary>
	/// A viewer pane for stored messages: the list sits in Panel1 and the ByteViewer previewer in
	/// Panel2, whose placement follows ReadingMode.
	/// </summary>
	public class MsgPane : BaseViewerPane
	{
		#region Fields

		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private DevExpress.XtraTreeList.TreeList treeList;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn8;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn6;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn9;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn10;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn11;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn12;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Wraps StoredHelper.Messages; the tree list and the properties dialog are both given this
		/// same instance.
		/// </summary>
		private BindingSource binding;

		private StoredMessageHelper storedHelper;
		private BarItemLink propertiesLink;
		private BarSubItem msgPaneMenu;
		private ByteViewer previewer;
		/// <summary>
		/// Starts as Complete, matching the check item that Activate creates already checked.
		/// </summary>
		private MsgPreviewerMode previewerMode = MsgPreviewerMode.Complete;

		#endregion

		#region Construction

		public MsgPane()
		{
			InitializeComponent();

			this.binding = new BindingSource();

			// The pane name, combined with ConfigManager.CONFIG_PANE_KEY, forms the registry key that holds the
			// layout and PreviewerMode.
			this.RegistryPaneName = "msg";
			// The previewer is added by hand after InitializeComponent, filling Panel2, and starts
			// in text display to match the Complete mode.
			this.Previewer = new ByteViewer();
			this.Previewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl1.Panel2.Controls.Add(this.Previewer);
			this.Previewer.DisplayMode = ByteViewerMode.Text;
		}
		#endregion

		#region Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Designer layout: the VisibleIndex values set the shown column order, the Dest and
		/// Subject columns are left hidden, and the first column shows a row count in its footer.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.treeList = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn8 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn7 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn9 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn10 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn11 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumn12 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			this.splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl1.Horizontal = false;
			this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl1.Name = "splitContainerControl1";
			// 
			// splitContainerControl1.Panel1
			// 
			this.splitContainerControl1.Panel1.Controls.Add(this.treeList);
			this.splitContainerControl1.Panel1.Text = "Panel1";
			// 
			// splitContainerControl1.Panel2
			// 
			this.splitContainerControl1.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
			this.splitContainerControl1.Size = new System.Drawing.Size(785, 421);
			this.splitContainerControl1.SplitterPosition = 207;
			this.splitContainerControl1.TabIndex = 0;
			this.splitContainerControl1.Text = "splitContainerControl1";

			// 
			// treeList
			// 
			this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
																																															 this.treeListColumn1,
																																															 this.treeListColumn8,
																																															 this.treeListColumn2,
																																															 this.treeListColumn7,
																																															 this.treeListColumn3,
																																															 this.treeListColumn6,
																																															 this.treeListColumn4,
																																															 this.treeListColumn5,
																																															 this.treeListColumn9,
																																															 this.treeListColumn10,
																																															 this.treeListColumn11,
																																															 this.treeListColumn12});
			this.treeList.CustomizationFormBounds = new System.Drawing.Rectangle(2541, 176, 216, 183);
			this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeList.Location = new System.Drawing.Point(0, 0);
			this.treeList.Name = "treeList";
			this.treeList.OptionsBehavior.Editable = false;
			this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeList.OptionsView.AutoWidth = false;
			this.treeList.OptionsView.ShowFocusedFrame = false;
			this.treeList.OptionsView.ShowIndicator = false;
			this.treeList.OptionsView.ShowRoot = false;
			this.treeList.Size = new System.Drawing.Size(785, 207);
			this.treeList.TabIndex = 0;
			this.treeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList_FocusedNodeChanged);
			this.treeList.DoubleClick += new EventHandler(treeList_DoubleClick);

			// 
			// treeListColumn1
			// 
			this.treeListColumn1.Caption = "#";
			this.treeListColumn1.FieldName = "JustFileName";
			this.treeListColumn1.Name = "treeListColumn1";
			this.treeListColumn1.RowFooterSummary = DevExpress.XtraTreeList.SummaryItemType.Count;
			this.treeListColumn1.Visible = true;
			this.treeListColumn1.VisibleIndex = 0;
			this.treeListColumn1.Width = 64;

			// 
			// treeListColumn8
			// 
			this.treeListColumn8.Caption = "Date";
			this.treeListColumn8.FieldName = "DateTime";
			this.treeListColumn8.Format.FormatString = "g";
			this.treeListColumn8.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.treeListColumn8.Name = "treeListColumn8";
			this.treeListColumn8.Visible = true;
			this.treeListColumn8.VisibleIndex = 4;
			this.treeListColumn8.Width = 131;

			// 
			// treeListColumn2
			// 
			this.treeListColumn2.Caption = "Time";
			this.treeListColumn2.FieldName = "Time";
			this.treeListColumn2.Name = "treeListColumn2";
			this.treeListColumn2.Visible = true;
			this.treeListColumn2.VisibleIndex = 1;
			this.treeListColumn2.Width = 123;

			// 
			// treeListColumn7
			// 
			this.treeListColumn7.Caption = "Dest";
			this.treeListColumn7.FieldName = "DestinationAddress";
			this.treeListColumn7.Name = "treeListColumn7";
			this.treeListColumn7.Width = 80;

			// 
			// treeListColumn3
			// 
			this.treeListColumn3.Caption = "Orig";
			this.treeListColumn3.FieldName = "OriginAddress";
			this.treeListColumn3.Name = "treeListColumn3";
			this.treeListColumn3.Visible = true;
			this.treeListColumn3.VisibleIndex = 2;
			this.treeListColumn3.Width = 127;

			// 
			// treeListColumn6
			// 
			this.treeListColumn6.Caption = "Subject";
			this.treeListColumn6.FieldName = "Subject";
			this.treeListColumn6.Name = "treeListColumn6";
			this.treeListColumn6.Width = 80;

			// 
			// treeListColumn4
			// 
			this.treeListColumn4.Caption = "FileName";
			this.treeListColumn4.FieldName = "FileName";
			this.treeListColumn4.Name = "treeListColumn4";
			this.treeListColumn4.Visible = true;
			this.treeListColumn4.VisibleIndex = 3;
			this.treeListColumn4.Width = 240;

			// 
			// treeListColumn5
			// 
			this.treeListColumn5.Caption = "Size";
			this.treeListColumn5.FieldName = "Size";
			this.treeListColumn5.Name = "treeListColumn5";
			this.treeListColumn5.Visible = true;
			this.treeListColumn5.VisibleIndex = 5;
			this.treeListColumn5.Width = 48;

			// 
			// treeListColumn9
			// 
			this.treeListColumn9.Caption = "Status 1";
			this.treeListColumn9.FieldName = "ReadDetails.StatusMessage";
			this.treeListColumn9.Name = "treeListColumn9";
			this.treeListColumn9.Visible = true;
			this.treeListColumn9.VisibleIndex = 6;

			// 
			// treeListColumn10
			// 
			this.treeListColumn10.Caption = "Status2";
			this.treeListColumn10.FieldName = "Status2";
			this.treeListColumn10.Name = "treeListColumn10";
			this.treeListColumn10.Visible = true;
			this.treeListColumn10.VisibleIndex = 7;

			// 
			// treeListColumn11
			// 
			this.treeListColumn11.Caption = "NonReadable";
			this.treeListColumn11.FieldName = "NonReadable";
			this.treeListColumn11.Name = "treeListColumn11";
			this.treeListColumn11.Visible = true;
			this.treeListColumn11.VisibleIndex = 8;

			// 
			// treeListColumn12
			// 
			this.treeListColumn12.Caption = "Session Name";
			this.treeListColumn12.FieldName = "ReadDetails.SessionName";
			this.treeListColumn12.Name = "treeListColumn12";
			this.treeListColumn12.Visible = true;
			this.treeListColumn12.VisibleIndex = 9;
			this.treeListColumn12.Width = 248;

			// 
			// MsgPane
			// 
			this.Appearance.BackColor = System.Drawing.SystemColors.Window;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerControl1);
			this.Name = "MsgPane";
			this.Size = new System.Drawing.Size(785, 421);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		public override void DetermineProtection()
		{
			base.DetermineProtection();

			// Properties is enabled only while at least one row is selected.
			this.MainForm.iProperties.Enabled = this.treeList.Selection.Count > 0;

			// The preview submenu appears only in Native viewer mode.
			this.MsgPaneMenu.Visibility = (this.ViewerMode) == ViewerMode.Native ? BarItemVisibility.Always : BarItemVisibility.Never;

			((BarCheckItem) this.MsgPaneMenu.ItemLinks[0].Item).Checked = PreviewerMode == MsgPreviewerMode.Complete;
			((BarCheckItem) this.MsgPaneMenu.ItemLinks[1].Item).Checked = PreviewerMode == MsgPreviewerMode.NoCtlLines;
			((BarCheckItem) this.MsgPaneMenu.ItemLinks[2].Item).Checked = PreviewerMode == MsgPreviewerMode.Hex;
		}

		/// <summary>
		/// Reloads messages from disk on every activation, but restores the saved layout and
		/// preview mode only when the pane was not already active.
		/// </summary>
		public override void Activate(bool wasActive)
		{
			base.Activate(wasActive);

			// Help
			//
			this.AppHelp.SetHelpInfo("MsgPane.htm", this.treeList, this.Previewer);

			// Add own "item links"
			//
			if (this.PropertiesLink == null)
			{
				// The link is added only once; Deactivate removes it and sets it to null, so the
				// next activation adds it again.
				this.PropertiesLink = this.MainForm.fileRibbonPageGroup.ItemLinks.Add(this.MainForm.iProperties);
				this.PropertiesLink.BeginGroup = true;
			}

			if (this.MsgPaneMenu == null)
			{
				var manager = this.MainForm.Ribbon.Manager;

				// The three check items share GroupIndex 3, so they act as one radio group. Their
				// order (complete, no control lines, hex) is the order DetermineProtection relies
				// on when it reads ItemLinks[0] to [2].
				this.MsgPaneMenu = new BarSubItem(manager, "&NMS message panel",
				                                  new BarItem[]
				                                  {
					                                  new BarCheckItem(manager)
					                                  {
						                                  Name = "nms_complete",
						                                  Caption = "Complete",
						                                  GroupIndex = 3,
						                                  Checked = true
					                                  },
					                                  new BarCheckItem(manager)
					                                  {
						                                  Name = "nms_noctl",
						                                  Caption = "No control lines",
						                                  GroupIndex = 3
					                                  },
					                                  new BarCheckItem(manager)
					                                  {
						                                  Name = "nms_hex",
						                                  Caption = "Hexadecimal",
						                                  GroupIndex = 3
					                                  }
				                                  })
				{
					Name = "nms_main",
					ImageIndex = 14,
					LargeImageIndex = 16
				};
				this.MainForm.displayPageGroup.ItemLinks.Add(this.MsgPaneMenu);
				// Starts a new group at the submenu's link in the display page group.
				this.MsgPaneMenu.Links[0].BeginGroup = true;
			}

			// Properties
			//
			this.ReadingPaneSupported = true;

			// Events
			//
			this.treeList.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.treeList_FocusedNodeChanged);
			// Removing before adding keeps exactly one subscription, including the one made in
			// InitializeComponent, however often the pane is activated.
			this.treeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.treeList_FocusedNodeChanged);

			// Data
			//
			this.StoredHelper = new StoredMessageHelper(this.Configuration.Logger, new StoredProvider(new ProgramInfo()));
			this.StoredHelper.LoadMessages(this.Details.SourcePath, true);
			this.binding.DataSource = this.StoredHelper.Messages;

			if (!wasActive)
			{
				this.RestoreFromRegistry(this.treeList, this.splitContainerControl1);
				this.PreviewerMode = (MsgPreviewerMode) this.Configuration.GetValue(Path.Combine(Helpers.ConfigManager.CONFIG_PANE_KEY, this.RegistryPaneName),
				                                                                    "PreviewerMode",
				                                                                    0);
			}

			this.Previewer.Reset();

			// Done
			//
			this.RetrieveData(); // Always!

			this.treeList.DataSource = this.binding;
			this.treeList.RefreshDataSource();

			// The count is written after the mode has been restored, so a clear of siStatus by the
			// focus handler's null branch does not wipe it.
			this.MainForm.siStatus.Caption = string.Format("{0} stored incoming messages detected",
			                                               this.StoredHelper.Messages.Count);

			this.treeList.Select();

			// The node whose file name matches the source name is focused. If none matches, the focus
			// is left where it is.
			TreeListNode selectedNode = this.treeList.FindNodeByFieldValue("JustFileName", this.Details.SourceName);

			// Setting focus raises FocusedNodeChanged, which fills the previewer for that message.
			if (selectedNode != null) this.treeList.SetFocusedNode(selectedNode);
		}

		public override void Deactivate()
		{
			// Help
			//
			this.AppHelp.ResetShowHelp(this.treeList, this.Previewer);

			// Remove own "item links"
			//
			if (this.msgPaneMenu != null)
			{
				// The submenu is disposed and set to null so that Activate builds a new one next
				// time.
				this.MainForm.displayPageGroup.ItemLinks.Remove(this.msgPaneMenu);
				this.msgPaneMenu.Dispose();
				this.msgPaneMenu = null;
			}

			// Properties
			//
			this.SaveToRegistry(this.treeList, this.splitContainerControl1);
			// Stored under the same key and value name that Activate reads.
			this.Configuration.SetValue(Path.Combine(Helpers.ConfigManager.CONFIG_PANE_KEY, this.RegistryPaneName),
			                            "PreviewerMode",
			                            (int) this.PreviewerMode,
			                            Microsoft.Win32.RegistryValueKind.DWord);

			// Events
			//
			this.treeList.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.treeList_FocusedNodeChanged);

			this.MainForm.fileRibbonPageGroup.ItemLinks.Remove(this.PropertiesLink);
			this.PropertiesLink = null;

			base.Deactivate();
		}

		protected override Control GetMainControl()
		{
			return this.splitContainerControl1;
		}

		protected override void OnRetrieveData(TalveTor.ViaView.Events.RetrieveDataEventArgs args)
		{
			// DetailItem is read before the switch, so it must be set even in Native mode.
			string activeFileName = this.Details.ActiveParameters.DetailItem.FileName;

			switch (this.ViewerMode)
			{
				// In Native mode nothing is added here, because the pane's own previewer shows the
				// content.
				case TalveTor.ViaView.Enums.ViewerMode.Native:
					break;

				case TalveTor.ViaView.Enums.ViewerMode.Hex:
					args.Data = this.StoredHelper.ReadBytesAll(activeFileName);
					break;

				case TalveTor.ViaView.Enums.ViewerMode.Text:
					args.Lines.AddRange(this.StoredHelper.ReadLinesAll(activeFileName));
					break;
			}

			base.OnRetrieveData(args);
		}

		/// <summary>
		/// Builds the five lines shown in place of a corrupt file: a 49-dash rule, the banner,
		/// another rule, then the file name and the read problem. For example, "File name: a.msg"
		/// and "  Problem: bad header". The two leading spaces line up both colons, since each
		/// prefix is 10 characters.
		/// </summary>
		protected string[] ComposeCorruptedMessage(StoredMessage message)
		{
			var data = new List<string>();

			data.Add(string.Empty.PadRight(49, '-'));
			data.Add("* * *  C O R R U P T E D   F I L E  * * *");
			data.Add(string.Empty.PadRight(49, '-'));
			data.Add(string.Format("File name: {0}", message.FileName));
			data.Add(string.Format("  Problem: {0}", message.ReadDetails.StatusMessage));

			return data.ToArray();
		}
		#endregion

		#region Events

		protected override void Ribbon_ItemClick(object sender, ItemClickEventArgs e)
		{
			base.Ribbon_ItemClick(sender, e);

			switch (e.Item.Name)
			{
				// Each mode item goes through the PreviewerMode setter, which switches the viewer
				// display and refreshes the preview.
				case "nms_complete":
					this.PreviewerMode = MsgPreviewerMode.Complete;
					break;

				case "nms_noctl":
					this.PreviewerMode = MsgPreviewerMode.NoCtlLines;
					break;

				case "nms_hex":
					this.PreviewerMode = MsgPreviewerMode.Hex;
					break;

				case "iProperties":
					// Properties opens the same dialog as a double click.
					this.treeList_DoubleClick(this.treeList, System.EventArgs.Empty);
					break;
			}
		}

		private void treeList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
		{
			if (e.Node != null)
			{
				// The node Id is used as an index into Messages, so node ids must follow the order
				// of the bound list.
				StoredMessage message = StoredHelper.Messages[e.Node.Id];

				this.Details.ActiveParameters = new SelectionParameters
				                                {
				                                	DetailItem = this.Details.StoredMsgs.FirstOrDefault(m => m.FileName == message.FileName)
				                                };

				this.MainForm.UpdateFileInfoCaption();

				switch (this.PreviewerMode)
				{
					case MsgPreviewerMode.Complete:
						// Corrupt files show the banner instead of their content in both text
						// modes.
						if (message.ReadDetails.IsCorrupt)
						{
							Previewer.Lines = ComposeCorruptedMessage(message);
						}
						else
						{
							Previewer.Lines = StoredHelper.ReadLinesAll(message.FileName);
						}
						break;

					case MsgPreviewerMode.NoCtlLines:
						if (message.ReadDetails.IsCorrupt)
						{
							Previewer.Lines = ComposeCorruptedMessage(message);
						}
						else
						{
							// The control lines are dropped before the character set is applied.
							Previewer.Lines = message.ApplyCharSet(message.LinesLessCtlA).ToArray();
						}
						break;

					case MsgPreviewerMode.Hex:
						// Hex mode shows the raw bytes even for corrupt files.
						Previewer.Data = StoredHelper.ReadBytesAll(message.FileName);
						break;
				}

				// The size is shown with group separators, so 12345 becomes "12,345 bytes" (the
				// separator depends on culture).
				this.MainForm.siInfo.Caption = string.Format("{0:n0} bytes",
				                                             message.ReadDetails.Size);
			}
			else
			{
				this.MainForm.siInfo.Caption = string.Empty;
				this.MainForm.siStatus.Caption = string.Empty;
			}

			// Title and ribbon state are updated in both branches.
			this.AssignTitle();
			this.DetermineProtection();
		}

		protected override void ToolTip_BeforeShow(object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e)
		{
			// With an empty list, every tooltip goes to the base behaviour.
			if (this.treeList.Nodes.Count == 0)
			{
				base.ToolTip_BeforeShow(sender, e);
			}
			else
			{
				// Only the previewer gets a tip naming the file and describing the current preview
				// mode; any other control goes to the base class.
				if (e.SelectedControl == Previewer.ActiveControl)
				{
					e.Title = string.Format("Contents of {0}", this.Details.ActiveParameters.DetailItem.JustFileName);

					switch (this.PreviewerMode)
					{
						case MsgPreviewerMode.Complete:
							e.SuperTip = ViaView.Helpers.ToolTipHelper.CreateSuperToolTip(e.Title,
							                                                              "Complete with all NMS control keywords",
							                                                              this.MainForm.ribbonImageCollection);
							break;
						case MsgPreviewerMode.Hex:
							e.SuperTip = ViaView.Helpers.ToolTipHelper.CreateSuperToolTip(e.Title,
							                                                              "Hexadecimal view",
							                                                              this.MainForm.ribbonImageCollection);
							break;
						case MsgPreviewerMode.NoCtlLines:
							e.SuperTip = ViaView.Helpers.ToolTipHelper.CreateSuperToolTip(e.Title,
							                                                              "Omitting NMS control keywords",
							                                                              this.MainForm.ribbonImageCollection);
							break;
					}
				}
				else
				{
					base.ToolTip_BeforeShow(sender, e);
				}
			}
		}

		protected override void ToolTip_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			if (e.SelectedControl == this.Previewer.ActiveControl)
			{
				// Supplying an info object for the previewer lets the tooltip controller show a
				// tip there, and ToolTip_BeforeShow fills in its content.
				e.Info = new ToolTipControlInfo(sender, string.Empty);
			}
			else
			{
				base.ToolTip_GetActiveObjectInfo(sender, e);
			}
		}

		private void treeList_DoubleClick(object sender, EventArgs e)
		{
			if (this.treeList.Selection.Count > 0)
			{
				// The dialog gets the shared BindingSource and is disposed once it closes.
				using (var frm = new StoredMsgForm(binding))
					frm.ShowDialog();
			}
		}
		#endregion

		#region Properties

		protected StoredMessageHelper StoredHelper
		{
			get { return this.storedHelper; }
			private set { this.storedHelper = value; }
		}

		protected BarItemLink PropertiesLink
		{
			get { return this.propertiesLink; }
			set { this.propertiesLink = value; }
		}

		protected BarSubItem MsgPaneMenu
		{
			get { return this.msgPaneMenu; }
			private set { this.msgPaneMenu = value; }
		}

		protected ByteViewer Previewer
		{
			get { return this.previewer; }
			private set { this.previewer = value; }
		}

		protected override ReadingMode ReadingMode
		{
			get
			{
				return base.ReadingMode;
			}
			set
			{
				base.ReadingMode = value;

				switch (this.ReadingMode)
				{
					// Bottom stacks the previewer under the list, Right places it beside the list,
					// and any other mode shows only the list panel.
					case ReadingMode.Bottom:
						this.splitContainerControl1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
						this.splitContainerControl1.Horizontal = false;
						break;

					case ReadingMode.Right:
						this.splitContainerControl1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
						this.splitContainerControl1.Horizontal = true;
						break;

					default:
						this.splitContainerControl1.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
						break;
				}
			}
		}

		protected MsgPreviewerMode PreviewerMode
		{
			get { return this.previewerMode; }
			set
			{
				this.previewerMode = value;
				// Only Hex uses the hex display; Complete and NoCtlLines both use text.
				this.Previewer.DisplayMode = this.previewerMode == MsgPreviewerMode.Hex ? ByteViewerMode.Hex : ByteViewerMode.Text;

				// Trigger an update
				//
				treeList_FocusedNodeChanged(treeList, new FocusedNodeChangedEventArgs(null, this.treeList.FocusedNode));

				this.DetermineProtection();
			}
		}

		protected override string PaneCaption
		{
			get
			{
				// Outside Native mode the base caption is used; in Native mode the caption is
				// "Comparing " plus the active file name, or an empty name when no detail item is
				// set.
				return this.ViewerMode != ViewerMode.Native ? base.PaneCaption
				       : this.ComposeCaption("Comparing ",
				                             this.Details.ActiveParameters.DetailItem != null
				                             	? this.Details.ActiveParameters.DetailItem.JustFileName
				                             	: string.Empty);
			}
		}
		#endregion
	}
}
