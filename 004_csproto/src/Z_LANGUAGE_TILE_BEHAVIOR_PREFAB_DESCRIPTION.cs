/*
 * Int-keyed collection of Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_DESCRIPTION_DATA records serialized as
 * protobuf-net field 1, with AddItem inserting a single record.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_DESCRIPTION
	{
		[ProtoMember(1, IsRequired = true)]
		public Dictionary<int, Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_DESCRIPTION_DATA> Para = new Dictionary<int, Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_DESCRIPTION_DATA>();
		/// <summary>
		/// The cast throws InvalidCastException for a different type, and a duplicate id throws
		/// ArgumentException before anything is stored.
		/// </summary>
		public void AddItem(int id,object item)
		{
			Para.Add(id, (Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_DESCRIPTION_DATA)item);
		}
	}
