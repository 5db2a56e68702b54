/*
 * Protobuf-net response message holding a repeated list of CSLevelInfo in field 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResGetLevels")]
	public class CSResGetLevels : IExtensible
	{
		/// <summary>
		/// Each level is a length-prefixed element under tag 1; the list is never null and reading
		/// appends into it.
		/// </summary>
		private readonly List<CSLevelInfo> _Levels = new List<CSLevelInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Levels", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<CSLevelInfo> Levels
		{
			get { return _Levels; }
		}
  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
