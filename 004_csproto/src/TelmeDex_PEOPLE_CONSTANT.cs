/*
 * Defines a protobuf-net table of rows keyed by int. PEOPLE_CONSTANT_DATA holds one row's fields
 * under fixed tags 1 to 8. PEOPLE_CONSTANT collects the rows in Para, which is filled through
 * AddItem and serialized as tag 1.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class PEOPLE_CONSTANT_DATA 
{
	[ProtoMember(1, IsRequired = true)]
	public  int ID{get;set;}
	[ProtoMember(2, IsRequired = true)]
	public  string NAME{get;set;}
	[ProtoMember(3, IsRequired = true)]
	public  string DESCRIPTION{get;set;}
	[ProtoMember(4, IsRequired = true)]
	public  int VALUE{get;set;}
	private int[] _VALUE2;
	[ProtoMember(5, IsRequired = true)]
	public int[] VALUE2{
	        get{
	            if(_VALUE2 == null) 
				{
					_VALUE2 = new int[0];
				}
	            return _VALUE2;
	        }
	        set{ _VALUE2 = value;}
	    }
	[ProtoMember(6, IsRequired = true)]
	public  string ATLAS{get;set;}
	[ProtoMember(7, IsRequired = true)]
	public  string VALUE3{get;set;}
	[ProtoMember(8, IsRequired = true)]
	public  string COMMENT{get;set;}
}

[ProtoContract]
public class PEOPLE_CONSTANT 
{
	[ProtoMember(1,IsRequired=true)]
	public Dictionary<int,PEOPLE_CONSTANT_DATA> Para = new Dictionary<int,PEOPLE_CONSTANT_DATA>();
    public void  AddItem(int id,object item)
    {
	    Para.Add(id, (PEOPLE_CONSTANT_DATA)item);
    }
}
