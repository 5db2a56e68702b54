/*
 * Maps int keys to Z_LANGUAGE_SUCCESS_CONDITIONS_FAILED_MESSAGE_DATA records as protobuf-net field
 * 1, and AddItem inserts records passed as object.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Z_LANGUAGE_SUCCESS_CONDITIONS_FAILED_MESSAGE
	{
		[ProtoMember(1, IsRequired = true)]
		public Dictionary<int, Z_LANGUAGE_SUCCESS_CONDITIONS_FAILED_MESSAGE_DATA> Para = new Dictionary<int, Z_LANGUAGE_SUCCESS_CONDITIONS_FAILED_MESSAGE_DATA>();
		/// <summary>
		/// A cast failure throws InvalidCastException, and an id already in Para makes
		/// Dictionary.Add throw ArgumentException.
		/// </summary>
		public void AddItem(int id,object item)
		{
			Para.Add(id, (Z_LANGUAGE_SUCCESS_CONDITIONS_FAILED_MESSAGE_DATA)item);
		}
	}
