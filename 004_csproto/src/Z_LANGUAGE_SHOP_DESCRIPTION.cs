/*
 * Holds int-keyed localized text rows for protobuf-net. A row has tags 1 to 6 for an int ID, a
 * name, a description and three language strings. The container gathers rows through AddItem into
 * a single dictionary field, which is written as tag 1 when serialized.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract()]
public class Z_LANGUAGE_SHOP_DESCRIPTION_DATA
{
    private int id;
    private string name;
    private string description;
    private string simplified_chinese;
    private string traditional_chinese;
    private string english;
    /// <summary>
    /// IsRequired causes the tag to be written even at its default value, so an ID of 0 is still
    /// emitted.
    /// </summary>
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
public class Z_LANGUAGE_SHOP_DESCRIPTION
{
    /// <summary>
    /// Casts and adds the row. It throws InvalidCastException on a wrong type, and
    /// ArgumentException if the same id was already added, for example 2 followed by 2.
    /// </summary>
    public void AddItem(int id, System.Object item)
	{
		this.Para.Add(id, (Z_LANGUAGE_SHOP_DESCRIPTION_DATA)item);
	}
    /// <summary>
    /// The inline initializer makes AddItem usable on a new instance.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
	public Dictionary<int,Z_LANGUAGE_SHOP_DESCRIPTION_DATA> Para = new Dictionary<int,Z_LANGUAGE_SHOP_DESCRIPTION_DATA>();
}
