/*
 * Defines only the protobuf-net row type: an int ID, a name, a description and three language
 * strings, written as tags 1 to 6. No container type is declared alongside it.
 */
using ProtoBuf;

[ProtoContract()]
public class Z_LANGUAGE_SHOP_TYPE_NAME_DATA
{
    /// <summary>
    /// Backing fields behind the tagged properties; protobuf-net accesses them only through those
    /// properties.
    /// </summary>
    private int id;
    private string name;
    private string description;
    private string simplified_chinese;
    private string traditional_chinese;
    private string english;
    /// <summary>
    /// IsRequired makes protobuf-net write this tag even when it holds the default value, so an ID
    /// of 0 still appears in the output.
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
