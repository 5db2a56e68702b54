/*
 * Describes the protobuf-net shape of a text table: each Z_LANGUAGE_ACHIEVEMENTS_DESCRIPTION_DATA
 * row holds an ID, NAME, DESCRIPTION and three per-language strings. The container maps integer
 * keys to rows in Para, which AddItem fills and which protobuf-net writes as repeated key/value
 * entries.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public partial class Z_LANGUAGE_ACHIEVEMENTS_DESCRIPTION_DATA
{
	private int _ID;
	private string _NAME;
	private string _DESCRIPTION;
	private string _SIMPLIFIED_CHINESE;
	private string _TRADITIONAL_CHINESE;
	private string _ENGLISH; 

	/// <summary>
	/// With IsRequired set, protobuf-net writes ID even when it is 0, so a zero ID still appears in
	/// the output.
	/// </summary>
	[ProtoMember(1, IsRequired  = true)]
	public int ID
	{  
		get { return _ID; }
		set { _ID = value;}  
	}
	
	[ProtoMember(2, IsRequired  = true)]
	public string NAME
	{  
		get { return _NAME; }
		set { _NAME = value;}  
	}
	
	[ProtoMember(3, IsRequired  = true)]
	public string DESCRIPTION
	{  
		get { return _DESCRIPTION; }
		set { _DESCRIPTION = value;}  
	}
	
	[ProtoMember(4, IsRequired  = true)]
	public string SIMPLIFIED_CHINESE
	{  
		get { return _SIMPLIFIED_CHINESE; }
		set { _SIMPLIFIED_CHINESE = value;}  
	}
	
	[ProtoMember(5, IsRequired  = true)]
	public string TRADITIONAL_CHINESE
	{  
		get { return _TRADITIONAL_CHINESE; }
		set { _TRADITIONAL_CHINESE = value;}  
	}
	
	[ProtoMember(6, IsRequired  = true)]
	public string ENGLISH
	{  
		get { return _ENGLISH; }
		set { _ENGLISH = value;}  
	}
}

[ProtoContract]
public partial class Z_LANGUAGE_ACHIEVEMENTS_DESCRIPTION
{
	[ProtoMember(1, IsRequired  = true)]
	public Dictionary<int, Z_LANGUAGE_ACHIEVEMENTS_DESCRIPTION_DATA> Para = new Dictionary<int, Z_LANGUAGE_ACHIEVEMENTS_DESCRIPTION_DATA>(); 

    public void AddItem(int id, object item)
    {
        // The untyped item is cast here, so passing any other row type fails with
        // InvalidCastException; a repeated id fails with ArgumentException rather than replacing
        // the existing row.
        Para.Add(id, (Z_LANGUAGE_ACHIEVEMENTS_DESCRIPTION_DATA)item);
    }
}
