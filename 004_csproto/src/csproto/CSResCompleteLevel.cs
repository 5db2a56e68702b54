/*
 * Protobuf-net response message with one required integer result in field 1.
 */
using System;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResCompleteLevel")]
	public class CSResCompleteLevel : IExtensible
	{
		public CSResCompleteLevel() {}
		
		/// <summary>
		/// Required with no default marker, so the result tag is written even when the value is
		/// zero.
		/// </summary>
		private int _Result = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Result
		{
			get { return _Result; }
			set { _Result = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
