/*
 * Defines protobuf-net contracts for tables of localized text. Each table is a pair of classes: a
 * row class holding an integer ID, NAME, DESCRIPTION and three language strings, and a container
 * whose Para dictionary maps an int key to rows. A container is filled through AddItem, one call
 * per row. protobuf-net then writes the whole dictionary as field 1, a repeated list of key/value
 * entries.
 */
using System.Collections.Generic;
using ProtoBuf;
[ProtoContract]
public class Z_LANGUAGE_CHAPTER_NAME
{
	/// <summary>
	/// Field 1 is the entire table. The dictionary is created at construction, so AddItem works on
	/// a freshly made instance. protobuf-net serializes it as repeated entries, each carrying the
	/// int key and the row message.
	/// </summary>
	[ProtoMember(1,IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, Z_LANGUAGE_CHAPTER_NAME_DATA> Para = new System.Collections.Generic.Dictionary<int, Z_LANGUAGE_CHAPTER_NAME_DATA>();
	/// <summary>
	/// Takes the row as object, so code that holds rows untyped can fill the table. The cast throws
	/// InvalidCastException for any other type. Dictionary.Add throws ArgumentException if id is
	/// already present, so a duplicate key raises instead of replacing the earlier row. A null item
	/// passes the cast and is stored as a null value.
	/// </summary>
	public void AddItem(int id,  object item)
	{
		Para.Add(id,(Z_LANGUAGE_CHAPTER_NAME_DATA)item);
	}

}
/// <summary>
/// Row for one text entry. Tags 1 to 6 fix the wire layout, so renumbering or reusing a tag would
/// stop data written earlier from reading back into the same properties.
/// </summary>
[ProtoContract]
public class Z_LANGUAGE_CODE_ACTIONS_NAME_DATA
{
	/// <summary>
	/// IsRequired makes protobuf-net write the value even when it equals the default. For example,
	/// an ID of 0 still appears on the wire rather than being omitted.
	/// </summary>
	[ProtoMember(1,IsRequired = true)]
	public int ID { get; set; }
	[ProtoMember(2,IsRequired = true)]
	public string NAME { get; set; }
	[ProtoMember(3,IsRequired = true)]
	public string DESCRIPTION { get; set; }
	/// <summary>
	/// The three translations of one entry sit side by side in fields 4 to 6. Choosing a language
	/// means reading the matching property; there is no lookup by language code here.
	/// </summary>
	[ProtoMember(4,IsRequired = true)]
	public string SIMPLIFIED_CHINESE { get; set; }
	[ProtoMember(5,IsRequired = true)]
	public string TRADITIONAL_CHINESE { get; set; }
	[ProtoMember(6,IsRequired = true)]
	public string ENGLISH { get; set; }
}
[ProtoContract]
public class Z_LANGUAGE_CODE_ACTIONS_NAME
{
	[ProtoMember(1,IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, Z_LANGUAGE_CODE_ACTIONS_NAME_DATA> Para = new System.Collections.Generic.Dictionary<int, Z_LANGUAGE_CODE_ACTIONS_NAME_DATA>();
	/// <summary>
	/// The id passed in becomes the dictionary key and is independent of the row's ID property.
	/// Nothing here checks that they agree, so Para[key].ID can differ from key if a caller passes
	/// mismatched values.
	/// </summary>
	public void AddItem(int id,  object item)
	{
		Para.Add(id,(Z_LANGUAGE_CODE_ACTIONS_NAME_DATA)item);
	}

}
[ProtoContract]
public class Z_LANGUAGE_CODE_ACTION_TYPE_NAME_DATA
{
	[ProtoMember(1,IsRequired = true)]
	public int ID { get; set; }
	[ProtoMember(2,IsRequired = true)]
	public string NAME { get; set; }
	[ProtoMember(3,IsRequired = true)]
	public string DESCRIPTION { get; set; }
	[ProtoMember(4,IsRequired = true)]
	public string SIMPLIFIED_CHINESE { get; set; }
	[ProtoMember(5,IsRequired = true)]
	public string TRADITIONAL_CHINESE { get; set; }
	[ProtoMember(6,IsRequired = true)]
	public string ENGLISH { get; set; }
}
[ProtoContract]
public class Z_LANGUAGE_CODE_ACTION_TYPE_NAME
{
	[ProtoMember(1,IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, Z_LANGUAGE_CODE_ACTION_TYPE_NAME_DATA> Para = new System.Collections.Generic.Dictionary<int, Z_LANGUAGE_CODE_ACTION_TYPE_NAME_DATA>();
	public void AddItem(int id,  object item)
	{
		Para.Add(id,(Z_LANGUAGE_CODE_ACTION_TYPE_NAME_DATA)item);
	}

}
/// <summary>
/// Same six tagged fields as the action rows above, so these tables share one wire layout and
/// differ only in their .NET type.
/// </summary>
[ProtoContract]
public class Z_LANGUAGE_COMMON_DATA
{
	[ProtoMember(1,IsRequired = true)]
	public int ID { get; set; }
	[ProtoMember(2,IsRequired = true)]
	public string NAME { get; set; }
	[ProtoMember(3,IsRequired = true)]
	public string DESCRIPTION { get; set; }
	[ProtoMember(4,IsRequired = true)]
	public string SIMPLIFIED_CHINESE { get; set; }
	[ProtoMember(5,IsRequired = true)]
	public string TRADITIONAL_CHINESE { get; set; }
	[ProtoMember(6,IsRequired = true)]
	public string ENGLISH { get; set; }
}
[ProtoContract]
public class Z_LANGUAGE_COMMON
{
	[ProtoMember(1,IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, Z_LANGUAGE_COMMON_DATA> Para = new System.Collections.Generic.Dictionary<int, Z_LANGUAGE_COMMON_DATA>();
	public void AddItem(int id,  object item)
	{
		Para.Add(id,(Z_LANGUAGE_COMMON_DATA)item);
	}

}
[ProtoContract]
public class Z_LANGUAGE_DECORATIONS_DESCRIPTION_DATA
{
	[ProtoMember(1,IsRequired = true)]
	public int ID { get; set; }
	[ProtoMember(2,IsRequired = true)]
	public string NAME { get; set; }
	[ProtoMember(3,IsRequired = true)]
	public string DESCRIPTION { get; set; }
	[ProtoMember(4,IsRequired = true)]
	public string SIMPLIFIED_CHINESE { get; set; }
	[ProtoMember(5,IsRequired = true)]
	public string TRADITIONAL_CHINESE { get; set; }
	[ProtoMember(6,IsRequired = true)]
	public string ENGLISH { get; set; }
}
/// <summary>
/// Container for decoration descriptions; lookups go through Para by the key given to AddItem, not
/// by scanning row IDs.
/// </summary>
[ProtoContract]
public class Z_LANGUAGE_DECORATIONS_DESCRIPTION
{
	[ProtoMember(1,IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, Z_LANGUAGE_DECORATIONS_DESCRIPTION_DATA> Para = new System.Collections.Generic.Dictionary<int, Z_LANGUAGE_DECORATIONS_DESCRIPTION_DATA>();
	public void AddItem(int id,  object item)
	{
		Para.Add(id,(Z_LANGUAGE_DECORATIONS_DESCRIPTION_DATA)item);
	}

}
[ProtoContract]
public class Z_LANGUAGE_DECORATIONS_NAME_DATA
{
	[ProtoMember(1,IsRequired = true)]
	public int ID { get; set; }
	[ProtoMember(2,IsRequired = true)]
	public string NAME { get; set; }
	[ProtoMember(3,IsRequired = true)]
	public string DESCRIPTION { get; set; }
	[ProtoMember(4,IsRequired = true)]
	public string SIMPLIFIED_CHINESE { get; set; }
	[ProtoMember(5,IsRequired = true)]
	public string TRADITIONAL_CHINESE { get; set; }
	[ProtoMember(6,IsRequired = true)]
	public string ENGLISH { get; set; }
}
[ProtoContract]
public class Z_LANGUAGE_DECORATIONS_NAME
{
	[ProtoMember(1,IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, Z_LANGUAGE_DECORATIONS_NAME_DATA> Para = new System.Collections.Generic.Dictionary<int, Z_LANGUAGE_DECORATIONS_NAME_DATA>();
	public void AddItem(int id,  object item)
	{
		Para.Add(id,(Z_LANGUAGE_DECORATIONS_NAME_DATA)item);
	}

}
[ProtoContract]
public class Z_LANGUAGE_DECORATIONS_TYPE_NAME_DATA
{
	[ProtoMember(1,IsRequired = true)]
	public int ID { get; set; }
	[ProtoMember(2,IsRequired = true)]
	public string NAME { get; set; }
	[ProtoMember(3,IsRequired = true)]
	public string DESCRIPTION { get; set; }
	[ProtoMember(4,IsRequired = true)]
	public string SIMPLIFIED_CHINESE { get; set; }
	[ProtoMember(5,IsRequired = true)]
	public string TRADITIONAL_CHINESE { get; set; }
	[ProtoMember(6,IsRequired = true)]
	public string ENGLISH { get; set; }
}
[ProtoContract]
public class Z_LANGUAGE_DECORATIONS_TYPE_NAME
{
	[ProtoMember(1,IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, Z_LANGUAGE_DECORATIONS_TYPE_NAME_DATA> Para = new System.Collections.Generic.Dictionary<int, Z_LANGUAGE_DECORATIONS_TYPE_NAME_DATA>();
	public void AddItem(int id,  object item)
	{
		Para.Add(id,(Z_LANGUAGE_DECORATIONS_TYPE_NAME_DATA)item);
	}

}
/// <summary>
/// Dialogue rows use the same shape as every other row class shown, so dialogue text is stored per
/// language in fields 4 to 6 like names and descriptions.
/// </summary>
[ProtoContract]
public class Z_LANGUAGE_DIALOGUE_CONTENTS_DATA
{
	[ProtoMember(1,IsRequired = true)]
	public int ID { get; set; }
	[ProtoMember(2,IsRequired = true)]
	public string NAME { get; set; }
	[ProtoMember(3,IsRequired = true)]
	public string DESCRIPTION { get; set; }
	[ProtoMember(4,IsRequired = true)]
	public string SIMPLIFIED_CHINESE { get; set; }
	[ProtoMember(5,IsRequired = true)]
	public string TRADITIONAL_CHINESE { get; set; }
	[ProtoMember(6,IsRequired = true)]
	public string ENGLISH { get; set; }
}
[ProtoContract]
public class Z_LANGUAGE_DIALOGUE_CONTENTS
{
	[ProtoMember(1,IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, Z_LANGUAGE_DIALOGUE_CONTENTS_DATA> Para = new System.Collections.Generic.Dictionary<int, Z_LANGUAGE_DIALOGUE_CONTENTS_DATA>();
	public void AddItem(int id,  object item)
	{
		Para.Add(id,(Z_LANGUAGE_DIALOGUE_CONTENTS_DATA)item);
	}

}
[ProtoContract]
public class Z_LANGUAGE_DIFFICULTY_NAME_DATA
{
	[ProtoMember(1,IsRequired = true)]
	public int ID { get; set; }
	[ProtoMember(2,IsRequired = true)]
	public string NAME { get; set; }
	[ProtoMember(3,IsRequired = true)]
	public string DESCRIPTION { get; set; }
	[ProtoMember(4,IsRequired = true)]
	public string SIMPLIFIED_CHINESE { get; set; }
	[ProtoMember(5,IsRequired = true)]
	public string TRADITIONAL_CHINESE { get; set; }
	[ProtoMember(6,IsRequired = true)]
	public string ENGLISH { get; set; }
}
[ProtoContract]
public class Z_LANGUAGE_DIFFICULTY_NAME
{
	/// <summary>
	/// An empty table still has a non-null Para from construction, so callers can enumerate it
	/// without a null check.
	/// </summary>
	[ProtoMember(1,IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, Z_LANGUAGE_DIFFICULTY_NAME_DATA> Para = new System.Collections.Generic.Dictionary<int, Z_LANGUAGE_DIFFICULTY_NAME_DATA>();
	public void AddItem(int id,  object item)
	{
		Para.Add(id,(Z_LANGUAGE_DIFFICULTY_NAME_DATA)item);
	}

}
[ProtoContract]
public class Z_LANGUAGE_EXCHANGE_SHOP_DESCRIPTION_DATA
{
	[ProtoMember(1,IsRequired = true)]
	public int ID { get; set; }
	[ProtoMember(2,IsRequired = true)]
	public string NAME { get; set; }
	[ProtoMember(3,IsRequired = true)]
	public string DESCRIPTION { get; set; }
	[ProtoMember(4,IsRequired = true)]
	public string SIMPLIFIED_CHINESE { get; set; }
	[ProtoMember(5,IsRequired = true)]
	public string TRADITIONAL_CHINESE { get; set; }
	[ProtoMember(6,IsRequired = true)]
	public string ENGLISH { get; set; }
}
[ProtoContract]
public class Z_LANGUAGE_EXCHANGE_SHOP_DESCRIPTION
{
	[ProtoMember(1,IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, Z_LANGUAGE_EXCHANGE_SHOP_DESCRIPTION_DATA> Para = new System.Collections.Generic.Dictionary<int, Z_LANGUAGE_EXCHANGE_SHOP_DESCRIPTION_DATA>();
	/// <summary>
	/// As in every container here, a second AddItem with the same id throws rather than
	/// overwriting, and a row of the wrong type fails at the cast before anything is added.
	/// </summary>
	public void AddItem(int id,  object item)
	{
		Para.Add(id,(Z_LANGUAGE_EXCHANGE_SHOP_DESCRIPTION_DATA)item);
	}

}
