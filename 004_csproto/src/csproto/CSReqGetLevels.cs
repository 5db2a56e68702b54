/*
 * Protobuf-net message with no declared fields, so it serializes to an empty body unless it kept
 * unknown fields.
 */
using System;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqGetLevels")]
	public class CSReqGetLevels : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
