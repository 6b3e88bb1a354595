/*
 * Shows the body of the StoredMessage that is current in the shared BindingSource as read-only
 * text in a fixed-width memo. Activate subscribes to CurrentChanged and fills the memo at once.
 * Deactivate unsubscribes, so each Activate needs a matching Deactivate, or the handler is
 * attached more than once.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace TalveTor.ViaView.Panes
{
	public class StoredMsgBodyPane : BaseMsgPane
	{
		private IContainer components;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.MemoEdit memoContents;

		public StoredMsgBodyPane()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			memoContents.Select();
			memoContents.SelectionLength = 0;
		}

		public override void Activate(BindingSource binding)
		{
			base.Activate(binding);

			Binding.CurrentChanged += Binding_CurrentChanged;
			// This is called directly because CurrentChanged fires only on later changes, and
			// without the call the memo would stay empty until the position moved.
			Binding_CurrentChanged(Binding, EventArgs.Empty);

		}

		void Binding_CurrentChanged(object sender, EventArgs e)
		{
			var msg = Binding.Current as TalveTor.Fts.Common.Messages.StoredMessage;
			// No current item, or an item that is not a StoredMessage, clears the memo.
			if (msg == null)
			{
				this.memoContents.Lines = new string[0];
				return;
			}
			this.memoContents.Lines = msg.ApplyCharSet(msg.LinesLessCtlA).ToArray();
		}

		public override void Deactivate()
		{
			Binding.CurrentChanged -= Binding_CurrentChanged;
			base.Deactivate();
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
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
		private void InitializeComponent()
		{
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.memoContents = new DevExpress.XtraEditors.MemoEdit();

			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoContents.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupControl1
			// 
			this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.groupControl1.AppearanceCaption.Options.UseFont = true;
			this.groupControl1.Controls.Add(this.memoContents);
			this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl1.Location = new System.Drawing.Point(0, 0);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(571, 400);
			this.groupControl1.TabIndex = 2;
			this.groupControl1.Text = "Message Contents";
			// 
			// memoContents
			// 
			this.memoContents.Dock = System.Windows.Forms.DockStyle.Fill;
			this.memoContents.Location = new System.Drawing.Point(2, 21);
			this.memoContents.Name = "memoContents";
			this.memoContents.Properties.Appearance.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.memoContents.Properties.Appearance.Options.UseFont = true;
			this.memoContents.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.memoContents.Properties.ReadOnly = true;
			this.memoContents.Size = new System.Drawing.Size(567, 377);
			this.memoContents.TabIndex = 0;
			// 
			// MsgBodyPane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupControl1);
			this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.Name = "MsgBodyPane";
			this.Size = new System.Drawing.Size(571, 400);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.memoContents.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
