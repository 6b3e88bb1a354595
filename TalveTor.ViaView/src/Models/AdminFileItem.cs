/*
 * Describes one entry in the admin file list: its caption, description, image index and the pane
 * type that shows it. Clone makes a new copy, and Assign overwrites this item from another one.
 * Both copy the same four properties, so any new property has to be added to both methods.
 */
using System;
namespace TalveTor.ViaView.Models
{
	public class AdminFileItem : ICloneable
	{
		#region Declarations

		private string c_caption;
		private string c_description;
		private int c_imageIndex;
		private Type c_paneType;

		#endregion

		#region Construction / Destruction

		public AdminFileItem()
		{
			this.Caption = string.Empty;
			this.Description = string.Empty;
			// -1 stands for "no image", since any valid image-list index is zero or more.
			this.ImageIndex = -1;
			// A null PaneType means no pane has been assigned yet.
			this.PaneType = null;
		}

		#endregion

		#region ICloneable Members
		public object Clone()
		{
			// Shallow copy: the Type reference is shared, and the strings are immutable, so the
			// two items do not affect each other.
			AdminFileItem item = new AdminFileItem();
			item.Caption = this.Caption;
			item.Description = this.Description;
			item.ImageIndex = this.ImageIndex;
			item.PaneType = this.PaneType;

			return item;
		}

		public void Assign(AdminFileItem source)
		{
			// A null source leaves this item unchanged instead of throwing.
			if (source == null)
				return;

			this.Caption = source.Caption;
			this.Description = source.Description;
			this.ImageIndex = source.ImageIndex;
			this.PaneType = source.PaneType;
		}
		#endregion

		#region Properties
		public string Caption
		{
			get { return this.c_caption; }
			set { this.c_caption = value; }
		}

		public string Description
		{
			get { return this.c_description; }
			set { this.c_description = value; }
		}

		public int ImageIndex
		{
			get { return this.c_imageIndex; }
			set { this.c_imageIndex = value; }
		}

		public Type PaneType
		{
			get { return this.c_paneType; }
			set { this.c_paneType = value; }
		}
		#endregion
	}
}
