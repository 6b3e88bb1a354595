using System;

using TalveTor.Fts.Common.Constants;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Messages.ControlLines;

namespace TalveTor.Fts.Common.Messages
{
	/// <summary>
	/// Represents an individual Message within a Message Packet.
	/// </summary>
	public class PackedMessage : BaseMessage
	{
		public PackedMessage()
			: this(null)
		{ }

		/// <summary>
		/// The parent may be null, as the parameterless constructor shows.
		/// </summary>
		public PackedMessage(PackedMessageHelper parent)
			: base()
		{
			ID = 0;
			// Reading details are created once here and keep a reference back to this message.
			ReadDetails = new PackedMessageDetails(this);
			Parent = parent;
		}

		public override void Clear()
		{
			//Clear the Index
			ID = 0;

			//Clear the mesasge Content
			base.Clear();

			//Clear external Reading Details, to prepare for a new file stream.
			ReadDetails.Clear();
		}

		/// <summary>
		/// Assigns source to the Current instance. Any existing reference will be cleared.
		/// </summary>
		/// <param name="source"></param>
		public void Assign(PackedMessage source)
		{
			AssignInternal(source);
		}

		public override string ToString()
		{
			// Adds the text length from the reading details to the base text, for example "...
			// LEN=120".
			return string.Format("{0} LEN={1}", base.ToString(), ReadDetails.TextLen.ToString());
		}
	
		public int ID { get; set; }
		public PackedMessageDetails ReadDetails { get; private set; }

		/// <summary>
		/// Representes the Size of the Control Lines.
		/// (Replacement for MsgHdrBin.UserKludge)
		/// </summary>
		public override int Size
		{
			get
			{
				// Fixed 34 bytes, plus each name and subject with one terminator; an empty field
				// still counts one byte. Example: names of 3 and 4 and subject of 5 give 34+4+5+6
				// plus base.Size plus 1.
				return 34 +
					(string.IsNullOrEmpty(ToName) ? 1 : ToName.Length) + 1 +
					(string.IsNullOrEmpty(FmName) ? 1 : FmName.Length) + 1 +
					(string.IsNullOrEmpty(Subject) ? 1 : Subject.Length) + 1 +
					base.Size + 1;	//Accounts for Created Time
			}
		}

		public PackedMessageHelper Parent { get; private set; }

	}
}
