/*
 * A protobuf-net table of SKILL_DATA rows, tags 1 to 13, stored by int key in SKILL.Para through
 * AddItem. Every row field is a scalar or a string, so the row class has no array getter that
 * replaces null.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class SKILL_DATA 
{
	[ProtoMember(1, IsRequired = true)]
	public  int ID{get;set;}
	[ProtoMember(2, IsRequired = true)]
	public  string NAME{get;set;}
	[ProtoMember(3, IsRequired = true)]
	public  string DESCRIPTION{get;set;}
	[ProtoMember(4, IsRequired = true)]
	public  int RANGE{get;set;}
	[ProtoMember(5, IsRequired = true)]
	public  float ORDER_PRICE_UP{get;set;}
	[ProtoMember(6, IsRequired = true)]
	public  int BUSINESSMAN_COUNT{get;set;}
	[ProtoMember(7, IsRequired = true)]
	public  float FACTORY_TIME_UP{get;set;}
	[ProtoMember(8, IsRequired = true)]
	public  float FACTORY_PRODUCTION_UP{get;set;}
	[ProtoMember(9, IsRequired = true)]
	public  int DURATION{get;set;}
	[ProtoMember(10, IsRequired = true)]
	public  int COOLING{get;set;}
	[ProtoMember(11, IsRequired = true)]
	public  int ITEM_3D_FX{get;set;}
	[ProtoMember(12, IsRequired = true)]
	public  string ATLAS{get;set;}
	[ProtoMember(13, IsRequired = true)]
	public  string ICON{get;set;}
}

[ProtoContract]
public class SKILL 
{
	[ProtoMember(1,IsRequired=true)]
	public Dictionary<int,SKILL_DATA> Para = new Dictionary<int,SKILL_DATA>();
    public void  AddItem(int id,object item)
    {
	    Para.Add(id, (SKILL_DATA)item);
    }
}
