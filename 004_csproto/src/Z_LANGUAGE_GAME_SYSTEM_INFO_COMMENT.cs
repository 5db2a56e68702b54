/*
 * Models a protobuf-net table: the row class holds an ID and five strings under tags 1 to 6, and
 * the outer class holds rows in a dictionary keyed by integer. AddItem inserts one row per call
 * after casting it from object.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract()]
	public class Z_LANGUAGE_GAME_SYSTEM_INFO_COMMENT_DATA
	{
		/// <summary>
		/// These backing fields are reached only through the tagged properties below, which are
		/// what protobuf-net reads and writes.
		/// </summary>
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
	public class Z_LANGUAGE_GAME_SYSTEM_INFO_COMMENT
	{
		[ProtoMember(1, IsRequired = true)]
		public Dictionary<int, Z_LANGUAGE_GAME_SYSTEM_INFO_COMMENT_DATA> Para = new Dictionary<int,Z_LANGUAGE_GAME_SYSTEM_INFO_COMMENT_DATA>();

		public void AddItem(int id, object item)
		{
			// A duplicate id throws ArgumentException, so reloading into the same instance needs a
			// new container or a cleared Para. The id key and the row's ID are independent values.
			Para.Add(id, (Z_LANGUAGE_GAME_SYSTEM_INFO_COMMENT_DATA)item);
		}
	}
