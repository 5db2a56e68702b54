/*
 * Holds one protobuf-net table of localized text rows and the container that collects them. Each
 * row has an int ID, a name, a description and three language strings, written as tags 1 to 6. The
 * container keys rows by int and is filled through AddItem before serialization.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract()]
public class Z_LANGUAGE_PETS_NAME_DATA
{
    private int id;
    private string name;
    private string description;
    private string simplified_chinese;
    private string traditional_chinese;
    private string english;
    [ProtoMember(1, IsRequired = true)]
	public int ID
    {
        get { return this.id; }
        set{ this.id = value;}
    }
    [ProtoMember(2, IsRequired = true)]
	public string NAME
    {
        get { return this.name; }
        set{ this.name = value;}
    }
    [ProtoMember(3, IsRequired = true)]
	public string DESCRIPTION
    {
        get { return this.description; }
        set{ this.description = value;}
    }
    [ProtoMember(4, IsRequired = true)]
	public string SIMPLIFIED_CHINESE
    {
        get { return this.simplified_chinese; }
        set{ this.simplified_chinese = value;}
    }
    [ProtoMember(5, IsRequired = true)]
	public string TRADITIONAL_CHINESE
    {
        get { return this.traditional_chinese; }
        set{ this.traditional_chinese = value;}
    }
    [ProtoMember(6, IsRequired = true)]
	public string ENGLISH
    {
        get { return this.english; }
        set{ this.english = value;}
    }
}
[ProtoContract()]
public class Z_LANGUAGE_PETS_NAME
{
    /// <summary>
    /// Casts the untyped item to the row type, so another type throws InvalidCastException. A
    /// repeated key throws ArgumentException from Dictionary.Add: AddItem(3, a) followed by
    /// AddItem(3, b) fails on the second call.
    /// </summary>
    public void AddItem(int id, System.Object item)
	{
		this.Para.Add(id, (Z_LANGUAGE_PETS_NAME_DATA)item);
	}
    /// <summary>
    /// The field initializer makes Para non-null on a new instance, so AddItem works right after
    /// construction.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
	public Dictionary<int,Z_LANGUAGE_PETS_NAME_DATA> Para = new Dictionary<int,Z_LANGUAGE_PETS_NAME_DATA>();
}
