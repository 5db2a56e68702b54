/*
 * Serializable entry of one int id and five strings: a name, a description and three language
 * texts. Each property forwards to a private field, with nothing validated.
 */
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Z_LANGUAGE_TILE_BEHAVIOR_PREFAB_INTERACTION_INFO_DATA
	{
		private int 	id	;
		private string 	name	;
		private string 	description	;
		private string 	simplifiedChinese	;
		private string 	traditionalChinese	;
		private string 	english	;
		/// <summary>
		/// Serialized data refers to members only by tags 1 to 6, so these numbers must stay fixed
		/// for data written earlier to keep loading.
		/// </summary>
		[ProtoMember(1, IsRequired = true)] 	public		int 	ID 	{ get { return id; } set { id = value; } }
		[ProtoMember(2, IsRequired = true)] 	public		string 	NAME 	{ get { return name; } set { name = value; } }
		[ProtoMember(3, IsRequired = true)] 	public		string 	DESCRIPTION 	{ get { return description; } set { description = value; } }
		[ProtoMember(4, IsRequired = true)] 	public		string 	SIMPLIFIED_CHINESE 	{ get { return simplifiedChinese; } set { simplifiedChinese = value; } }
		[ProtoMember(5, IsRequired = true)] 	public		string 	TRADITIONAL_CHINESE 	{ get { return traditionalChinese; } set { traditionalChinese = value; } }
		[ProtoMember(6, IsRequired = true)] 	public		string 	ENGLISH 	{ get { return english; } set { english = value; } }
	}
