/*
 * Defines protobuf-net contracts for several configuration tables, each built as a pair of
 * classes: a row class holding one record and a table class mapping int ids to rows. Every row
 * exposes its data through properties over private backing fields, and each property carries a
 * ProtoMember tag number that protobuf-net uses to find the value on the wire. Each table class
 * holds its rows in the public Para dictionary, which is created on construction and filled one
 * row at a time through AddItem, either by a loader or by deserialization. Array properties never
 * return null: a null backing array becomes an empty one on first read.
 */
using System.Collections.Generic;

using ProtoBuf;
////ACHIEVEMENTS_TYPE_DATA
[ProtoContract]
public class ACHIEVEMENTS_TYPE_DATA
{
    /// <summary>
    /// Backing fields for the achievement-type row. Until they are assigned, the int stays 0 and
    /// the strings stay null; the getters return them unchanged.
    /// </summary>
    private int _ID;
    private string _NAME;
    private string _DESCRIPTION;
    private string _ICON;
    private string _COMMENT;
    ////成就类型ID
    [ProtoMember(1, IsRequired = true)]
    public int ID
    {
        // The tag number (1 here), not the property name, identifies this value in serialized
        // data. Renumbering a tag, or reusing one, makes existing data load into the wrong
        // property. IsRequired makes protobuf-net write the value even when it is the default,
        // such as ID 0.
        get { return _ID; }
        set { _ID = value; }
    }
    ////成就类型名称
    [ProtoMember(2, IsRequired = true)]
    public string NAME
    {
        get { return _NAME; }
        set { _NAME = value; }
    }
    ////成就类型描述
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION
    {
        get { return _DESCRIPTION; }
        set { _DESCRIPTION = value; }
    }
    ////成就类型图标
    [ProtoMember(4, IsRequired = true)]
    public string ICON
    {
        get { return _ICON; }
        set { _ICON = value; }
    }
    ////备忘录
    [ProtoMember(5, IsRequired = true)]
    public string COMMENT
    {
        get { return _COMMENT; }
        set { _COMMENT = value; }
    }

}
////ACHIEVEMENTS_TYPE
[ProtoContract]
public class ACHIEVEMENTS_TYPE
{
////字典
    [ProtoMember(1, IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, ACHIEVEMENTS_TYPE_DATA> Para = new System.Collections.Generic.Dictionary<int, ACHIEVEMENTS_TYPE_DATA>();
	/// <summary>
	/// The item arrives as System.Object and is cast before insertion, so a row of the wrong type
	/// throws InvalidCastException and Para is left unchanged. A null item passes the cast and is
	/// stored as a null value. The key comes from the id argument, not from the row's ID, so
	/// nothing here keeps the two equal. A repeated id makes Dictionary.Add throw
	/// ArgumentException, and the first row stays in place.
	/// </summary>
	public void AddItem(int id, System.Object item){
		Para.Add(id,(ACHIEVEMENTS_TYPE_DATA)item);
	}
}

////ARENA_ACHIEVEMENT_DATA
[ProtoContract]
public class ARENA_ACHIEVEMENT_DATA
{
    /// <summary>
    /// Backing fields for one arena achievement row. It has two int fields besides ID, and they
    /// read as 0 when unset.
    /// </summary>
    private int _ID;
    private string _NAME;
    private string _DESCRIPTION;
    private int _TYPE;
    private int _VALUE;
    private string _ICON;
    private string _COMMENT;
    ////成就ID
    [ProtoMember(1, IsRequired = true)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    ////成就名称
    [ProtoMember(2, IsRequired = true)]
    public string NAME
    {
        get { return _NAME; }
        set { _NAME = value; }
    }
    ////成就描述
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION
    {
        get { return _DESCRIPTION; }
        set { _DESCRIPTION = value; }
    }
    ////成就类型
    [ProtoMember(4, IsRequired = true)]
    public int TYPE
    {
        // TYPE and VALUE are plain ints with no range check. Because they are tagged IsRequired, a
        // 0 is still written to the output instead of being omitted.
        get { return _TYPE; }
        set { _TYPE = value; }
    }
    ////成就获取条件
    [ProtoMember(5, IsRequired = true)]
    public int VALUE
    {
        get { return _VALUE; }
        set { _VALUE = value; }
    }
    ////图标
    [ProtoMember(6, IsRequired = true)]
    public string ICON
    {
        get { return _ICON; }
        set { _ICON = value; }
    }
    ////备忘录
    [ProtoMember(7, IsRequired = true)]
    public string COMMENT
    {
        get { return _COMMENT; }
        set { _COMMENT = value; }
    }

}
////ARENA_ACHIEVEMENT
[ProtoContract]
public class ARENA_ACHIEVEMENT
{
////字典
    [ProtoMember(1, IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, ARENA_ACHIEVEMENT_DATA> Para = new System.Collections.Generic.Dictionary<int, ARENA_ACHIEVEMENT_DATA>();
	/// <summary>
	/// Same rules as the other AddItem methods: a wrong row type throws on the cast, a duplicate id
	/// throws from Dictionary.Add, and the key is taken only from the id argument.
	/// </summary>
	public void AddItem(int id, System.Object item){
		Para.Add(id,(ARENA_ACHIEVEMENT_DATA)item);
	}
}

////BOOKS_DATA
[ProtoContract]
public class BOOKS_DATA
{
    private int _ID;
    private string _NAME;
    private string _DESCRIPTION;
    private string _ICON;
    /// <summary>
    /// This field can hold null until CHAPTER_ID is first read. Code inside the class that uses the
    /// field directly must handle null; only the property getter substitutes an empty array.
    /// </summary>
    private int[] _CHAPTER_ID;
    private string _COMMENT;
    ////书籍ID
    [ProtoMember(1, IsRequired = true)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    ////书籍名字
    [ProtoMember(2, IsRequired = true)]
    public string NAME
    {
        get { return _NAME; }
        set { _NAME = value; }
    }
    ////书籍描述
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION
    {
        get { return _DESCRIPTION; }
        set { _DESCRIPTION = value; }
    }
    ////书籍图标
    [ProtoMember(4, IsRequired = true)]
    public string ICON
    {
        get { return _ICON; }
        set { _ICON = value; }
    }
    ////章节ID
    [ProtoMember(5, IsRequired = true)]
    public int[] CHAPTER_ID
    {
        get
        {
            // A null array is replaced by a new empty array, which is also stored back into the
            // field, so later reads return that same instance. Assigning null through the setter
            // is allowed, but the next read turns it back into an empty array. For example, after
            // CHAPTER_ID = null, CHAPTER_ID.Length is 0 instead of throwing.
            if(_CHAPTER_ID == null)
                _CHAPTER_ID = new int[0];
            return _CHAPTER_ID;
        }
        set { _CHAPTER_ID = value; }
    }
    ////备忘录
    [ProtoMember(6, IsRequired = true)]
    public string COMMENT
    {
        get { return _COMMENT; }
        set { _COMMENT = value; }
    }

}
////BOOKS
[ProtoContract]
public class BOOKS
{
////字典
    [ProtoMember(1, IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, BOOKS_DATA> Para = new System.Collections.Generic.Dictionary<int, BOOKS_DATA>();
	/// <summary>
	/// Inserts a book row under the given id. A non-BOOKS_DATA item throws InvalidCastException,
	/// and a duplicate id throws ArgumentException.
	/// </summary>
	public void AddItem(int id, System.Object item){
		Para.Add(id,(BOOKS_DATA)item);
	}
}

////CERTIFICATE_DATA
[ProtoContract]
public class CERTIFICATE_DATA
{
    /// <summary>
    /// Backing fields for a certificate row. REWARD is an int that reads as 0 when unset.
    /// </summary>
    private int _ID;
    private string _NAME;
    private string _DESCRIPTION;
    private int _REWARD;
    private string _COMMENT;
    ////证书ID
    [ProtoMember(1, IsRequired = true)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    ////证书名称
    [ProtoMember(2, IsRequired = true)]
    public string NAME
    {
        get { return _NAME; }
        set { _NAME = value; }
    }
    ////证书描述
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION
    {
        get { return _DESCRIPTION; }
        set { _DESCRIPTION = value; }
    }
    ////完成关卡奖励
    [ProtoMember(4, IsRequired = true)]
    public int REWARD
    {
        // REWARD holds an int value only; nothing in this class looks it up or checks its range.
        get { return _REWARD; }
        set { _REWARD = value; }
    }
    ////备忘录
    [ProtoMember(5, IsRequired = true)]
    public string COMMENT
    {
        get { return _COMMENT; }
        set { _COMMENT = value; }
    }

}
////CERTIFICATE
[ProtoContract]
public class CERTIFICATE
{
////字典
    [ProtoMember(1, IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, CERTIFICATE_DATA> Para = new System.Collections.Generic.Dictionary<int, CERTIFICATE_DATA>();
	/// <summary>
	/// Casts and adds a certificate row. The id argument becomes the dictionary key whether or not
	/// it matches the row's ID.
	/// </summary>
	public void AddItem(int id, System.Object item){
		Para.Add(id,(CERTIFICATE_DATA)item);
	}
}

////CHAPTER_DATA
[ProtoContract]
public class CHAPTER_DATA
{
    /// <summary>
    /// Backing fields for a chapter row, the widest row here with 14 tagged members. The mix is
    /// ints, strings and one int array. BOOK is stored as a string even though the BOOKS table is
    /// keyed by int.
    /// </summary>
    private int _ID;
    private string _NAME;
    private string _DESCRIPTION;
    private int[] _LEVELS;
    private int _REQUIRE;
    private int _REWARD;
    private int _DIFFICULTY;
    private string _BOOK;
    private string _BOOK_COVER;
    private string _BOOK_DECORATE;
    private string _ICON;
    private string _LEVEL_MAP;
    private int _CER;
    private string _COMMENT;
    ////章节ID
    [ProtoMember(1, IsRequired = true)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    ////章节名
    [ProtoMember(2, IsRequired = true)]
    public string NAME
    {
        get { return _NAME; }
        set { _NAME = value; }
    }
    ////章节描述
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION
    {
        get { return _DESCRIPTION; }
        set { _DESCRIPTION = value; }
    }
    ////关卡ID_1
    [ProtoMember(4, IsRequired = true)]
    public int[] LEVELS
    {
        get
        {
            // Same lazy empty-array rule as CHAPTER_ID. A chapter loaded or built without levels
            // reports LEVELS.Length as 0, never null.
            if(_LEVELS == null)
                _LEVELS = new int[0];
            return _LEVELS;
        }
        set { _LEVELS = value; }
    }
    ////完成章节前置
    [ProtoMember(5, IsRequired = true)]
    public int REQUIRE
    {
        get { return _REQUIRE; }
        set { _REQUIRE = value; }
    }
    ////完成章节奖励
    [ProtoMember(6, IsRequired = true)]
    public int REWARD
    {
        get { return _REWARD; }
        set { _REWARD = value; }
    }
    ////章节难易度
    [ProtoMember(7, IsRequired = true)]
    public int DIFFICULTY
    {
        get { return _DIFFICULTY; }
        set { _DIFFICULTY = value; }
    }
    ////书籍ID
    [ProtoMember(8, IsRequired = true)]
    public string BOOK
    {
        // BOOK is a string. Matching it against the int keys of BOOKS.Para needs a conversion, and
        // none is done here.
        get { return _BOOK; }
        set { _BOOK = value; }
    }
    ////章节封面
    [ProtoMember(9, IsRequired = true)]
    public string BOOK_COVER
    {
        get { return _BOOK_COVER; }
        set { _BOOK_COVER = value; }
    }
    ////关卡砖块贴图信息
    [ProtoMember(10, IsRequired = true)]
    public string BOOK_DECORATE
    {
        get { return _BOOK_DECORATE; }
        set { _BOOK_DECORATE = value; }
    }
    ////图标
    [ProtoMember(11, IsRequired = true)]
    public string ICON
    {
        get { return _ICON; }
        set { _ICON = value; }
    }
    ////关卡地图
    [ProtoMember(12, IsRequired = true)]
    public string LEVEL_MAP
    {
        get { return _LEVEL_MAP; }
        set { _LEVEL_MAP = value; }
    }
    ////奖励证书
    [ProtoMember(13, IsRequired = true)]
    public int CER
    {
        // CER is an int with no link enforced to CERTIFICATE.Para. A value with no matching key is
        // kept as is.
        get { return _CER; }
        set { _CER = value; }
    }
    ////备忘录
    [ProtoMember(14, IsRequired = true)]
    public string COMMENT
    {
        get { return _COMMENT; }
        set { _COMMENT = value; }
    }

}
////CHAPTER
[ProtoContract]
public class CHAPTER
{
////字典
    [ProtoMember(1, IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, CHAPTER_DATA> Para = new System.Collections.Generic.Dictionary<int, CHAPTER_DATA>();
	/// <summary>
	/// Adds a chapter row under the id argument. The cast failure and duplicate-key exceptions are
	/// the same as in the other tables.
	/// </summary>
	public void AddItem(int id, System.Object item){
		Para.Add(id,(CHAPTER_DATA)item);
	}
}

////CODE_ACTIONS_DATA
[ProtoContract]
public class CODE_ACTIONS_DATA
{
    /// <summary>
    /// Backing fields for a code-action row. TYPE is a plain int with no check that it matches any
    /// CODE_ACTION_TYPE key.
    /// </summary>
    private int _ID;
    private string _NAME;
    private string _DESCRIPTION;
    private int _TYPE;
    private string _ICON;
    private string _PREFAB;
    private string _COMMENT;
    ////代码行ID
    [ProtoMember(1, IsRequired = true)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    ////代码行名称
    [ProtoMember(2, IsRequired = true)]
    public string NAME
    {
        get { return _NAME; }
        set { _NAME = value; }
    }
    ////代码行描述
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION
    {
        get { return _DESCRIPTION; }
        set { _DESCRIPTION = value; }
    }
    ////类型
    [ProtoMember(4, IsRequired = true)]
    public int TYPE
    {
        get { return _TYPE; }
        set { _TYPE = value; }
    }
    ////代码行图标
    [ProtoMember(5, IsRequired = true)]
    public string ICON
    {
        get { return _ICON; }
        set { _ICON = value; }
    }
    ////代码行预制体
    [ProtoMember(6, IsRequired = true)]
    public string PREFAB
    {
        get { return _PREFAB; }
        set { _PREFAB = value; }
    }
    ////备忘录
    [ProtoMember(7, IsRequired = true)]
    public string COMMENT
    {
        get { return _COMMENT; }
        set { _COMMENT = value; }
    }

}
////CODE_ACTIONS
[ProtoContract]
public class CODE_ACTIONS
{
////字典
    [ProtoMember(1, IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, CODE_ACTIONS_DATA> Para = new System.Collections.Generic.Dictionary<int, CODE_ACTIONS_DATA>();
	/// <summary>
	/// Casts the item to CODE_ACTIONS_DATA and adds it. A repeated id throws, and the earlier row
	/// is kept.
	/// </summary>
	public void AddItem(int id, System.Object item){
		Para.Add(id,(CODE_ACTIONS_DATA)item);
	}
}

////CODE_ACTION_TYPE_DATA
[ProtoContract]
public class CODE_ACTION_TYPE_DATA
{
    /// <summary>
    /// Backing fields for a code-action-type row. It has the same five-member shape as the
    /// achievement-type row, but the two remain separate contracts.
    /// </summary>
    private int _ID;
    private string _NAME;
    private string _DESCRIPTION;
    private string _ICON;
    private string _COMMENT;
    ////表格位置分类ID
    [ProtoMember(1, IsRequired = true)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    ////表格位置分类名称
    [ProtoMember(2, IsRequired = true)]
    public string NAME
    {
        get { return _NAME; }
        set { _NAME = value; }
    }
    ////表格位置分类描述
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION
    {
        get { return _DESCRIPTION; }
        set { _DESCRIPTION = value; }
    }
    ////表格位置分类图标
    [ProtoMember(4, IsRequired = true)]
    public string ICON
    {
        get { return _ICON; }
        set { _ICON = value; }
    }
    ////备忘录
    [ProtoMember(5, IsRequired = true)]
    public string COMMENT
    {
        get { return _COMMENT; }
        set { _COMMENT = value; }
    }

}
////CODE_ACTION_TYPE
[ProtoContract]
public class CODE_ACTION_TYPE
{
////字典
    [ProtoMember(1, IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, CODE_ACTION_TYPE_DATA> Para = new System.Collections.Generic.Dictionary<int, CODE_ACTION_TYPE_DATA>();
	/// <summary>
	/// Adds a code-action-type row. A wrong type or duplicate id throws before Para changes.
	/// </summary>
	public void AddItem(int id, System.Object item){
		Para.Add(id,(CODE_ACTION_TYPE_DATA)item);
	}
}

////CONSTS_CLIENT_DATA
[ProtoContract]
public class CONSTS_CLIENT_DATA
{
    /// <summary>
    /// Each constant row carries both an int value and a string value. The class does not decide
    /// which one applies; unset ones read as 0 and null.
    /// </summary>
    private int _ID;
    private string _NAME;
    private string _DESCRIPTION;
    private int _VALUEO;
    private string _VALUE1;
    private string _COMMENT;
    ////常量ID
    [ProtoMember(1, IsRequired = true)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    ////常量名称
    [ProtoMember(2, IsRequired = true)]
    public string NAME
    {
        get { return _NAME; }
        set { _NAME = value; }
    }
    ////常量描述
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION
    {
        get { return _DESCRIPTION; }
        set { _DESCRIPTION = value; }
    }
    ////整数值
    [ProtoMember(4, IsRequired = true)]
    public int VALUEO
    {
        // VALUEO (tag 4) is the int value and VALUE1 (tag 5) is the string value. Their names do
        // not follow their tag order.
        get { return _VALUEO; }
        set { _VALUEO = value; }
    }
    ////字符串值
    [ProtoMember(5, IsRequired = true)]
    public string VALUE1
    {
        get { return _VALUE1; }
        set { _VALUE1 = value; }
    }
    ////备忘录
    [ProtoMember(6, IsRequired = true)]
    public string COMMENT
    {
        get { return _COMMENT; }
        set { _COMMENT = value; }
    }

}
////CONSTS_CLIENT
[ProtoContract]
public class CONSTS_CLIENT
{
////字典
    [ProtoMember(1, IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, CONSTS_CLIENT_DATA> Para = new System.Collections.Generic.Dictionary<int, CONSTS_CLIENT_DATA>();
	/// <summary>
	/// Adds a constant row. The dictionary key comes only from the id argument.
	/// </summary>
	public void AddItem(int id, System.Object item){
		Para.Add(id,(CONSTS_CLIENT_DATA)item);
	}
}

////DECORATIONS_DATA
[ProtoContract]
public class DECORATIONS_DATA
{
    /// <summary>
    /// Backing fields for a decoration row. PREFAB, ICON and PART_SOCKET are strings passed through
    /// unchanged.
    /// </summary>
    private int _ID;
    private string _NAME;
    private string _DESCRIPTION;
    private string _PREFAB;
    private int _TYPE;
    private string _ICON;
    private string _PART_SOCKET;
    private string _COMMENT;
    ////装饰ID
    [ProtoMember(1, IsRequired = true)]
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    ////装饰名称
    [ProtoMember(2, IsRequired = true)]
    public string NAME
    {
        get { return _NAME; }
        set { _NAME = value; }
    }
    ////装饰描述
    [ProtoMember(3, IsRequired = true)]
    public string DESCRIPTION
    {
        get { return _DESCRIPTION; }
        set { _DESCRIPTION = value; }
    }
    ////装饰预制体
    [ProtoMember(4, IsRequired = true)]
    public string PREFAB
    {
        get { return _PREFAB; }
        set { _PREFAB = value; }
    }
    ////装饰类型
    [ProtoMember(5, IsRequired = true)]
    public int TYPE
    {
        get { return _TYPE; }
        set { _TYPE = value; }
    }
    ////图标
    [ProtoMember(6, IsRequired = true)]
    public string ICON
    {
        get { return _ICON; }
        set { _ICON = value; }
    }
    ////装饰挂钩位
    [ProtoMember(7, IsRequired = true)]
    public string PART_SOCKET
    {
        // PART_SOCKET is an unchecked string. An empty value and a null value are both stored and
        // returned as given.
        get { return _PART_SOCKET; }
        set { _PART_SOCKET = value; }
    }
    ////备忘录
    [ProtoMember(8, IsRequired = true)]
    public string COMMENT
    {
        get { return _COMMENT; }
        set { _COMMENT = value; }
    }

}
////DECORATIONS
[ProtoContract]
public class DECORATIONS
{
////字典
    [ProtoMember(1, IsRequired = true)]
	public System.Collections.Generic.Dictionary<int, DECORATIONS_DATA> Para = new System.Collections.Generic.Dictionary<int, DECORATIONS_DATA>();
	/// <summary>
	/// Casts and inserts a decoration row. A duplicate id throws ArgumentException from
	/// Dictionary.Add, and a wrong type throws InvalidCastException.
	/// </summary>
	public void AddItem(int id, System.Object item){
		Para.Add(id,(DECORATIONS_DATA)item);
	}
}
