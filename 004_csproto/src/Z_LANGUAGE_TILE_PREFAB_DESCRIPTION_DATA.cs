/*
 * Protobuf-net contract for an int id plus a name, a description and three language strings. Each
 * accessor just reads or writes its backing field, so null or empty text passes through unchanged.
 */
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Z_LANGUAGE_TILE_PREFAB_DESCRIPTION_DATA
	{
		private int 		_id;
		private string 		_name;
		private string 		_description;
		private string 		_simplifiedChinese;
		private string 		_traditionalChinese;
		private string 		_english;
		/// <summary>
		/// Tag numbers 1 to 6 identify the values in serialized form, so they must stay stable to
		/// keep data written earlier readable.
		/// </summary>
		[ProtoMember(1, IsRequired = true)] 		public 			int 		ID 		{ get { return _id; } set { _id = value; } }
		[ProtoMember(2, IsRequired = true)] 		public 			string 		NAME 		{ get { return _name; } set { _name = value; } }
		[ProtoMember(3, IsRequired = true)] 		public 			string 		DESCRIPTION 		{ get { return _description; } set { _description = value; } }
		[ProtoMember(4, IsRequired = true)] 		public 			string 		SIMPLIFIED_CHINESE 		{ get { return _simplifiedChinese; } set { _simplifiedChinese = value; } }
		[ProtoMember(5, IsRequired = true)] 		public 			string 		TRADITIONAL_CHINESE 		{ get { return _traditionalChinese; } set { _traditionalChinese = value; } }
		[ProtoMember(6, IsRequired = true)] 		public 			string 		ENGLISH 		{ get { return _english; } set { _english = value; } }
	}
