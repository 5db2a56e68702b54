/*
 * Protobuf-net message for one building: a position sub-message, three integers, a further
 * integer, an optional event sub-message and four optional detail sub-messages of types
 * CSGameBuildingDataRes, CSGameBuildingDataObs, CSGameBuildingDataHouse and CSGameBuildingDataEnv.
 * CSGameMap stores lists of these, so this type links the map to the leaf detail messages. Each
 * integer is a plain varint skipped when zero, and each sub-message is skipped when null, so a
 * reader sees absent and zero or null alike.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameBuildingData")]
	public class CSGameBuildingData : IExtensible
	{
		/// <summary>
		/// Null by default; when set it is written as a length-prefixed nested CSGamePos, and
		/// reading into an existing instance merges incoming fields into the object already held
		/// here.
		/// </summary>
		private CSGamePos _pos = default(CSGamePos);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public CSGamePos pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private int _areaId = default(int);
		/// <summary>
		/// Tag 2 uses a plain varint, so a negative value costs ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"areaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int areaId
		{
			get { return _areaId; }
			set { _areaId = value; }
		}
		private int _prefabId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"prefabId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int prefabId
		{
			get { return _prefabId; }
			set { _prefabId = value; }
		}
		private int _combinationCount = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"combinationCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int combinationCount
		{
			get { return _combinationCount; }
			set { _combinationCount = value; }
		}
		/// <summary>
		/// Numbered 9 though declared fifth; the tag number, not declaration order, is the wire
		/// identity, so renumbering breaks data written earlier while moving or renaming the
		/// property does not.
		/// </summary>
		private int _createTimeStamp = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"createTimeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int createTimeStamp
		{
			get { return _createTimeStamp; }
			set { _createTimeStamp = value; }
		}
		private CSGameBuildingEventData _event_data = default(CSGameBuildingEventData);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"event_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public CSGameBuildingEventData event_data
		{
			get { return _event_data; }
			set { _event_data = value; }
		}
		/// <summary>
		/// Fields 5 through 8 are four independent optional sub-messages; nothing in this class
		/// stops more than one from being set at once.
		/// </summary>
		private CSGameBuildingDataRes _buildingData_res = default(CSGameBuildingDataRes);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buildingData_res", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public CSGameBuildingDataRes buildingData_res
		{
			get { return _buildingData_res; }
			set { _buildingData_res = value; }
		}
		private CSGameBuildingDataObs _buildingData_obs = default(CSGameBuildingDataObs);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"buildingData_obs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public CSGameBuildingDataObs buildingData_obs
		{
			get { return _buildingData_obs; }
			set { _buildingData_obs = value; }
		}
		private CSGameBuildingDataHouse _buildingData_house = default(CSGameBuildingDataHouse);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"buildingData_house", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public CSGameBuildingDataHouse buildingData_house
		{
			get { return _buildingData_house; }
			set { _buildingData_house = value; }
		}
		private CSGameBuildingDataEnv _buildingData_env = default(CSGameBuildingDataEnv);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"buildingData_env", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		public CSGameBuildingDataEnv buildingData_env
		{
			get { return _buildingData_env; }
			set { _buildingData_env = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
