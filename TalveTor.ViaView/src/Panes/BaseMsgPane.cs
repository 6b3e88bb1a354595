using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using TalveTor.Fts.Common.Messages;
using TalveTor.Fts.Common.Types;
using TalveTor.ViaView.Helpers;
using TalveTor.ViaView.Models;

namespace TalveTor.ViaView.Panes
{
    /// <summary>
    /// Base of the panes that PackedMsgForm and StoredMsgForm (and TicDataForm, through BaseTicPane)
    /// show for the item current in the form's binding. The form creates a pane, calls Activate with
    /// its binding, and calls Deactivate before it removes and disposes the pane.
    /// A subclass either builds its own controls (parameterless constructor) or names a caption
    /// and, for a grid, its columns; the base then builds a read-only memo or grid in a group box
    /// and refills it from ReadItems whenever the binding moves.
    /// </summary>
    public class BaseMsgPane : XtraUserControl
    {
        private MemoEdit memoContents;
        private GridControl gridControl1;

        public BaseMsgPane()
        {
        }

        /// <summary>
        /// No columns gives a memo that shows the strings ReadItems returns, one a line; each
        /// column is "FieldName", "FieldName|Caption" or "FieldName|Caption|Width" (default 200) of the grid
        /// rows ReadItems returns.
        /// </summary>
        protected BaseMsgPane(string caption, params string[] columns)
        {
            var groupControl1 = new GroupControl();
            groupControl1.AppearanceCaption.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            groupControl1.AppearanceCaption.Options.UseFont = true;
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.Name = "groupControl1";
            groupControl1.Text = caption;
            groupControl1.Controls.Add(columns.Length == 0 ? (Control)CreateMemo() : CreateGrid(columns));
            Controls.Add(groupControl1);
            LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
            Size = new Size(810, 400);
        }

        private MemoEdit CreateMemo()
        {
            memoContents = new MemoEdit();
            memoContents.Dock = DockStyle.Fill;
            memoContents.Name = "memoContents";
            memoContents.Properties.Appearance.Font = new Font("Courier New", 8.25F);
            memoContents.Properties.Appearance.Options.UseFont = true;
            memoContents.Properties.BorderStyle = BorderStyles.NoBorder;
            memoContents.Properties.ReadOnly = true;
            return memoContents;
        }

        private GridControl CreateGrid(string[] columns)
        {
            gridControl1 = new GridControl();
            var gridView1 = new GridView();
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            var gridColumns = new GridColumn[columns.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                var parts = columns[i].Split('|');
                gridColumns[i] = new GridColumn { Caption = parts[parts.Length > 1 ? 1 : 0], FieldName = parts[0], Name = parts[0] + "Column", Visible = true, VisibleIndex = i, Width = parts.Length > 2 ? int.Parse(parts[2]) : 200 };
            }
            gridView1.Columns.AddRange(gridColumns);
            gridView1.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.Editable = false;
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowIndicator = false;
            gridView1.DoubleClick += (sender, e) =>
            {
                // As in the SEEN-BY panes: a double-click on a row that has an Address (a node,
                // a PATH or VIA entry) opens that node's details; other rows and the headers open
                // nothing.
                var hitInfo = gridView1.CalcHitInfo(gridControl1.PointToClient(Cursor.Position));
                var row = hitInfo.InRow ? gridView1.GetRow(hitInfo.RowHandle) : null;
                var address = row == null ? null : TypeDescriptor.GetProperties(row)["Address"];
                if (address != null)
                    Configuration.LaunchNodeDetails(new FtsAddress(Convert.ToString(address.GetValue(row))));
            };
            return gridControl1;
        }

        public virtual void Activate(BindingSource binding)
        {
            Binding = binding;
            // Detached in Deactivate; the call fills the pane for the item already current.
            Binding.CurrentChanged += Binding_CurrentChanged;
            Binding_CurrentChanged(Binding, EventArgs.Empty);
        }

        public virtual void Deactivate()
        {
            Binding.CurrentChanged -= Binding_CurrentChanged;
        }

        private void Binding_CurrentChanged(object sender, EventArgs e)
        {
            var items = Binding.Current == null ? null : ReadItems(Binding.Current);
            if (memoContents != null)
                memoContents.Lines = items == null ? new string[0] : items.Cast<string>().ToArray();
            if (gridControl1 != null)
            {
                gridControl1.DataSource = items;
                gridControl1.RefreshDataSource();
            }
        }

        /// <summary>
        /// The lines (memo) or rows (grid) that show the current item; null shows nothing. Panes
        /// that build their own controls leave this as it is.
        /// </summary>
        protected virtual IEnumerable ReadItems(object current)
        {
            return null;
        }

        /// <summary>
        /// The control (kludge) lines of a message, without their leading ^A, in its character set.
        /// </summary>
        protected static List<string> ControlLines(BaseMessage message)
        {
            return message.ApplyCharSet(message.Lines.Where(l => l.StartsWith("\x01")).Select(l => l.Substring(1)).ToList());
        }

        protected static MessageDetailItem Detail(string name, object value)
        {
            return new MessageDetailItem { Name = name, Value = Convert.ToString(value) };
        }

        /// <summary>
        /// The header and control-line fields that packed and stored messages share, followed by
        /// the given fields of the message's kind.
        /// </summary>
        protected static List<MessageDetailItem> Describe(BaseMessage message, params MessageDetailItem[] more)
        {
            var lines = message.ControlLineProcessor;
            var items = new List<MessageDetailItem>
            {
                Detail("From", message.FmName), Detail("From address", message.OriginAddress),
                Detail("To", message.ToName), Detail("To address", message.DestinationAddress),
                Detail("Subject", message.Subject), Detail("Date", message.DateTime.ToString("dd-MMM-yyyy HH:mm:ss")),
                Detail("Cost", message.Cost), Detail("Attributes", message.AttributeAsString),
                Detail("Area", lines.AreaLine == null ? null : lines.AreaLine.Text),
                Detail("Character set", lines.ChrsLine == null ? null : lines.ChrsLine.Text),
                Detail("Control lines", ControlLines(message).Count), Detail("SEEN-BY entries", lines.SeenByAddresses.AddressCount),
                Detail("PATH entries", lines.PathAddresses.AddressCount), Detail("Size", message.Size)
            };
            items.AddRange(more);
            return items;
        }

        protected BindingSource Binding { get; private set; }

        protected ConfigManager Configuration
        {
            get { return Singleton<ConfigManager>.Instance; }
        }
    }
}
