/*
 * Int-keyed map of Z_LANGUAGE_SUCCESS_CONDITIONS_SUCCESS_MESSAGE_DATA records written by
 * protobuf-net as field 1, filled one record at a time by AddItem.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Z_LANGUAGE_SUCCESS_CONDITIONS_SUCCESS_MESSAGE
	{
		[ProtoMember(1, IsRequired = true)]
		public Dictionary<int, Z_LANGUAGE_SUCCESS_CONDITIONS_SUCCESS_MESSAGE_DATA> Para = new Dictionary<int, Z_LANGUAGE_SUCCESS_CONDITIONS_SUCCESS_MESSAGE_DATA>();
		/// <summary>
		/// AddItem throws if the item is not this record type or if the id is already present.
		/// </summary>
		public void AddItem(int id,object item)
		{
			Para.Add(id, (Z_LANGUAGE_SUCCESS_CONDITIONS_SUCCESS_MESSAGE_DATA)item);
		}
	}
