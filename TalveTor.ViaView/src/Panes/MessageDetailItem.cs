/*
 * Name/value pair for one detail line; both start as empty strings rather than null, and neither
 * setter checks its input.
 */
namespace TalveTor.ViaView.Panes
{
	public class MessageDetailItem
	{
		#region Declarations

		private string c_name;
		private string c_value;

		#endregion

		#region Construction / Destruction

		public MessageDetailItem()
		{
			this.Name = string.Empty;
			this.Value = string.Empty;
		}

		#endregion

		#region Properties
		public string Name
		{
			get { return this.c_name; }
			set { this.c_name = value; }
		}

		public string Value
		{
			get { return this.c_value; }
			set { this.c_value = value; }
		}
		#endregion
	}
}
