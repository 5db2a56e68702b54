/*
 * Stores Z_LANGUAGE_TEACHER_DESCRIPTION_DATA records by int key as protobuf-net field 1, and
 * AddItem adds records given as object.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Z_LANGUAGE_TEACHER_DESCRIPTION
	{
		[ProtoMember(1, IsRequired = true)]
		public Dictionary<int, Z_LANGUAGE_TEACHER_DESCRIPTION_DATA> Para = new Dictionary<int, Z_LANGUAGE_TEACHER_DESCRIPTION_DATA>();
		/// <summary>
		/// The record's own ID is not read, so the caller must pass the key it should live under.
		/// </summary>
		public void AddItem(int id,object item)
		{
			Para.Add(id, (Z_LANGUAGE_TEACHER_DESCRIPTION_DATA)item);
		}
	}
