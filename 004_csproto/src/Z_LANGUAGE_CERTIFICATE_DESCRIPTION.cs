/*
 * Gives the protobuf-net layout of the certificate description table. Each row object keeps an
 * integer ID together with NAME, DESCRIPTION and three language strings; the table object maps
 * integer keys to rows in Para, filled via AddItem and written by protobuf-net as repeated
 * key/value pairs.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public partial class Z_LANGUAGE_CERTIFICATE_DESCRIPTION_DATA
{
	private int _ID;
	private string _NAME;
	private string _DESCRIPTION;
	private string _SIMPLIFIED_CHINESE;
	private string _TRADITIONAL_CHINESE;
	private string _ENGLISH; 

	/// <summary>
	/// Each ProtoMember number is the field's permanent identity in serialized data; keep tags 1 to
	/// 6 unchanged so previously written data still deserializes correctly.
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
public partial class Z_LANGUAGE_CERTIFICATE_DESCRIPTION
{
	[ProtoMember(1, IsRequired  = true)]
	public Dictionary<int, Z_LANGUAGE_CERTIFICATE_DESCRIPTION_DATA> Para = new Dictionary<int, Z_LANGUAGE_CERTIFICATE_DESCRIPTION_DATA>(); 

    public void AddItem(int id, object item)
    {
        // Add does not overwrite: adding an id twice throws ArgumentException, and an item of the
        // wrong type throws InvalidCastException before Para is touched.
        Para.Add(id, (Z_LANGUAGE_CERTIFICATE_DESCRIPTION_DATA)item);
    }
}
