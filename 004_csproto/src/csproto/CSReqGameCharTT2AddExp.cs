/*
 * Protobuf-net request message with one optional integer exp amount in field 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqGameCharTT2AddExp")]
	public class CSReqGameCharTT2AddExp : IExtensible
	{
		/// <summary>
		/// A zero amount is omitted on write, leaving an empty message body; negatives encode as
		/// ten-byte varints.
		/// </summary>
		private int _exp = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
