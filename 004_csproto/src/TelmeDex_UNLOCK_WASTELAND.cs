/*
 * A protobuf-net table of UNLOCK_WASTELAND_DATA rows, tags 1 to 10, keyed by int in
 * UNLOCK_WASTELAND.Para through AddItem. Each row holds two position values, POS_X and POS_Z, plus
 * item, period and experience numbers.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class UNLOCK_WASTELAND_DATA 
{
	[ProtoMember(1, IsRequired = true)]
	public  int ID{get;set;}
	[ProtoMember(2, IsRequired = true)]
	public  string NAME{get;set;}
	[ProtoMember(3, IsRequired = true)]
	public  string DESCRIPTION{get;set;}
	[ProtoMember(4, IsRequired = true)]
	public  int POS_X{get;set;}
	[ProtoMember(5, IsRequired = true)]
	public  int POS_Z{get;set;}
	[ProtoMember(6, IsRequired = true)]
	public  int NEED_ITEM_ID{get;set;}
	[ProtoMember(7, IsRequired = true)]
	public  int NEED_ITEM_COUNT{get;set;}
	[ProtoMember(8, IsRequired = true)]
	public  int WORK_PERIOD{get;set;}
	[ProtoMember(9, IsRequired = true)]
	public  int DIG_FINISH_EXP{get;set;}
	[ProtoMember(10, IsRequired = true)]
	public  string COMMENT{get;set;}
}

[ProtoContract]
public class UNLOCK_WASTELAND 
{
	[ProtoMember(1,IsRequired=true)]
	public Dictionary<int,UNLOCK_WASTELAND_DATA> Para = new Dictionary<int,UNLOCK_WASTELAND_DATA>();
    public void  AddItem(int id,object item)
    {
	    Para.Add(id, (UNLOCK_WASTELAND_DATA)item);
    }
}
