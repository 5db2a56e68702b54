/*
 * Declares the certificate name table for protobuf-net: a row type with an ID and five string
 * columns, and a container whose Para dictionary holds rows under integer keys. AddItem takes rows
 * as plain objects and casts them, and the container is serialized whole.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public partial class Z_LANGUAGE_CERTIFICATE_NAME_DATA
{
	private int _ID;
	private string _NAME;
	private string _DESCRIPTION;
	private string _SIMPLIFIED_CHINESE;
	private string _TRADITIONAL_CHINESE;
	private string _ENGLISH; 

	/// <summary>
	/// IsRequired makes protobuf-net always write this member, so a row with ID 0 still carries an
	/// explicit ID field.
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
public partial class Z_LANGUAGE_CERTIFICATE_NAME
{
	[ProtoMember(1, IsRequired  = true)]
	public Dictionary<int, Z_LANGUAGE_CERTIFICATE_NAME_DATA> Para = new Dictionary<int, Z_LANGUAGE_CERTIFICATE_NAME_DATA>(); 

    public void AddItem(int id, object item)
    {
        // Para is keyed by the id argument, not by the row's ID property; a mismatch is stored as
        // given, and a repeated id throws ArgumentException.
        Para.Add(id, (Z_LANGUAGE_CERTIFICATE_NAME_DATA)item);
    }
}
