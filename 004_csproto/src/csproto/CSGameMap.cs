/*
 * Protobuf-net message for a map: two integer coordinates, four repeated lists of area, env and
 * building messages, and one more integer in field 7. The lists are created with the object and
 * exposed without setters, so deserialization fills them in place and callers add to them rather
 * than replace them. Integers are left off the wire when zero, while each list element is written
 * as its own field occurrence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameMap")]
	public class CSGameMap : IExtensible
	{
		private int _x = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}
		private int _z = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int z
		{
			get { return _z; }
			set { _z = value; }
		}
		/// <summary>
		/// Never null; reading into an instance that already has entries appends to them, so clear
		/// the list before reusing the object.
		/// </summary>
		private readonly List<CSGameAreaData> _openAreaDatas = new List<CSGameAreaData>();
		[global::ProtoBuf.ProtoMember(3, Name=@"openAreaDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<CSGameAreaData> openAreaDatas
		{
			get { return _openAreaDatas; }
		}
  
		private readonly List<CSGameEnvData> _openEnvDatas = new List<CSGameEnvData>();
		[global::ProtoBuf.ProtoMember(4, Name=@"openEnvDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<CSGameEnvData> openEnvDatas
		{
			get { return _openEnvDatas; }
		}
  
		/// <summary>
		/// Fields 5 and 6 both hold CSGameBuildingData; only the tag number tells a reader which
		/// list an element belongs to.
		/// </summary>
		private readonly List<CSGameBuildingData> _envBuildingDatas = new List<CSGameBuildingData>();
		[global::ProtoBuf.ProtoMember(5, Name=@"envBuildingDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<CSGameBuildingData> envBuildingDatas
		{
			get { return _envBuildingDatas; }
		}
  
		private readonly List<CSGameBuildingData> _buildingDatas = new List<CSGameBuildingData>();
		[global::ProtoBuf.ProtoMember(6, Name=@"buildingDatas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<CSGameBuildingData> buildingDatas
		{
			get { return _buildingDatas; }
		}
  
		/// <summary>
		/// Stored as a 32-bit int, so the value must fit that range.
		/// </summary>
		private int _lastDayTimeStartTimeStamp = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"lastDayTimeStartTimeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int lastDayTimeStartTimeStamp
		{
			get { return _lastDayTimeStartTimeStamp; }
			set { _lastDayTimeStartTimeStamp = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
