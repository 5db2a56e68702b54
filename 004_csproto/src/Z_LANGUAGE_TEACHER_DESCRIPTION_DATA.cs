/*
 * Serializable record with an int id and five strings: a name, a description and three language
 * texts. Every property simply gets or sets a private field, so values are stored exactly as
 * assigned, including null.
 */
using ProtoBuf;
using UnityEngine;

[ProtoContract]
public class Z_LANGUAGE_TEACHER_DESCRIPTION_DATA
{
	private int id;

	private string name;

	private string description;

	private string simplifiedChinese;

	private string traditionalChinese;

	private string english;

	/// <summary>
	/// The wire format depends on tag numbers 1 to 6, not on the property names, so renaming a
	/// property is harmless but renumbering breaks earlier data.
	/// </summary>
	[ProtoMember(1, IsRequired = true)]
	public int ID
	{
		get
		{
			return id;
		}
		set
		{
			id = value;
		}
	}

	[ProtoMember(2, IsRequired = true)]
	public string NAME
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}

	[ProtoMember(3, IsRequired = true)]
	public string DESCRIPTION
	{
		get
		{
			return description;
		}
		set
		{
			description = value;
		}
	}

	[ProtoMember(4, IsRequired = true)]
	public string SIMPLIFIED_CHINESE
	{
		get
		{
			return simplifiedChinese;
		}
		set
		{
			simplifiedChinese = value;
		}
	}

	[ProtoMember(5, IsRequired = true)]
	public string TRADITIONAL_CHINESE
	{
		get
		{
			return traditionalChinese;
		}
		set
		{
			traditionalChinese = value;
		}
	}

	[ProtoMember(6, IsRequired = true)]
	public string ENGLISH
	{
		get
		{
			return english;
		}
		set
		{
			english = value;
		}
	}
}
