/*
 * Defines how book name text is stored with protobuf-net: Z_LANGUAGE_BOOKS_NAME_DATA holds one
 * row, an ID with five strings, and Z_LANGUAGE_BOOKS_NAME collects rows in Para keyed by integer.
 * Rows go in through AddItem, and the container travels as one serialized message.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public partial class Z_LANGUAGE_BOOKS_NAME_DATA
{
	private int _ID;
	private string _NAME;
	private string _DESCRIPTION;
	private string _SIMPLIFIED_CHINESE;
	private string _TRADITIONAL_CHINESE;
	private string _ENGLISH; 

	/// <summary>
	/// Marked required, so protobuf-net emits ID on every write, including when it is 0.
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
public partial class Z_LANGUAGE_BOOKS_NAME
{
	[ProtoMember(1, IsRequired  = true)]
	public Dictionary<int, Z_LANGUAGE_BOOKS_NAME_DATA> Para = new Dictionary<int, Z_LANGUAGE_BOOKS_NAME_DATA>(); 

    public void AddItem(int id, object item)
    {
        // A null item passes the cast and is stored; any non-null object of another type throws
        // InvalidCastException, and a duplicate id throws ArgumentException.
        Para.Add(id, (Z_LANGUAGE_BOOKS_NAME_DATA)item);
    }
}
