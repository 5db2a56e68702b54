/*
 * Keeps Z_LANGUAGE_SUCCESS_CONDITIONS_NAME_DATA records in an int-keyed dictionary serialized as
 * protobuf-net field 1; AddItem adds one cast record.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Z_LANGUAGE_SUCCESS_CONDITIONS_NAME
	{
		[ProtoMember(1, IsRequired = true)]
		public Dictionary<int, Z_LANGUAGE_SUCCESS_CONDITIONS_NAME_DATA> Para = new Dictionary<int, Z_LANGUAGE_SUCCESS_CONDITIONS_NAME_DATA>();
		/// <summary>
		/// A null item casts without error and is stored as a null value.
		/// </summary>
		public void AddItem(int id,object item)
		{
			Para.Add(id, (Z_LANGUAGE_SUCCESS_CONDITIONS_NAME_DATA)item);
		}
	}
