/*
 * Protobuf-net message with one optional integer env id in field 1; CSGameMap holds a list of
 * these in its field 4.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameEnvData")]
	public class CSGameEnvData : IExtensible
	{
		/// <summary>
		/// Zero is never written and reads back as zero.
		/// </summary>
		private int _envId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"envId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int envId
		{
			get { return _envId; }
			set { _envId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
