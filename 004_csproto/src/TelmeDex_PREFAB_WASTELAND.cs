/*
 * A protobuf-net table of PREFAB_WASTELAND_DATA rows, tags 1 to 6, keyed by int in
 * PREFAB_WASTELAND.Para and filled by AddItem.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class PREFAB_WASTELAND_DATA 
{
	[ProtoMember(1, IsRequired = true)]
	public  int ID{get;set;}
	[ProtoMember(2, IsRequired = true)]
	public  string NAME{get;set;}
	[ProtoMember(3, IsRequired = true)]
	public  string DESCRIPTION{get;set;}
	[ProtoMember(4, IsRequired = true)]
	public  string PREFAB_DIRECTORY{get;set;}
	private string[] _PREFABS;
	[ProtoMember(5, IsRequired = true)]
	public string[] PREFABS{
	        get{
	            if(_PREFABS == null) 
				{
					_PREFABS = new string[0];
				}
	            return _PREFABS;
	        }
	        set{ _PREFABS = value;}
	    }
	[ProtoMember(6, IsRequired = true)]
	public  string COMMENT{get;set;}
}

[ProtoContract]
public class PREFAB_WASTELAND 
{
	[ProtoMember(1,IsRequired=true)]
	public Dictionary<int,PREFAB_WASTELAND_DATA> Para = new Dictionary<int,PREFAB_WASTELAND_DATA>();
    public void  AddItem(int id,object item)
    {
	    Para.Add(id, (PREFAB_WASTELAND_DATA)item);
    }
}
