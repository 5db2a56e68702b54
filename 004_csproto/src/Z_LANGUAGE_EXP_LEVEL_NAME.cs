/*
 * Pairs a protobuf-net row type with a container that stores rows by integer key. The row has an
 * ID, a name, a description and three language strings, and AddItem is the only method here that
 * adds to the container's map.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract()]
	public class Z_LANGUAGE_EXP_LEVEL_NAME_DATA
	{
		private int m_ID;
		private string m_NAME;
		private string m_DESCRIPTION;
		private string m_SIMPLIFIED_CHINESE;
		private string m_TRADITIONAL_CHINESE;
		private string m_ENGLISH;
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
	public class Z_LANGUAGE_EXP_LEVEL_NAME
	{
		/// <summary>
		/// protobuf-net writes this dictionary under tag 1 as repeated key and value pairs, one
		/// pair per entry.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public Dictionary<int, Z_LANGUAGE_EXP_LEVEL_NAME_DATA> Para = new Dictionary<int,Z_LANGUAGE_EXP_LEVEL_NAME_DATA>();

		/// <summary>
		/// The cast rejects any other type with InvalidCastException. Dictionary.Add rejects a
		/// second use of the same id with ArgumentException and leaves the first row in place.
		/// </summary>
		public void AddItem(int id, object item)
		{
			Para.Add(id, (Z_LANGUAGE_EXP_LEVEL_NAME_DATA)item);
		}
	}
