/*
 * A protobuf-net table of TARGET_DATA rows, tags 1 to 6, kept by int key in TARGET.Para and filled
 * through AddItem.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class TARGET_DATA 
{
	[ProtoMember(1, IsRequired = true)]
	public  int ID{get;set;}
	[ProtoMember(2, IsRequired = true)]
	public  string NAME{get;set;}
	[ProtoMember(3, IsRequired = true)]
	public  string DESCRIPTION{get;set;}
	[ProtoMember(4, IsRequired = true)]
	public  int BUILDING_ID{get;set;}
	[ProtoMember(5, IsRequired = true)]
	public  int PEOPLE_COUNT{get;set;}
	[ProtoMember(6, IsRequired = true)]
	public  int AREA_ID{get;set;}
}

[ProtoContract]
public class TARGET 
{
	[ProtoMember(1,IsRequired=true)]
	public Dictionary<int,TARGET_DATA> Para = new Dictionary<int,TARGET_DATA>();
    public void  AddItem(int id,object item)
    {
	    Para.Add(id, (TARGET_DATA)item);
    }
}
