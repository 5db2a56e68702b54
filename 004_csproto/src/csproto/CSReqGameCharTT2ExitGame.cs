/*
 * Protobuf-net message with no declared fields; its body is empty apart from any unknown fields it
 * kept.
 */
using System;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqGameCharTT2ExitGame")]
	public class CSReqGameCharTT2ExitGame : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
