/*
 * Holds Z_LANGUAGE_SHOP_TYPE_NAME_DATA records keyed by int as protobuf-net field 1, and AddItem
 * inserts one untyped record.
 */
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

[ProtoContract]
public class Z_LANGUAGE_SHOP_TYPE_NAME
	{
		[ProtoMember(1, IsRequired = true)]
		public Dictionary<int, Z_LANGUAGE_SHOP_TYPE_NAME_DATA> Para = new Dictionary<int, Z_LANGUAGE_SHOP_TYPE_NAME_DATA>();
		/// <summary>
		/// The item is cast before insertion, so a wrong type throws InvalidCastException and a
		/// repeated id throws ArgumentException.
		/// </summary>
		public void AddItem(int id,object item)
		{
			Para.Add(id, (Z_LANGUAGE_SHOP_TYPE_NAME_DATA)item);
		}
	}
