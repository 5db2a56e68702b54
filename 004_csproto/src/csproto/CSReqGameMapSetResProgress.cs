/*
 * Protobuf-net request message with three optional integers: x and z in fields 1 and 2 and a
 * progress value in field 3.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqGameMapSetResProgress")]
	public class CSReqGameMapSetResProgress : IExtensible
	{
		/// <summary>
		/// Zero coordinates are omitted, so a reader cannot tell a position at zero from an unset
		/// one.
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
		/// <summary>
		/// No range check: any int passes through unchanged.
		/// </summary>
		private int _progress = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int progress
		{
			get { return _progress; }
			set { _progress = value; }
		}
		private IExtension extensionObject;
		/// <summary>
		/// Lazy unknown-field store.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
