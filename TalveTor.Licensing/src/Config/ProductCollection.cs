using System.Text;
using System.Configuration;

namespace TalveTor.Licensing.Config
{
	/// <summary>
	/// Config collection of ProductElement entries, keyed by Name.
	/// </summary>
	public class ProductCollection : ConfigurationElementCollection
	{
		#region ConfigurationElementCollection members

		public override ConfigurationElementCollectionType CollectionType
		{
			get
			{
				// AddRemoveClearMap lets config files use add, remove and clear tags for products.
				return ConfigurationElementCollectionType.AddRemoveClearMap;
			}
		}

		public new string RemoveElementName
		{
			get
			{
				return base.RemoveElementName;
			}
		}

		public new int Count
		{
			get
			{
				return base.Count;
			}
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (ProductElement elem in this)
			{
				sb.Append(elem);
			}
			return sb.ToString();
		}


		/// <summary>
		/// Gets or sets a product element based on its index.
		/// </summary>
		/// <param name="index">The index of the product element.</param>
		/// <returns>The product element.</returns>
		public ProductElement this[int index]
		{
			get
			{
				return (ProductElement)BaseGet(index);
			}
			// The setter removes any element already at index first, so BaseAdd puts the new one
			// at that position.
			set
			{
				if (BaseGet(index) != null)
				{
					BaseRemoveAt(index);
				}
				BaseAdd(index, value);
			}
		}

		/// <summary>
		/// Gets a product element based on its name.
		/// </summary>
		/// <param name="name">The name of the product element to retrieve.</param>
		/// <returns>The product element.</returns>
		public new ProductElement this[string name]
		{
			get
			{
				return (ProductElement)BaseGet(name);
			}
		}

		/// <summary>
		/// This overload gives an empty name, which the configuration reader then fills from the
		/// name attribute.
		/// </summary>
		protected override ConfigurationElement CreateNewElement()
		{
			return new ProductElement(string.Empty);
		}

		protected override ConfigurationElement CreateNewElement(string elementName)
		{
			return new ProductElement(elementName);
		}

		/// <summary>
		/// Name is the key for lookup by name, Remove(string) and matching of add and remove tags.
		/// </summary>
		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((ProductElement)element).Name;
		}

		public int IndexOf(ProductElement item)
		{
			return BaseIndexOf(item);
		}

		public void Add(ProductElement item)
		{
			BaseAdd(item);
		}

		protected override void BaseAdd(ConfigurationElement element)
		{
			base.BaseAdd(element);
		}

		/// <summary>
		/// Only acts when the item is present, and then removes by its Name.
		/// </summary>
		public void Remove(ProductElement item)
		{
			if (BaseIndexOf(item) >= 0)
			{
				BaseRemove(item.Name);
			}
		}

		public void RemoveAt(int index)
		{
			BaseRemoveAt(index);
		}

		public void Remove(string name)
		{
			BaseRemove(name);
		}

		#endregion

		public new void Clear()
		{
			base.BaseClear();
		}


	}
}
