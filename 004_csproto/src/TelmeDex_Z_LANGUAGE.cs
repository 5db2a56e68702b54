/*
 * Defines protobuf-net contracts for localized text tables, pairing one row type with one
 * container type per table. Every row type carries the same six tagged members: an integer id, a
 * field name, a field note and the text in three languages. Each container holds its rows in an
 * int-keyed dictionary named Para, its only serialized member. AddItem takes rows as plain object
 * and casts them to the container's own row type, so rows are added one at a time with their key,
 * in any order.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

/// <summary>
/// ID: 编号
///     根据StringDictionary.txt(语言文本)表来
/// NAME: 字段名称
///     就是字段名称(SPELL_NAME,ITEM_DESCRIPTION的字段名称)
/// DESCRIPTION: 字段注释
///     就是字段注释(SPELL_NAME,ITEM_DESCRIPTION的字段注释)
/// XXX_XXX(替换为语言类型): 内容
///     替换为相应语言类型的内容
/// </summary>

[ProtoContract]
public class Z_LANGUAGE_ITEMS_DESCRIPTION_DATA
{
    /// <summary>
    /// Tags 1 to 6 identify each member on the wire, so renumbering or reusing a tag makes
    /// previously written data load into the wrong member. IsRequired = true makes protobuf-net
    /// write the member even when it holds its default value.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    /// <summary>
    /// The three language columns sit at tags 4, 5 and 6 in every row type here, so a new language
    /// needs a fresh tag rather than a reused one.
    /// </summary>
    [ProtoMember(4, IsRequired = true)]
    public string SIMPLIFIED_CHINESE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public string TRADITIONAL_CHINESE { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public string ENGLISH { get; set; }
}

[ProtoContract]
public class Z_LANGUAGE_ITEMS_DESCRIPTION
{
    /// <summary>
    /// The key comes from AddItem's id argument and is never compared with the row's own ID. The
    /// dictionary is created with the instance, so Para is not null on a new container.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, Z_LANGUAGE_ITEMS_DESCRIPTION_DATA> Para = new Dictionary<int, Z_LANGUAGE_ITEMS_DESCRIPTION_DATA>();
    /// <summary>
    /// A duplicate id makes Dictionary.Add throw ArgumentException, and an object of another type
    /// throws InvalidCastException before Add runs, leaving Para unchanged. A null item passes the
    /// cast and is stored as a null entry.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (Z_LANGUAGE_ITEMS_DESCRIPTION_DATA)item);
    }
}

[ProtoContract]
public class Z_LANGUAGE_ITEMS_NAME_DATA
{
    /// <summary>
    /// The layout and tags match the items description row, but the types are not interchangeable:
    /// Z_LANGUAGE_ITEMS_NAME.AddItem casts to this exact class.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public string SIMPLIFIED_CHINESE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public string TRADITIONAL_CHINESE { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public string ENGLISH { get; set; }
}

[ProtoContract]
public class Z_LANGUAGE_ITEMS_NAME
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, Z_LANGUAGE_ITEMS_NAME_DATA> Para = new Dictionary<int, Z_LANGUAGE_ITEMS_NAME_DATA>();
    /// <summary>
    /// Example: AddItem(7, a) stores a under key 7, and a later AddItem(7, b) throws, leaving a in
    /// place.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (Z_LANGUAGE_ITEMS_NAME_DATA)item);
    }
}

[ProtoContract]
public class Z_LANGUAGE_ITEMS_TYPE_NAME_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public string SIMPLIFIED_CHINESE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public string TRADITIONAL_CHINESE { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public string ENGLISH { get; set; }
}

[ProtoContract]
public class Z_LANGUAGE_ITEMS_TYPE_NAME
{
    /// <summary>
    /// Para starts empty, and within this class only AddItem adds to it.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, Z_LANGUAGE_ITEMS_TYPE_NAME_DATA> Para = new Dictionary<int, Z_LANGUAGE_ITEMS_TYPE_NAME_DATA>();
    public void AddItem(int id, object item)
    {
        Para.Add(id, (Z_LANGUAGE_ITEMS_TYPE_NAME_DATA)item);
    }
}

[ProtoContract]
public class Z_LANGUAGE_LEVELCUSTOM_RANK_TYPE_NAME_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public string SIMPLIFIED_CHINESE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public string TRADITIONAL_CHINESE { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public string ENGLISH { get; set; }
}

[ProtoContract]
public class Z_LANGUAGE_LEVELCUSTOM_RANK_TYPE_NAME
{
    /// <summary>
    /// A lookup such as Para[3] returns the row added under key 3 and throws KeyNotFoundException
    /// if none was added, while TryGetValue avoids the exception.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, Z_LANGUAGE_LEVELCUSTOM_RANK_TYPE_NAME_DATA> Para = new Dictionary<int, Z_LANGUAGE_LEVELCUSTOM_RANK_TYPE_NAME_DATA>();
    public void AddItem(int id, object item)
    {
        Para.Add(id, (Z_LANGUAGE_LEVELCUSTOM_RANK_TYPE_NAME_DATA)item);
    }
}

[ProtoContract]
public class Z_LANGUAGE_LEVELS_DESCRIPTION_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public string SIMPLIFIED_CHINESE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public string TRADITIONAL_CHINESE { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public string ENGLISH { get; set; }
}

[ProtoContract]
public class Z_LANGUAGE_LEVELS_DESCRIPTION
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, Z_LANGUAGE_LEVELS_DESCRIPTION_DATA> Para = new Dictionary<int, Z_LANGUAGE_LEVELS_DESCRIPTION_DATA>();
    /// <summary>
    /// Passing a Z_LANGUAGE_LEVELS_NAME_DATA here fails the cast even though its members are
    /// identical, because the cast checks the runtime type, not the shape.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (Z_LANGUAGE_LEVELS_DESCRIPTION_DATA)item);
    }
}

[ProtoContract]
public class Z_LANGUAGE_LEVELS_NAME_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public string SIMPLIFIED_CHINESE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public string TRADITIONAL_CHINESE { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public string ENGLISH { get; set; }
}

[ProtoContract]
public class Z_LANGUAGE_LEVELS_NAME
{
    /// <summary>
    /// Keys are ints, so negative ids and zero are accepted like any other key.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, Z_LANGUAGE_LEVELS_NAME_DATA> Para = new Dictionary<int, Z_LANGUAGE_LEVELS_NAME_DATA>();
    public void AddItem(int id, object item)
    {
        Para.Add(id, (Z_LANGUAGE_LEVELS_NAME_DATA)item);
    }
}

[ProtoContract]
public class Z_LANGUAGE_NPC_DESCRIPTION_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public string SIMPLIFIED_CHINESE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public string TRADITIONAL_CHINESE { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public string ENGLISH { get; set; }
}

[ProtoContract]
public class Z_LANGUAGE_NPC_DESCRIPTION
{
    /// <summary>
    /// Rows for NPC descriptions are kept separate from NPC names, so the same id may appear in
    /// both containers without a clash.
    /// </summary>
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, Z_LANGUAGE_NPC_DESCRIPTION_DATA> Para = new Dictionary<int, Z_LANGUAGE_NPC_DESCRIPTION_DATA>();
    public void AddItem(int id, object item)
    {
        Para.Add(id, (Z_LANGUAGE_NPC_DESCRIPTION_DATA)item);
    }
}

[ProtoContract]
public class Z_LANGUAGE_NPC_NAME_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public string SIMPLIFIED_CHINESE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public string TRADITIONAL_CHINESE { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public string ENGLISH { get; set; }
}

[ProtoContract]
public class Z_LANGUAGE_NPC_NAME
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, Z_LANGUAGE_NPC_NAME_DATA> Para = new Dictionary<int, Z_LANGUAGE_NPC_NAME_DATA>();
    /// <summary>
    /// Same contract as the other AddItem methods: the exact row type, a unique id, and any failure
    /// thrown to the caller.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (Z_LANGUAGE_NPC_NAME_DATA)item);
    }
}

[ProtoContract]
public class Z_LANGUAGE_PETS_DESCRIPTION_DATA
{
    [ProtoMember(1, IsRequired = true)]
    public int ID { get; set; }
    [ProtoMember(2, IsRequired = true)]
    public string NAME { get; set; }
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION { get; set; }
    [ProtoMember(4, IsRequired = true)]
    public string SIMPLIFIED_CHINESE { get; set; }
    [ProtoMember(5, IsRequired = true)]
    public string TRADITIONAL_CHINESE { get; set; }
    [ProtoMember(6, IsRequired = true)]
    public string ENGLISH { get; set; }
}

[ProtoContract]
public class Z_LANGUAGE_PETS_DESCRIPTION
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, Z_LANGUAGE_PETS_DESCRIPTION_DATA> Para = new Dictionary<int, Z_LANGUAGE_PETS_DESCRIPTION_DATA>();
    /// <summary>
    /// Casts to Z_LANGUAGE_PETS_DESCRIPTION_DATA, the last row type here, and adds it under id with
    /// the same duplicate and null behavior as the other containers.
    /// </summary>
    public void AddItem(int id, object item)
    {
        Para.Add(id, (Z_LANGUAGE_PETS_DESCRIPTION_DATA)item);
    }
}
