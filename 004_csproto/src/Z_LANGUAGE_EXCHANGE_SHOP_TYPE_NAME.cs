/*
 * Serializes a keyed set of text rows with protobuf-net. Each row is an ID plus a name, a
 * description and three language strings, and the outer class keys the rows by integer in one
 * dictionary that AddItem fills.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract()]
	public class Z_LANGUAGE_EXCHANGE_SHOP_TYPE_NAME_DATA
	{
		private int m_ID;
		private string m_NAME;
		private string m_DESCRIPTION;
		private string m_SIMPLIFIED_CHINESE;
		private string m_TRADITIONAL_CHINESE;
		private string m_ENGLISH;
		/// <summary>
		/// Tags 1 to 6, not the property names, identify these members in the serialized bytes, so
		/// renumbering a tag breaks the reading of data written earlier.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public int ID
		{
			get
			{
				return this.m_ID;
			}
			set
			{
				this.m_ID = value;
			}
		}
		[ProtoMember(2, IsRequired = true)]
		public string NAME
		{
			get
			{
				return this.m_NAME;
			}
			set
			{
				this.m_NAME = value;
			}
		}
		[ProtoMember(3, IsRequired = true)]
		public string DESCRIPTION
		{
			get
			{
				return this.m_DESCRIPTION;
			}
			set
			{
				this.m_DESCRIPTION = value;
			}
		}
		[ProtoMember(4, IsRequired = true)]
		public string SIMPLIFIED_CHINESE
		{
			get
			{
				return this.m_SIMPLIFIED_CHINESE;
			}
			set
			{
				this.m_SIMPLIFIED_CHINESE = value;
			}
		}
		[ProtoMember(5, IsRequired = true)]
		public string TRADITIONAL_CHINESE
		{
			get
			{
				return this.m_TRADITIONAL_CHINESE;
			}
			set
			{
				this.m_TRADITIONAL_CHINESE = value;
			}
		}
		[ProtoMember(6, IsRequired = true)]
		public string ENGLISH
		{
			get
			{
				return this.m_ENGLISH;
			}
			set
			{
				this.m_ENGLISH = value;
			}
		}
	}


[ProtoContract()]
	public class Z_LANGUAGE_EXCHANGE_SHOP_TYPE_NAME
	{
		[ProtoMember(1, IsRequired = true)]
		public Dictionary<int, Z_LANGUAGE_EXCHANGE_SHOP_TYPE_NAME_DATA> Para = new Dictionary<int,Z_LANGUAGE_EXCHANGE_SHOP_TYPE_NAME_DATA>();

		public void AddItem(int id, object item)
		{
			// The key comes from id alone, and the row's ID property is never compared with it, so
			// AddItem(5, row) can store a row whose ID is 9.
			Para.Add(id, (Z_LANGUAGE_EXCHANGE_SHOP_TYPE_NAME_DATA)item);
		}
	}
