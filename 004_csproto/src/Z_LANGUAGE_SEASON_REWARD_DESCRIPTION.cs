/*
 * Stores localized text rows for protobuf-net serialization. Each row has tagged members 1 to 6:
 * an int ID, a name, a description and three language strings. The container keeps rows in an
 * int-keyed dictionary, tag 1, which AddItem fills one row at a time before the container is
 * serialized.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract()]
public class Z_LANGUAGE_SEASON_REWARD_DESCRIPTION_DATA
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
public class Z_LANGUAGE_SEASON_REWARD_DESCRIPTION
{
    /// <summary>
    /// The untyped item is cast to the row type, so any other object throws InvalidCastException. A
    /// key that already exists makes Dictionary.Add throw ArgumentException: adding id 10 twice
    /// fails on the second call.
    /// </summary>
    public void AddItem(int id, System.Object item)
	{
		this.Para.Add(id, (Z_LANGUAGE_SEASON_REWARD_DESCRIPTION_DATA)item);
	}
    /// <summary>
    /// Inline initialization keeps the dictionary non-null.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
	public Dictionary<int,Z_LANGUAGE_SEASON_REWARD_DESCRIPTION_DATA> Para = new Dictionary<int,Z_LANGUAGE_SEASON_REWARD_DESCRIPTION_DATA>();
}
