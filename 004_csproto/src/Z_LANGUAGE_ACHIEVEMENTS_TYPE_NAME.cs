/*
 * Declares the serializable row and table types for Z_LANGUAGE_ACHIEVEMENTS_TYPE_NAME. Each row
 * pairs an integer ID with NAME, DESCRIPTION and three language columns; the table stores rows in
 * Para keyed by int, and AddItem is the untyped entry point for filling it before protobuf-net
 * writes it out.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public partial class Z_LANGUAGE_ACHIEVEMENTS_TYPE_NAME_DATA
{
	private int _ID;
	private string _NAME;
	private string _DESCRIPTION;
	private string _SIMPLIFIED_CHINESE;
	private string _TRADITIONAL_CHINESE;
	private string _ENGLISH; 

	/// <summary>
	/// IsRequired forces the value out on serialization even at its default, so ID 0 is written
	/// rather than skipped.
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
public partial class Z_LANGUAGE_ACHIEVEMENTS_TYPE_NAME
{
	[ProtoMember(1, IsRequired  = true)]
	public Dictionary<int, Z_LANGUAGE_ACHIEVEMENTS_TYPE_NAME_DATA> Para = new Dictionary<int, Z_LANGUAGE_ACHIEVEMENTS_TYPE_NAME_DATA>(); 

    public void AddItem(int id, object item)
    {
        // The dictionary key is the id argument alone; a row whose ID differs from id is stored
        // under id, and a duplicate id throws ArgumentException.
        Para.Add(id, (Z_LANGUAGE_ACHIEVEMENTS_TYPE_NAME_DATA)item);
    }
}
