/*
 * A protobuf-net table of TEACHER_CONDITIONS_DATA rows, tags 1 to 5, stored by int key in
 * TEACHER_CONDITIONS.Para through AddItem. This row has no NAME field, and its int array is never
 * read back as null.
 */
using ProtoBuf;
using System.Collections.Generic;

[ProtoContract]
public class TEACHER_CONDITIONS_DATA 
{
	[ProtoMember(1, IsRequired = true)]
	public  int ID{get;set;}
	[ProtoMember(2, IsRequired = true)]
	public  string DESCRIPTION{get;set;}
	[ProtoMember(3, IsRequired = true)]
	public  int TYPE{get;set;}
	private int[] _CONDITIONS;
	[ProtoMember(4, IsRequired = true)]
	public int[] CONDITIONS{
	        get{
	            if(_CONDITIONS == null) 
				{
					_CONDITIONS = new int[0];
				}
	            return _CONDITIONS;
	        }
	        set{ _CONDITIONS = value;}
	    }
	[ProtoMember(5, IsRequired = true)]
	public  int TEACHER_ID{get;set;}
}

[ProtoContract]
public class TEACHER_CONDITIONS 
{
	[ProtoMember(1,IsRequired=true)]
	public Dictionary<int,TEACHER_CONDITIONS_DATA> Para = new Dictionary<int,TEACHER_CONDITIONS_DATA>();
    public void  AddItem(int id,object item)
    {
	    Para.Add(id, (TEACHER_CONDITIONS_DATA)item);
    }
}
