/*
 * Protobuf-net request message carrying one required CSLevelInfo in field 1, written as a
 * length-prefixed nested message.
 */
using System;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqCompleteLevel")]
	public class CSReqCompleteLevel : IExtensible
	{
		public CSReqCompleteLevel() {}
		
		/// <summary>
		/// Starts null; the constructor does not create one.
		/// </summary>
		private CSLevelInfo _Level = default(CSLevelInfo);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CSLevelInfo Level
		{
			get { return _Level; }
			set { _Level = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
