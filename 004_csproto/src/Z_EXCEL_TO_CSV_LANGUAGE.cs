/*
 * Protobuf-net contracts for three localized text tables. Each *_DATA class is one row: an int ID
 * plus NAME, DESCRIPTION and the text in simplified Chinese, traditional Chinese and English, and
 * only the items row also has COMMENT. Each container maps ID to row in Para and grows through
 * AddItem.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using ProtoBuf;

[ProtoContract]
public class Z_LANGUAGE_ITEMS_DATA
{
    /// <summary>
    /// IsRequired makes protobuf-net write this member even when it equals its default, such as an
    /// ID of 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public System.Int32 ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public System.String NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public System.String DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public System.String SIMPLIFIED_CHINESE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public System.String TRADITIONAL_CHINESE { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public System.String ENGLISH { get; set; }
    [ProtoMember(7, IsRequired = true)]
    public System.String COMMENT { get; set; }
}

[ProtoContract]
public class Z_LANGUAGE_ITEMS
{
    /// <summary>
    /// protobuf-net stores this dictionary as repeated key/value pairs under field 1.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<Int32, Z_LANGUAGE_ITEMS_DATA> Para = new Dictionary<Int32, Z_LANGUAGE_ITEMS_DATA>();
    public void AddItem(Int32 id, object item)
    {
        // The object argument is cast to the row type, so a wrong type throws
        // InvalidCastException. Dictionary.Add throws ArgumentException when id is already
        // present, so each ID may be added only once.
        this.Para.Add(id, (Z_LANGUAGE_ITEMS_DATA)item);
    }
}

[ProtoContract]
public class Z_LANGUAGE_ITEMS_TYPE_DESCRIPTION_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public System.Int32 ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public System.String NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public System.String DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public System.String SIMPLIFIED_CHINESE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public System.String TRADITIONAL_CHINESE { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public System.String ENGLISH { get; set; }
}

[ProtoContract]
public class Z_LANGUAGE_ITEMS_TYPE_DESCRIPTION
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<Int32, Z_LANGUAGE_ITEMS_TYPE_DESCRIPTION_DATA> Para = new Dictionary<Int32, Z_LANGUAGE_ITEMS_TYPE_DESCRIPTION_DATA>();
    public void AddItem(Int32 id, object item)
    {
        // Same contract as the items table: a wrong type or a repeated id throws.
        this.Para.Add(id, (Z_LANGUAGE_ITEMS_TYPE_DESCRIPTION_DATA)item);
    }
}

[ProtoContract]
public class Z_LANGUAGE_SHOP_TYPE_DESCRIPTION_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public System.Int32 ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public System.String NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public System.String DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public System.String SIMPLIFIED_CHINESE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public System.String TRADITIONAL_CHINESE { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public System.String ENGLISH { get; set; }
}

[ProtoContract]
public class Z_LANGUAGE_SHOP_TYPE_DESCRIPTION
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<Int32, Z_LANGUAGE_SHOP_TYPE_DESCRIPTION_DATA> Para = new Dictionary<Int32, Z_LANGUAGE_SHOP_TYPE_DESCRIPTION_DATA>();
    public void AddItem(Int32 id, object item)
    {
        // Same rule applies to the shop table.
        this.Para.Add(id, (Z_LANGUAGE_SHOP_TYPE_DESCRIPTION_DATA)item);
    }
}
