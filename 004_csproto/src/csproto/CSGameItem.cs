/*
 * Protobuf-net message of four required unsigned integers in fields 1 to 4, with an explicit empty
 * constructor.
 */
using System;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameItem")]
	public class CSGameItem : IExtensible
	{
		public CSGameItem() {}
		
		private uint _ID = default(uint);
		/// <summary>
		/// Required fields carry no default marker, so each is written on every serialize, even
		/// when zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private uint _Count = default(uint);
		/// <summary>
		/// Unsigned varint: any value from 0 to uint.MaxValue, no sign cost, at most five bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Count
		{
			get { return _Count; }
			set { _Count = value; }
		}
		private uint _Status = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Status
		{
			get { return _Status; }
			set { _Status = value; }
		}
		private uint _IsNew = default(uint);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"IsNew", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint IsNew
		{
			get { return _IsNew; }
			set { _IsNew = value; }
		}
		private IExtension extensionObject;
		/// <summary>
		/// Lazy store for unknown fields.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
