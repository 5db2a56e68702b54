/*
 * A protobuf-net table of STAGE_DATA rows, tags 1 to 12, stored by int key in STAGE.Para through
 * AddItem. Each row holds plain int and string fields, including NEXT_STAGE, PARENT and the four
 * LEFT, RIGHT, TOP and BOTTOM values.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class STAGE_DATA 
{
	[ProtoMember(1, IsRequired = true)]
	public  int ID{get;set;}
	[ProtoMember(2, IsRequired = true)]
	public  string NAME{get;set;}
	[ProtoMember(3, IsRequired = true)]
	public  string NAME1{get;set;}
	[ProtoMember(4, IsRequired = true)]
	public  string DESCRIPTION{get;set;}
	[ProtoMember(5, IsRequired = true)]
	public  int NEXT_STAGE{get;set;}
	[ProtoMember(6, IsRequired = true)]
	public  int AREA{get;set;}
	[ProtoMember(7, IsRequired = true)]
	public  int PARENT{get;set;}
	[ProtoMember(8, IsRequired = true)]
	public  int LEFT{get;set;}
	[ProtoMember(9, IsRequired = true)]
	public  int RIGHT{get;set;}
	[ProtoMember(10, IsRequired = true)]
	public  int TOP{get;set;}
	[ProtoMember(11, IsRequired = true)]
	public  int BOTTOM{get;set;}
	[ProtoMember(12, IsRequired = true)]
	public  string MAP{get;set;}
}

[ProtoContract]
public class STAGE 
{
	[ProtoMember(1,IsRequired=true)]
	public Dictionary<int,STAGE_DATA> Para = new Dictionary<int,STAGE_DATA>();
    public void  AddItem(int id,object item)
    {
	    Para.Add(id, (STAGE_DATA)item);
    }
}
