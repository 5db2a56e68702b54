/*
 * Holds Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_NAME_DATA records keyed by int as protobuf-net field 1,
 * and AddItem casts and adds one.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_NAME
	{
		[ProtoMember(1, IsRequired = true)]
		public Dictionary<int, Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_NAME_DATA> Para = new Dictionary<int, Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_NAME_DATA>();
		/// <summary>
		/// A wrong item type throws InvalidCastException, and an existing key throws
		/// ArgumentException.
		/// </summary>
		public void AddItem(int id,object item)
		{
			Para.Add(id, (Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_NAME_DATA)item);
		}
	}
