/*
 * Declares a protobuf-net record with an integer ID and five strings, and a container mapping
 * integer keys to such records. AddItem casts each incoming object to the record type before
 * adding it, and the container serializes with all its records.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract()]
	public class Z_LANGUAGE_HELPTIPS_DESCRIPTION_DATA
	{
		private int m_ID;
		private string m_NAME;
		private string m_DESCRIPTION;
		private string m_SIMPLIFIED_CHINESE;
		private string m_TRADITIONAL_CHINESE;
		private string m_ENGLISH;
		/// <summary>
		/// Only the tag numbers bind members to the serialized bytes, so property names can change
		/// freely but tags cannot.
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
	public class Z_LANGUAGE_HELPTIPS_DESCRIPTION
	{
		[ProtoMember(1, IsRequired = true)]
		public Dictionary<int, Z_LANGUAGE_HELPTIPS_DESCRIPTION_DATA> Para = new Dictionary<int,Z_LANGUAGE_HELPTIPS_DESCRIPTION_DATA>();

		/// <summary>
		/// A duplicate id makes Dictionary.Add throw ArgumentException, and a wrong type fails at
		/// the cast. The key is taken from id, not from the record's ID property.
		/// </summary>
		public void AddItem(int id, object item)
		{
			Para.Add(id, (Z_LANGUAGE_HELPTIPS_DESCRIPTION_DATA)item);
		}
	}
