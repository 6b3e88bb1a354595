using System.Runtime.CompilerServices;

using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Common.Interfaces;
using TalveTor.Fts.Common.Messages;

namespace TalveTor.Fts.Common.Tics.ControlLines
{
	/// <summary>
	/// Represents a TIC file keyword line.
	/// </summary>
	public partial class SeenbyLine : AddressKeywordLine
	{
		#region public constructors

		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SeenbyLine(string value)
			: this()
		{
			// The parameterless constructor runs before Parse, so defaults are set before the line
			// content is applied.
			this.Parse(value);
		}

		#endregion
	}
}
