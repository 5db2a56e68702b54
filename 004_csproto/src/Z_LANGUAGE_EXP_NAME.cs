/*
 * Declares a protobuf-net row with an integer ID and five strings, and a container whose
 * dictionary maps integer keys to those rows. Rows are added through AddItem, and the container is
 * serialized together with the rows it holds.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract()]
	public class Z_LANGUAGE_EXP_NAME_DATA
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
		/// <summary>
		/// With IsRequired set, this string is written even when it equals the default; only the
		/// tag number, 2, ties it to its bytes.
		/// </summary>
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
	public class Z_LANGUAGE_EXP_NAME
	{
		[ProtoMember(1, IsRequired = true)]
		public Dictionary<int, Z_LANGUAGE_EXP_NAME_DATA> Para = new Dictionary<int,Z_LANGUAGE_EXP_NAME_DATA>();

		/// <summary>
		/// A wrong item type fails at the cast, and a duplicate id fails in Dictionary.Add. In both
		/// cases the map stays as it was before the call.
		/// </summary>
		public void AddItem(int id, object item)
		{
			Para.Add(id, (Z_LANGUAGE_EXP_NAME_DATA)item);
		}
	}
