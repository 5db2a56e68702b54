/*
 * Defines a protobuf-net row that holds an integer ID and five strings, plus a container that maps
 * integer keys to rows. AddItem fills the map one row at a time, and serializing the container
 * nests every row inside it.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract()]
	public class Z_LANGUAGE_EXCHANGE_SHOP_NAME_DATA
	{
		private int m_ID;
		private string m_NAME;
		private string m_DESCRIPTION;
		private string m_SIMPLIFIED_CHINESE;
		private string m_TRADITIONAL_CHINESE;
		private string m_ENGLISH;
		/// <summary>
		/// IsRequired makes protobuf-net write each tagged member even when it holds its default
		/// value, such as an ID of 0.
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
	public class Z_LANGUAGE_EXCHANGE_SHOP_NAME
	{
		[ProtoMember(1, IsRequired = true)]
		public Dictionary<int, Z_LANGUAGE_EXCHANGE_SHOP_NAME_DATA> Para = new Dictionary<int,Z_LANGUAGE_EXCHANGE_SHOP_NAME_DATA>();

		/// <summary>
		/// An item of any other type throws InvalidCastException at the cast. A null item is stored
		/// as a null row, and a repeated id throws ArgumentException from Dictionary.Add.
		/// </summary>
		public void AddItem(int id, object item)
		{
			Para.Add(id, (Z_LANGUAGE_EXCHANGE_SHOP_NAME_DATA)item);
		}
	}
