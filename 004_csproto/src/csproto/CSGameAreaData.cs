/*
 * Protobuf-net message with one optional integer area id in field 1; CSGameMap holds a list of
 * these.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameAreaData")]
	public class CSGameAreaData : IExtensible
	{
		private int _areaId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"areaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int areaId
		{
			get { return _areaId; }
			set { _areaId = value; }
		}
		private IExtension extensionObject;
		/// <summary>
		/// Keeps unknown fields seen on read so they are written back out.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
