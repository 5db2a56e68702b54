/*
 * Carries a best-record result for protobuf-net serialization: score, level, time, rank, maximum
 * combo and mine count. Each property wraps a private field and is tagged with a fixed field
 * number, so those numbers define the wire layout. Unknown fields read from the wire are kept in
 * the extension object through IExtensible.
 */
using System;
using ProtoBuf;

namespace csproto {
   
	[Serializable, ProtoContract(Name=@"CSBestRecord")]
	public class CSBestRecord : IExtensible
	{
		private uint _score;
		private uint _level;
		private float _time;
		private uint _rank;
		private uint _max_combo;
		private uint _mine_count;
		private IExtension extensionObject;

		/// <summary>
		/// IsRequired makes protobuf-net write the field even when it holds its default zero.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"score", DataFormat = DataFormat.TwosComplement)]
		public uint score
		{
			get { return _score; }
			set { _score = value; }
		}

		[ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}

		/// <summary>
		/// Time is written as a fixed-size 32-bit float, while the uint members use TwosComplement,
		/// which is plain varint encoding.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"time", DataFormat = DataFormat.FixedSize)]
		public float time
		{
			get { return _time; }
			set { _time = value; }
		}

		[ProtoMember(4, IsRequired = true, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
		public uint rank
		{
			get { return _rank; }
			set { _rank = value; }
		}

		[ProtoMember(5, IsRequired = true, Name=@"max_combo", DataFormat = DataFormat.TwosComplement)]
		public uint max_combo
		{
			get { return _max_combo; }
			set { _max_combo = value; }
		}

		[ProtoMember(6, IsRequired = true, Name=@"mine_count", DataFormat = DataFormat.TwosComplement)]
		public uint mine_count
		{
			get { return _mine_count; }
			set { _mine_count = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
