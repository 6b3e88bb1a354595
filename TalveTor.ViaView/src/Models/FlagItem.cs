/*
 * Holds one flag definition: its id, category, prefix, help texts, whether it may appear more than
 * once, and the value it currently holds. Clone and Assign copy all nine properties the same way,
 * so adding a field means updating the constructor, Clone and Assign together. Strings start out
 * empty rather than null, and the ids start at zero.
 */
using System;

namespace TalveTor.ViaView.Models
{
	public class FlagItem : ICloneable
	{
		#region Declarations

		/// <summary>
		/// Zero is the default left by the constructor when no id has been assigned.
		/// </summary>
		private int c_flagID;
		private int c_flagCategoryID;
		private string c_categoryName;
		private string c_prefix;
		private string c_description;
		private string c_syntax;
		private string c_example;
		/// <summary>
		/// Defaults to false, so a new flag counts as single-occurrence until set otherwise.
		/// </summary>
		private bool c_supportsMultiple;
		/// <summary>
		/// Starts empty and is copied by Clone and Assign along with the definition fields.
		/// </summary>
		private string c_value;

		#endregion

		#region Construction / Destruction
		public FlagItem()
		{
			this.FlagID = 0;
			this.FlagCategoryID = 0;
			this.CategoryName = string.Empty;
			this.Prefix = string.Empty;
			this.Description = string.Empty;
			this.Syntax = string.Empty;
			this.Example = string.Empty;
			this.SupportsMultiple = false;
			this.Value = string.Empty;
		}

		#endregion

		#region ICloneable Members
		public object Clone()
		{
			// The copy can be changed without touching the original, because every field is a
			// value type or an immutable string.
			FlagItem item = new FlagItem();
			item.FlagID = this.FlagID;
			item.FlagCategoryID = this.FlagCategoryID;
			item.CategoryName = this.CategoryName;
			item.Prefix = this.Prefix;
			item.Description = this.Description;
			item.Syntax = this.Syntax;
			item.Example = this.Example;
			item.SupportsMultiple = this.SupportsMultiple;
			item.Value = this.Value;

			return item;
		}

		public void Assign(FlagItem source)
		{
			// A null source is ignored and leaves every field as it was.
			if (source == null)
				return;

			this.FlagID = source.FlagID;
			this.FlagCategoryID = source.FlagCategoryID;
			this.CategoryName = source.CategoryName;
			this.Prefix = source.Prefix;
			this.Description = source.Description;
			this.Syntax = source.Syntax;
			this.Example = source.Example;
			this.SupportsMultiple = source.SupportsMultiple;
			this.Value = source.Value;
		}
		#endregion

		#region Properties
		public int FlagID
		{
			get { return this.c_flagID; }
			set { this.c_flagID = value; }
		}

		public int FlagCategoryID
		{
			get { return this.c_flagCategoryID; }
			set { this.c_flagCategoryID = value; }
		}

		public string CategoryName
		{
			get { return this.c_categoryName; }
			set { this.c_categoryName = value; }
		}

		public string Prefix
		{
			get { return this.c_prefix; }
			set { this.c_prefix = value; }
		}

		public string Description
		{
			get { return this.c_description; }
			set { this.c_description = value; }
		}

		public string Syntax
		{
			get { return this.c_syntax; }
			set { this.c_syntax = value; }
		}

		public string Example
		{
			get { return this.c_example; }
			set { this.c_example = value; }
		}

		public bool SupportsMultiple
		{
			get { return this.c_supportsMultiple; }
			set { this.c_supportsMultiple = value; }
		}

		public string Value
		{
			get { return this.c_value; }
			set { this.c_value = value; }
		}
		#endregion
	}
}
