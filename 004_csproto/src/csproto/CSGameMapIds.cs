/*
 * Protobuf-net message holding one repeated integer list of open building ids in field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameMapIds")]
	public class CSGameMapIds : IExtensible
	{
		/// <summary>
		/// Not packed: each id is written with its own tag, and reading appends into the existing
		/// list.
		/// </summary>
		private readonly List<int> _openBuildingIds = new List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"openBuildingIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> openBuildingIds
		{
			get { return _openBuildingIds; }
		}
  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
