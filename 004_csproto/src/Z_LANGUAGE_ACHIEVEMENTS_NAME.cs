/*
 * Holds the protobuf-net contract for the Z_LANGUAGE_ACHIEVEMENTS_NAME table: a row type with an
 * integer ID plus five strings, and a container whose Para dictionary maps integer keys to rows.
 * Callers build the table through AddItem and serialize the container as one message.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public partial class Z_LANGUAGE_ACHIEVEMENTS_NAME_DATA
{
	private int _ID;
	private string _NAME;
	private string _DESCRIPTION;
	private string _SIMPLIFIED_CHINESE;
	private string _TRADITIONAL_CHINESE;
	private string _ENGLISH; 

	/// <summary>
	/// The ProtoMember numbers, not the property names, identify fields in serialized data, so they
	/// must stay fixed for stored data to keep loading.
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
public partial class Z_LANGUAGE_ACHIEVEMENTS_NAME
{
	[ProtoMember(1, IsRequired  = true)]
	public Dictionary<int, Z_LANGUAGE_ACHIEVEMENTS_NAME_DATA> Para = new Dictionary<int, Z_LANGUAGE_ACHIEVEMENTS_NAME_DATA>(); 

    public void AddItem(int id, object item)
    {
        // Two failure paths: a wrong row type throws InvalidCastException at the cast, and an id
        // already in Para throws ArgumentException; a null item is accepted and stored.
        Para.Add(id, (Z_LANGUAGE_ACHIEVEMENTS_NAME_DATA)item);
    }
}
