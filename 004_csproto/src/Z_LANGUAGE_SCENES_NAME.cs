/*
 * Serializes a keyed set of text rows with protobuf-net. The row type carries an ID, a name, a
 * description and three language strings on tags 1 to 6. The container stores rows in one
 * dictionary, filled through AddItem and written as field 1.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract()]
public class Z_LANGUAGE_SCENES_NAME_DATA
{
    /// <summary>
    /// Backing fields for the tagged properties below; protobuf-net reads and writes them through
    /// those properties.
    /// </summary>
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
public class Z_LANGUAGE_SCENES_NAME
{
    /// <summary>
    /// The row arrives as System.Object and is cast before insertion. A non-row object throws
    /// InvalidCastException, and a key that is already present makes Dictionary.Add throw
    /// ArgumentException.
    /// </summary>
    public void AddItem(int id, System.Object item)
	{
		this.Para.Add(id, (Z_LANGUAGE_SCENES_NAME_DATA)item);
	}
    /// <summary>
    /// Each entry is written as a key/value pair under tag 1. The inline initializer keeps Para
    /// non-null for AddItem.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
	public Dictionary<int,Z_LANGUAGE_SCENES_NAME_DATA> Para = new Dictionary<int,Z_LANGUAGE_SCENES_NAME_DATA>();
}
