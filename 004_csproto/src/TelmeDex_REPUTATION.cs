/*
 * A protobuf-net table of REPUTATION_DATA rows with tags 1 to 5, stored by int key in
 * REPUTATION.Para through AddItem.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class REPUTATION_DATA 
{
	[ProtoMember(1, IsRequired = true)]
	public  int ID{get;set;}
	[ProtoMember(2, IsRequired = true)]
	public  string NAME{get;set;}
	[ProtoMember(3, IsRequired = true)]
	public  string DESCRIPTION{get;set;}
	[ProtoMember(4, IsRequired = true)]
	public  float NEGOTIATION_EVENTS{get;set;}
	[ProtoMember(5, IsRequired = true)]
	public  float ORDER_PRICE{get;set;}
}

[ProtoContract]
public class REPUTATION 
{
	[ProtoMember(1,IsRequired=true)]
	public Dictionary<int,REPUTATION_DATA> Para = new Dictionary<int,REPUTATION_DATA>();
    public void  AddItem(int id,object item)
    {
	    Para.Add(id, (REPUTATION_DATA)item);
    }
}
