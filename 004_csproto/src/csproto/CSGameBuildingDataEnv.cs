/*
 * Protobuf-net message of five optional integers, fields 1 to 5, attached to a building as
 * CSGameBuildingData field 8. It carries the three counters of CSGameBuildingDataRes under
 * different tag numbers, plus an env id and a card count; each value is a plain varint left off
 * the wire when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameBuildingDataEnv")]
	public class CSGameBuildingDataEnv : IExtensible
	{
		private int _envId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"envId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int envId
		{
			get { return _envId; }
			set { _envId = value; }
		}
		private int _productionCount = default(int);
		/// <summary>
		/// Tag 2 here but tag 1 in CSGameBuildingDataRes, so reading bytes of one type as the other
		/// misplaces every shared counter.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"productionCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int productionCount
		{
			get { return _productionCount; }
			set { _productionCount = value; }
		}
		private int _productionProgress = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"productionProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int productionProgress
		{
			get { return _productionProgress; }
			set { _productionProgress = value; }
		}
		private int _workPeopleCount = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"workPeopleCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int workPeopleCount
		{
			get { return _workPeopleCount; }
			set { _workPeopleCount = value; }
		}
		private int _buildingCardCount = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buildingCardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int buildingCardCount
		{
			get { return _buildingCardCount; }
			set { _buildingCardCount = value; }
		}
		private IExtension extensionObject;
		/// <summary>
		/// Returns the lazily created store for unrecognised fields; with createIfMissing false it
		/// can return null while nothing has been stored yet.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
