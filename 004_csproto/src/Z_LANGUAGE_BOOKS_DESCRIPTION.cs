/*
 * Supplies the protobuf-net contract for book description text: one row class with six members
 * tagged 1 to 6, and a container that maps integer keys to rows in Para. AddItem adds rows one at
 * a time, and the whole container is serialized as a single message.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public partial class Z_LANGUAGE_BOOKS_DESCRIPTION_DATA
{
	private int _ID;
	private string _NAME;
	private string _DESCRIPTION;
	private string _SIMPLIFIED_CHINESE;
	private string _TRADITIONAL_CHINESE;
	private string _ENGLISH; 

	/// <summary>
	/// Tag 1 is the wire key for ID; changing any tag number here breaks reading of data written
	/// with the old numbers.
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
public partial class Z_LANGUAGE_BOOKS_DESCRIPTION
{
	[ProtoMember(1, IsRequired  = true)]
	public Dictionary<int, Z_LANGUAGE_BOOKS_DESCRIPTION_DATA> Para = new Dictionary<int, Z_LANGUAGE_BOOKS_DESCRIPTION_DATA>(); 

    public void AddItem(int id, object item)
    {
        // Casting from object throws InvalidCastException for other types; Dictionary.Add throws
        // ArgumentException when id is already a key, so each id can be added once.
        Para.Add(id, (Z_LANGUAGE_BOOKS_DESCRIPTION_DATA)item);
    }
}
