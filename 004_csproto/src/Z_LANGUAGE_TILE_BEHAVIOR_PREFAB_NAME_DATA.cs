/*
 * Protobuf-net record with an int id and five strings: a name, a description and three language
 * texts. The properties store and return values unchanged through private fields.
 */
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_NAME_DATA
	{
		private int 		_id;
		private string 		_name;
		private string 		_description;
		private string 		_simplifiedChinese;
		private string 		_traditionalChinese;
		private string 		_english;

		/// <summary>
		/// The numbers 1 to 6 are the serialized field tags, so altering or reusing one changes how
		/// earlier data maps onto these properties.
		/// </summary>
		[ProtoMember(1, IsRequired = true)] 
		public 			int 		ID 		{ get { return _id;} set { _id = value;} }
		[ProtoMember(2, IsRequired = true)] 
		public 			string 		NAME 		{ get { return _name;} set { _name = value;} }
		[ProtoMember(3, IsRequired = true)] 
		public 			string 		DESCRIPTION 		{ get { return _description;} set { _description = value;} }
		[ProtoMember(4, IsRequired = true)] 
		public 			string 		SIMPLIFIED_CHINESE 		{ get { return _simplifiedChinese;} set { _simplifiedChinese = value;} }
		[ProtoMember(5, IsRequired = true)] 
		public 			string 		TRADITIONAL_CHINESE 		{ get { return _traditionalChinese;} set { _traditionalChinese = value;} }
		[ProtoMember(6, IsRequired = true)] 
		public 			string 		ENGLISH 		{ get { return _english;} set { _english = value;} }
	}
