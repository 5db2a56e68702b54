/*
 * Protobuf-net message of two optional integer coordinates, x and z, embedded as
 * CSGameBuildingData field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGamePos")]
	public class CSGamePos : IExtensible
	{
		/// <summary>
		/// A zero coordinate is not written, so the origin serializes to an empty body; a negative
		/// coordinate costs ten bytes as a plain varint.
		/// </summary>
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
