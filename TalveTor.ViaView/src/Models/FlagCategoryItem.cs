/*
 * Holds a flag category's ID, name and description, which start as zero and empty strings. Clone
 * copies them into a new instance, and Assign copies them onto an existing one.
 */
using System;

namespace TalveTor.ViaView.Models
{
	public class FlagCategoryItem : ICloneable
	{
		public FlagCategoryItem()
		{
			this.FlagCategoryID = 0;
			this.CategoryName = string.Empty;
			this.Description = string.Empty;
		}

		public object Clone()
		{
			FlagCategoryItem img = new FlagCategoryItem();
			img.FlagCategoryID = this.FlagCategoryID;
			img.CategoryName = this.CategoryName;
			img.Description = this.Description;
			return img;
		}

		public void Assign(FlagCategoryItem source)
		{
			// A null source leaves the current values unchanged.
			if (source == null) return;
			this.FlagCategoryID = source.FlagCategoryID;
			this.CategoryName = source.CategoryName;
			this.Description = source.Description;
		}

		#region public Properties //////////////////////////////////////////////////////////

		public int FlagCategoryID { get; set; }
		public string CategoryName { get; set; }
		public string Description { get; set; }
		#endregion
	}
}
