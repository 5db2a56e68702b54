/*
 * Protobuf-net message of four required integers describing one level; CSResGetLevels returns a
 * list of them and CSReqCompleteLevel sends one.
 */
using System;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLevelInfo")]
	public class CSLevelInfo : IExtensible
	{
		public CSLevelInfo() {}
		
		private int _ID = default(int);
		/// <summary>
		/// Required with no default marker, so the value is written even when zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private int _ChapterID = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ChapterID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ChapterID
		{
			get { return _ChapterID; }
			set { _ChapterID = value; }
		}
		private int _Status = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Status
		{
			get { return _Status; }
			set { _Status = value; }
		}
		private int _Star = default(int);
		/// <summary>
		/// Signed varint with no range check; a negative value is accepted and sent as ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Star
		{
			get { return _Star; }
			set { _Star = value; }
		}
		private IExtension extensionObject;
		/// <summary>
		/// Lazy store for unknown tags.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
