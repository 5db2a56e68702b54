/*
 * Maps int keys to Z_LANGUAGE_SUCCESS_CONDITIONS_DESCRIPTION_DATA records, serialized by
 * protobuf-net as field 1, and AddItem fills the map from untyped items.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Z_LANGUAGE_SUCCESS_CONDITIONS_DESCRIPTION
	{
		[ProtoMember(1, IsRequired = true)]
		public Dictionary<int, Z_LANGUAGE_SUCCESS_CONDITIONS_DESCRIPTION_DATA> Para = new Dictionary<int, Z_LANGUAGE_SUCCESS_CONDITIONS_DESCRIPTION_DATA>();
		/// <summary>
		/// The key is the id argument, not the record's own ID, so nothing forces the two to agree.
		/// </summary>
		public void AddItem(int id,object item)
		{
			Para.Add(id, (Z_LANGUAGE_SUCCESS_CONDITIONS_DESCRIPTION_DATA)item);
		}
	}
