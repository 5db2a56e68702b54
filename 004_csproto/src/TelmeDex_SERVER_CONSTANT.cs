/*
 * A protobuf-net table of SERVER_CONSTANT_DATA rows, tags 1 to 7, keyed by int in
 * SERVER_CONSTANT.Para through AddItem. Each row carries an int, a float, a string and an int
 * array.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class SERVER_CONSTANT_DATA 
{
	[ProtoMember(1, IsRequired = true)]
	public  int ID{get;set;}
	[ProtoMember(2, IsRequired = true)]
	public  string NAME{get;set;}
	[ProtoMember(3, IsRequired = true)]
	public  string DESCRIPTION{get;set;}
	[ProtoMember(4, IsRequired = true)]
	public  int VALUE1{get;set;}
	[ProtoMember(5, IsRequired = true)]
	public  float VALUE2{get;set;}
	[ProtoMember(6, IsRequired = true)]
	public  string VALUE3{get;set;}
	private int[] _VALUE4;
	[ProtoMember(7, IsRequired = true)]
	public int[] VALUE4{
	        get{
	            if(_VALUE4 == null) 
				{
					_VALUE4 = new int[0];
				}
	            return _VALUE4;
	        }
	        set{ _VALUE4 = value;}
	    }
}

[ProtoContract]
public class SERVER_CONSTANT 
{
	[ProtoMember(1,IsRequired=true)]
	public Dictionary<int,SERVER_CONSTANT_DATA> Para = new Dictionary<int,SERVER_CONSTANT_DATA>();
    public void  AddItem(int id,object item)
    {
	    Para.Add(id, (SERVER_CONSTANT_DATA)item);
    }
}
