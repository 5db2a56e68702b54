/*
 * Maps int keys to rows of localized text, each serialized by protobuf-net as tags 1 to 6. A row
 * holds an int ID plus name, description and three language strings. Callers build the rows, add
 * them through AddItem, and serialize the container as a single message with one dictionary field.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract()]
public class Z_LANGUAGE_SCENES_DESCRIPTION_DATA
{
    private int id;
    private string name;
    private string description;
    private string simplified_chinese;
    private string traditional_chinese;
    private string english;
    /// <summary>
    /// IsRequired makes protobuf-net write this tag even at the default value, so an ID of 0 still
    /// appears in the output.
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
public class Z_LANGUAGE_SCENES_DESCRIPTION
{
    /// <summary>
    /// The key is passed separately and is not checked against the row's ID, so AddItem(7, row)
    /// with row.ID == 9 stores the row under 7. A duplicate key makes Dictionary.Add throw.
    /// </summary>
    public void AddItem(int id, System.Object item)
	{
		this.Para.Add(id, (Z_LANGUAGE_SCENES_DESCRIPTION_DATA)item);
	}
    [ProtoMember(1, IsRequired = true)]
	public Dictionary<int,Z_LANGUAGE_SCENES_DESCRIPTION_DATA> Para = new Dictionary<int,Z_LANGUAGE_SCENES_DESCRIPTION_DATA>();
}
