/*
 * Holds five product registration strings and starts them all as empty through Reset. It can
 * render them as XML via XmlSerializer or as tab-separated text lines.
 */
using System.Text;
using System.Xml.Serialization;
using System.IO;

namespace TalveTor.Licensing
{
	public class ProductInfo
	{
		private string mName;
		private string mID;
		private string mKey;
		private string mRegUser;
		private string mRegNumber;

		public ProductInfo()
		{
			Reset();
		}

		public string Name
		{
			get { return mName; }
			set { mName = value; }
		}

		public string ID
		{
			get { return mID; }
			set { mID = value; }
		}

		public string Key
		{
			get { return mKey; }
			set { mKey = value; }
		}

		public string RegUser
		{
			get { return mRegUser; }
			set { mRegUser = value; }
		}

		public string RegNumber
		{
			get { return mRegNumber; }
			set { mRegNumber = value; }
		}

		public void Reset()
		{
			Name = string.Empty;
			ID = string.Empty;
			Key = string.Empty;
			RegUser = string.Empty;
			RegNumber = string.Empty;
		}

		public string AsXml()
		{
			// Because it serializes on GetType(), a subclass is written with its own type and
			// public members.
			XmlSerializer serializer = new XmlSerializer(this.GetType());
			MemoryStream mem = new MemoryStream();
			serializer.Serialize(mem, this);

			// The stream is rewound to its start so the reader sees what Serialize just wrote;
			// disposing the reader also closes the stream.
			mem.Position = 0;

			using (StreamReader reader = new StreamReader(mem))
			{
				return reader.ReadToEnd();
			}
		}


		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(string.Format("Name:\t{0}", Name));
			sb.AppendLine(string.Format("ID:\t{0}", ID));
			sb.AppendLine(string.Format("Key:\t{0}", Key));
			sb.AppendLine(string.Format("RegUser:\t{0}", RegUser));
			sb.AppendLine(string.Format("RegNumber:\t{0}", RegNumber));
			return sb.ToString();
		}
	}
}
