/*
 * A protobuf-net table of PERMUTATION_DATA rows with tags 1 to 11, stored by int key in
 * PERMUTATION.Para through AddItem. The only array field is made empty on read rather than
 * returned as null.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class PERMUTATION_DATA 
{
	[ProtoMember(1, IsRequired = true)]
	public  int ID{get;set;}
	[ProtoMember(2, IsRequired = true)]
	public  string NAME{get;set;}
	[ProtoMember(3, IsRequired = true)]
	public  string DESCRIPTION{get;set;}
	[ProtoMember(4, IsRequired = true)]
	public  string DESCRIPTION2{get;set;}
	private int[] _BUILDING_SERIES_ID;
	[ProtoMember(5, IsRequired = true)]
	public int[] BUILDING_SERIES_ID{
	        get{
	            if(_BUILDING_SERIES_ID == null) 
				{
					_BUILDING_SERIES_ID = new int[0];
				}
	            return _BUILDING_SERIES_ID;
	        }
	        set{ _BUILDING_SERIES_ID = value;}
	    }
	[ProtoMember(6, IsRequired = true)]
	public  int REWARD_ID{get;set;}
	[ProtoMember(7, IsRequired = true)]
	public  int REWARD_COUNT{get;set;}
	[ProtoMember(8, IsRequired = true)]
	public  float FACTORY_CYCLE_REDUCE{get;set;}
	[ProtoMember(9, IsRequired = true)]
	public  string COMMENT{get;set;}
	[ProtoMember(10, IsRequired = true)]
	public  string ATLAS{get;set;}
	[ProtoMember(11, IsRequired = true)]
	public  string ICON{get;set;}
}

[ProtoContract]
public class PERMUTATION 
{
	[ProtoMember(1,IsRequired=true)]
	public Dictionary<int,PERMUTATION_DATA> Para = new Dictionary<int,PERMUTATION_DATA>();
    public void  AddItem(int id,object item)
    {
	    Para.Add(id, (PERMUTATION_DATA)item);
    }
}
