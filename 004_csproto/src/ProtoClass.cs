/*
 * Defines protobuf-net contracts for two localized text tables. Each row class carries an ID, a
 * name, a description and three language strings as fields 1 to 6. Each table class serializes its
 * rows as an int-keyed dictionary in field 1 and is filled one row at a time through AddItem.
 */
using System.Collections.Generic;
using ProtoBuf;

//成就等级称号表
[ProtoContract]
public class Z_LANGUAGE_ACHIEVEMENTS_LEVEL_CERTIFICATE_DATA
{
    /// <summary>
    /// IsRequired makes protobuf-net write the value even when it is zero or another default.
    /// </summary>
    [ProtoMember(1, IsRequired = true)] public int ID { get; set; }

    [ProtoMember(2, IsRequired = true)] public string NAME { get; set; }

    [ProtoMember(3, IsRequired = true)] public string DESCRIPTION { get; set; }

    [ProtoMember(4, IsRequired = true)] public string SIMPLIFIED_CHINESE { get; set; }

    [ProtoMember(5, IsRequired = true)] public string TRADITIONAL_CHINESE { get; set; }

    [ProtoMember(6, IsRequired = true)] public string ENGLISH { get; set; }
}

[ProtoContract]
public class Z_LANGUAGE_ACHIEVEMENTS_LEVEL_CERTIFICATE
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, Z_LANGUAGE_ACHIEVEMENTS_LEVEL_CERTIFICATE_DATA> Para = new Dictionary<int, Z_LANGUAGE_ACHIEVEMENTS_LEVEL_CERTIFICATE_DATA>();

    public void AddItem(int id, object item)
    {
        // A duplicate id makes Add throw. An item of another type fails the cast, while a null
        // item passes and is stored.
        this.Para.Add(id, (Z_LANGUAGE_ACHIEVEMENTS_LEVEL_CERTIFICATE_DATA) (object) item);
    }
}

//动作名称及描述表
[ProtoContract]
public class Z_LANGUAGE_CODE_ACTIONS_DESCRIPTION_DATA
{
    /// <summary>
    /// Uses the same field numbers and layout as the achievements row.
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
public class Z_LANGUAGE_CODE_ACTIONS_DESCRIPTION
{
    [ProtoMember(1, IsRequired = true)]
    public Dictionary<int, Z_LANGUAGE_CODE_ACTIONS_DESCRIPTION_DATA> Para = new Dictionary<int, Z_LANGUAGE_CODE_ACTIONS_DESCRIPTION_DATA>();

    public void AddItem(int id, object item)
    {
        // Follows the same rules as the achievements AddItem for duplicate ids, wrong types and
        // nulls.
        this.Para.Add(id, (Z_LANGUAGE_CODE_ACTIONS_DESCRIPTION_DATA) (object) item);
    }
}
