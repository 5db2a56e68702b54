/*
 * Defines a serializable table whose records each hold an integer ID, an integer NPC and a
 * CONTENTS string. DIALOGUE gathers these records by integer key in Para, and AddItem fills it one
 * record at a time.
 */
using System.Collections.Generic;
[ProtoBuf.ProtoContractAttribute()]
public class DIALOGUE_DATA
{
    private int id;

    private int npc;

    private string contents;
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public int ID
    {
        get
        {
            return this.id;
        }
        set
        {
            this.id = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = true)]
    public int NPC
    {
        get
        {
            return this.npc;
        }
        set
        {
            this.npc = value;
        }
    }
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = true)]
    public string CONTENTS
    {
        get
        {
            return this.contents;
        }
        set
        {
            this.contents = value;
        }
    }
}
[ProtoBuf.ProtoContractAttribute()]
public class DIALOGUE
{
    public void AddItem(System.Int32 id, System.Object item)
    {
        // The key comes from id, not from the record's ID property, and nothing here checks that
        // the two agree.
        Para.Add(id, ((DIALOGUE_DATA)item));
    }
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = true)]
    public Dictionary<int, DIALOGUE_DATA> Para = new Dictionary<int, DIALOGUE_DATA>();

}
