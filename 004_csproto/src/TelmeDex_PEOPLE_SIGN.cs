/*
 * A protobuf-net table in which PEOPLE_SIGN_DATA rows, tagged 1 to 6, are collected by int key in
 * PEOPLE_SIGN.Para through AddItem.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class PEOPLE_SIGN_DATA 
{
	[ProtoMember(1, IsRequired = true)]
	public  int ID{get;set;}
	[ProtoMember(2, IsRequired = true)]
	public  string NAME{get;set;}
	[ProtoMember(3, IsRequired = true)]
	public  string DESCRIPTION{get;set;}
	[ProtoMember(4, IsRequired = true)]
	public  int ITEM_ID{get;set;}
	[ProtoMember(5, IsRequired = true)]
	public  float PROBABILITY{get;set;}
	[ProtoMember(6, IsRequired = true)]
	public  string COMMENT{get;set;}
}

[ProtoContract]
public class PEOPLE_SIGN 
{
	[ProtoMember(1,IsRequired=true)]
	public Dictionary<int,PEOPLE_SIGN_DATA> Para = new Dictionary<int,PEOPLE_SIGN_DATA>();
    public void  AddItem(int id,object item)
    {
	    Para.Add(id, (PEOPLE_SIGN_DATA)item);
    }
}
