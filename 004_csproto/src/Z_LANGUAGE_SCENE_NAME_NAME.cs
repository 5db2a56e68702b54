/*
 * Defines a protobuf-net row of localized text and a container indexed by int. Each row has six
 * tagged members: an int ID, then name, description and three language strings. Rows are handed to
 * AddItem, which casts them and stores them in the dictionary that is serialized as tag 1.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract()]
public class Z_LANGUAGE_SCENE_NAME_NAME_DATA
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
public class Z_LANGUAGE_SCENE_NAME_NAME
{
    public void AddItem(int id, System.Object item)
	{
		// The cast fails with InvalidCastException for any other type. Dictionary.Add rejects a
		// duplicate key with ArgumentException, so loading id 4 twice stops at the second row. The
		// key is not compared with the row's ID.
		this.Para.Add(id, (Z_LANGUAGE_SCENE_NAME_NAME_DATA)item);
	}
    /// <summary>
    /// Initialized inline so AddItem can be called on a fresh instance.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
	public Dictionary<int,Z_LANGUAGE_SCENE_NAME_NAME_DATA> Para = new Dictionary<int,Z_LANGUAGE_SCENE_NAME_NAME_DATA>();
}
