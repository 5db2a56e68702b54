/*
 * Defines a protobuf-net contract for a table of tile-type rows: TILE_TYPE_DATA carries one row's
 * ID and four strings, and TILE_TYPE keeps the rows by integer key in Para, which AddItem fills
 * and which is serialized as one message.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public partial class TILE_TYPE_DATA
{
	private int _ID;
	private string _NAME;
	private string _DESCRIPTION;
	private string _ICON;
	private string _COMMENT; 

	/// <summary>
	/// Tags 1 to 5 are how each field is known on the wire; renumbering them would make existing
	/// serialized data load into the wrong properties.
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
	public string ICON
	{  
		get { return _ICON; }
		set { _ICON = value;}  
	}
	
	[ProtoMember(5, IsRequired  = true)]
	public string COMMENT
	{  
		get { return _COMMENT; }
		set { _COMMENT = value;}  
	}
}

[ProtoContract]
public partial class TILE_TYPE
{
	[ProtoMember(1, IsRequired  = true)]
	public Dictionary<int, TILE_TYPE_DATA> Para = new Dictionary<int, TILE_TYPE_DATA>(); 

    public void AddItem(int id, object item)
    {
        // The cast throws InvalidCastException for any other type, and Add throws
        // ArgumentException for a key already present; id is never compared with the row's own ID.
        Para.Add(id, (TILE_TYPE_DATA)item);
    }
}
