/*
 * Defines a serializable text row and its int-keyed container using protobuf-net. The row holds an
 * int ID plus name, description and three language strings on tags 1 to 6. Callers pass each row
 * to AddItem, and the resulting dictionary is serialized as the container's field 1.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract()]
public class Z_LANGUAGE_SEASON_REWARD_NAME_DATA
{
    /// <summary>
    /// Backing storage for the six tagged properties.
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
public class Z_LANGUAGE_SEASON_REWARD_NAME
{
    /// <summary>
    /// The item is cast from System.Object, so another type throws InvalidCastException. A
    /// duplicate id throws ArgumentException from Dictionary.Add. The key is taken as given and is
    /// not checked against the row's own ID.
    /// </summary>
    public void AddItem(int id, System.Object item)
	{
		this.Para.Add(id, (Z_LANGUAGE_SEASON_REWARD_NAME_DATA)item);
	}
    /// <summary>
    /// Initialized inline so it is non-null on construction.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
	public Dictionary<int,Z_LANGUAGE_SEASON_REWARD_NAME_DATA> Para = new Dictionary<int,Z_LANGUAGE_SEASON_REWARD_NAME_DATA>();
}
