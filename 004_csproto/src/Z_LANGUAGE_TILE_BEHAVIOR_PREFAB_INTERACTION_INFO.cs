/*
 * Maps int ids to Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_INTERACTION_INFO_DATA records, serialized as
 * protobuf-net field 1, and AddItem accepts records typed as object.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_INTERACTION_INFO
	{
		[ProtoMember(1, IsRequired = true)]
		public Dictionary<int, Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_INTERACTION_INFO_DATA> Para = new Dictionary<int, Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_INTERACTION_INFO_DATA>();
		/// <summary>
		/// The id argument becomes the key, and since Dictionary.Add is used, adding the same id
		/// twice throws rather than overwriting.
		/// </summary>
		public void AddItem(int id,object item)
		{
			Para.Add(id, (Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_INTERACTION_INFO_DATA)item);
		}
	}
