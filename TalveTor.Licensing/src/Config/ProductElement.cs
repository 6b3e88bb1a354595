/*
 * Binds a configuration element with five required string attributes: name, id, code, fileName and
 * privateKey. ProductCollection creates it from the element name and keys the collection on Name.
 */
using System.Configuration;

namespace TalveTor.Licensing.Config
{
	public class ProductElement : ConfigurationElement
	{
		public ProductElement(string elementName)
		{
			Name = elementName;
		}

		[ConfigurationProperty("name", DefaultValue = "", IsRequired = true)]
		public string Name
		{
			get { return (string)base["name"]; }
			set { base["name"] = value; }
		}

		[ConfigurationProperty("id", DefaultValue = "", IsRequired = true)]
		public string ID
		{
			get { return (string)base["id"]; }
			set { base["id"] = value; }
		}

		/// <summary>
		/// Code is the only attribute with a non-empty default, "1".
		/// </summary>
		[ConfigurationProperty("code", DefaultValue = "1", IsRequired = true)]
		public string Code
		{
			get { return (string)base["code"]; }
			set { base["code"] = value; }
		}

		[ConfigurationProperty("fileName", DefaultValue = "", IsRequired = true)]
		public string FileName
		{
			get { return (string)base["fileName"]; }
			set { base["fileName"] = value; }
		}

		[ConfigurationProperty("privateKey", DefaultValue = "", IsRequired = true)]
		public string PrivateKey
		{
			get { return (string)base["privateKey"]; }
			set { base["privateKey"] = value; }
		}

		public override string ToString()
		{
			// The output names only Name and ID, which keeps the other attributes out of logs.
			return string.Format("ProductElement {{ Name = {0}, ID = {1}}}", Name, ID);
		}
	}
}
