/*
 * Protobuf-net response message with no declared fields, serialized as an empty body apart from
 * any kept unknown fields.
 */
using System;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResGameMapSetResProgress")]
	public class CSResGameMapSetResProgress : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
