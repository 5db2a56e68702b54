/*
 * A protobuf-net table of RESEARCH_LEVEL_EXP_DATA rows, tags 1 to 6, held by int key in
 * RESEARCH_LEVEL_EXP.Para and added through AddItem.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class RESEARCH_LEVEL_EXP_DATA 
{
	[ProtoMember(1, IsRequired = true)]
	public  int ID{get;set;}
	[ProtoMember(2, IsRequired = true)]
	public  string NAME{get;set;}
	[ProtoMember(3, IsRequired = true)]
	public  string DESCRIPTION{get;set;}
	[ProtoMember(4, IsRequired = true)]
	public  int NEED_ITEM_ID{get;set;}
	[ProtoMember(5, IsRequired = true)]
	public  int NEED_ITEM_COUNT{get;set;}
	[ProtoMember(6, IsRequired = true)]
	public  int EXP{get;set;}
}

[ProtoContract]
public class RESEARCH_LEVEL_EXP 
{
	[ProtoMember(1,IsRequired=true)]
	public Dictionary<int,RESEARCH_LEVEL_EXP_DATA> Para = new Dictionary<int,RESEARCH_LEVEL_EXP_DATA>();
    public void  AddItem(int id,object item)
    {
	    Para.Add(id, (RESEARCH_LEVEL_EXP_DATA)item);
    }
}
