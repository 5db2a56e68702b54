/*
 * Protobuf-net message of three optional integer counters in fields 1 to 3, carried as
 * CSGameBuildingData field 5.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameBuildingDataRes")]
	public class CSGameBuildingDataRes : IExtensible
	{
		/// <summary>
		/// Tag 1 here; CSGameBuildingDataEnv keeps a counter of the same name at tag 2, so the two
		/// types are not byte compatible.
		/// </summary>
		private int _productionCount = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"productionCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int productionCount
		{
			get { return _productionCount; }
			set { _productionCount = value; }
		}
		private int _productionProgress = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"productionProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int productionProgress
		{
			get { return _productionProgress; }
			set { _productionProgress = value; }
		}
		/// <summary>
		/// Plain varint encoding: zero is skipped, and a negative value takes ten bytes.
		/// </summary>
		private int _workPeopleCount = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"workPeopleCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int workPeopleCount
		{
			get { return _workPeopleCount; }
			set { _workPeopleCount = value; }
		}
		private IExtension extensionObject;
		/// <summary>
		/// Keeps unknown fields across a read and write.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
