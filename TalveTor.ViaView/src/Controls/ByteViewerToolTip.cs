/*
 * Holds tooltip settings for a byte viewer, either by passing each one through to a DevExpress
 * BaseEdit or, when no editor is given, by keeping them in its own fields. Every property checks
 * c_control first. With an editor attached, reads and writes go straight to it and the local
 * fields are never touched. The editor can only be supplied through the constructor, so an
 * instance stays in one mode for its whole life.
 */
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace TalveTor.ViaView.Controls
{
	public class ByteViewerToolTip
	{
		#region Declarations

		/// <summary>
		/// Editor that the properties forward to; null puts the instance in detached mode, where
		/// the c_ fields below hold the values.
		/// </summary>
		private BaseEdit c_control;

		private bool c_showToolTips;

		private string c_toolTip;
		private string c_toolTipTitle;
		private DefaultBoolean c_allowHtmlText;
		private SuperToolTip c_superTip;
		private ToolTipIconType c_toolTipIconType;

		#endregion

		#region Construction / Destruction

		/// <summary>
		/// Detached instance: every setting lives in this object's fields.
		/// </summary>
		public ByteViewerToolTip()
			: this(null)
		{
		}

		public ByteViewerToolTip(BaseEdit ctl)
		{
			this.c_control = ctl;

			// Only the detached ShowToolTips starts true; an attached editor keeps whatever
			// setting it already has.
			this.c_showToolTips = true;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Clears the SuperTip on the attached editor, or the local one when detached.
		/// </summary>
		public void ResetSuperTip()
		{
			this.SuperTip = null;
		}
		#endregion

		#region Properties

		public virtual string ToolTip
		{
			get
			{
				if (this.c_control != null)
					return this.c_control.ToolTip;

				return this.c_toolTip;
			}
			set
			{
				if (this.c_control != null)
				{
					this.c_control.ToolTip = value;
					return;
				}

				// In detached mode a null tooltip is stored as an empty string, so once set the
				// getter never returns null.
				if (value == null)
					value = string.Empty;

				// The getter reads c_toolTip here because control is null, so an unchanged value
				// skips the assignment.
				if (this.ToolTip == value)
					return;

				this.c_toolTip = value;
			}
		}

		public virtual string ToolTipTitle
		{
			get
			{
				if (this.c_control != null)
					return this.c_control.ToolTipTitle;

				return this.c_toolTipTitle;
			}
			set
			{
				if (this.c_control != null)
				{
					this.c_control.ToolTipTitle = value;
					return;
				}

				// Same null-to-empty rule as ToolTip, applied to the title.
				if (value == null)
					value = string.Empty;

				if (this.ToolTipTitle == value)
					return;

				this.c_toolTipTitle = value;
			}
		}

		public virtual DefaultBoolean AllowHtmlTextInToolTip
		{
			get
			{
				if (this.c_control != null)
					return this.c_control.AllowHtmlTextInToolTip;

				return this.c_allowHtmlText;
			}
			set
			{
				if (this.c_control != null)
				{
					this.c_control.AllowHtmlTextInToolTip = value;

					return;
				}

				if (this.AllowHtmlTextInToolTip == value)
					return;

				this.c_allowHtmlText = value;
			}
		}

		public virtual SuperToolTip SuperTip
		{
			get
			{
				if (this.c_control != null)
					return this.c_control.SuperTip;

				return this.c_superTip;
			}
			set
			{
				if (this.c_control != null)
					this.c_control.SuperTip = value;
				else
					this.c_superTip = value;
			}
		}

		public virtual ToolTipIconType ToolTipIconType
		{
			get
			{
				if (this.c_control != null)
					return this.c_control.ToolTipIconType;

				return this.c_toolTipIconType;
			}
			set
			{
				if (this.c_control != null)
					this.c_control.ToolTipIconType = value;
				else
					this.c_toolTipIconType = value;
			}
		}


		public bool ShowToolTips
		{
			get
			{
				if (this.c_control != null)
					return this.c_control.ShowToolTips;

				return this.c_showToolTips;
			}
			set
			{
				if (this.c_control != null)
					this.c_control.ShowToolTips = value;
				else
					this.c_showToolTips = value;
			}
		}
		#endregion
	}
}
