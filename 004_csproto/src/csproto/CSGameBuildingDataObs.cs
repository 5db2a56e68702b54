/*
 * Protobuf-net message of three optional integers, fields 1 to 3, carried as CSGameBuildingData
 * field 6; zero values are not written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameBuildingDataObs")]
	public class CSGameBuildingDataObs : IExtensible
	{
		/// <summary>
		/// Held as an int, not a bool, so any value passes through; only zero is dropped from the
		/// wire, and a reader gets zero back for it.
		/// </summary>
		private int _isLock = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"isLock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int isLock
		{
			get { return _isLock; }
			set { _isLock = value; }
		}
		private int _openProgress = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"openProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int openProgress
		{
			get { return _openProgress; }
			set { _openProgress = value; }
		}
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
		/// Lazy store for fields this class does not declare.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
