/*
 * Holds a protobuf-net row type with an integer ID and five strings, and a container of such rows
 * keyed by integer. Each AddItem call casts its object argument to the row type and adds it to the
 * map, which serializes along with its rows.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract()]
	public class Z_LANGUAGE_GIFT_DESCRIPTION_DATA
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
	public class Z_LANGUAGE_GIFT_DESCRIPTION
	{
		/// <summary>
		/// Serialized as tag 1 holding one key and value pair per entry; initialized here so
		/// AddItem works on a fresh instance.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public Dictionary<int, Z_LANGUAGE_GIFT_DESCRIPTION_DATA> Para = new Dictionary<int,Z_LANGUAGE_GIFT_DESCRIPTION_DATA>();

		public void AddItem(int id, object item)
		{
			// Nothing here checks that id matches the row's ID, so a key of 4 may hold a row whose
			// ID is 6.
			Para.Add(id, (Z_LANGUAGE_GIFT_DESCRIPTION_DATA)item);
		}
	}
