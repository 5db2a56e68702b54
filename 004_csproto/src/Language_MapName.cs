/*
 * Localized tile prefab name records for protobuf-net: each record carries an ID, name,
 * description and three language strings, and the container maps int keys to records, filled
 * through AddItem and serialized as field 1.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

[global::ProtoBuf.ProtoContract()]
public class Z_LANGUAGE_TILE_PREFAB_NAME_DATA
{
    private int m_id;
    private string m_name;
    private string m_description;
    private string m_simplifiedChinese;
    private string m_traditionalChinese;
    private string m_english;

    /// <summary>
    /// IsRequired makes protobuf-net write each member even at its default value; field numbers 1
    /// to 6 fix the wire layout.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int ID
    {
        get { return m_id; }
        set { m_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
    public string NAME
    {
        get { return m_name; }
        set { m_name = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION
    {
        get { return m_description; }
        set { m_description = value; }
    }
    
    [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
    public string SIMPLIFIED_CHINESE
    {
        get { return m_simplifiedChinese; }
        set { m_simplifiedChinese = value; }
    }
    
    [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
    public string TRADITIONAL_CHINESE
    {
        get { return m_traditionalChinese; }
        set { m_traditionalChinese = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
    public string ENGLISH
    {
        get { return m_english; }
        set { m_english = value; }
    }

}

[global::ProtoBuf.ProtoContract()]
public class Z_LANGUAGE_TILE_PREFAB_NAME
{
	[global::ProtoBuf.ProtoMember(1, IsRequired=true)]
	public Dictionary<int,Z_LANGUAGE_TILE_PREFAB_NAME_DATA> Para = new Dictionary<int, Z_LANGUAGE_TILE_PREFAB_NAME_DATA>();
    /// <summary>
    /// The cast throws InvalidCastException on a wrong type, Dictionary.Add throws on a repeated
    /// id, and id is never compared with the record's ID.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (Z_LANGUAGE_TILE_PREFAB_NAME_DATA)item);
    }
}
