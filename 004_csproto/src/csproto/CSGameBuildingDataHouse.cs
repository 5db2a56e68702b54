/*
 * Protobuf-net message of four optional integers in fields 1 to 4, carried as CSGameBuildingData
 * field 7. Each is a plain varint omitted when zero, so after reading, a zero may mean the sender
 * never set it.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSGameBuildingDataHouse")]
	public class CSGameBuildingDataHouse : IExtensible
	{
		/// <summary>
		/// The setter enforces no range; any int, negatives included, is stored and sent as is.
		/// </summary>
		private int _mood = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int mood
		{
			get { return _mood; }
			set { _mood = value; }
		}
		private int _knowledge = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"knowledge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int knowledge
		{
			get { return _knowledge; }
			set { _knowledge = value; }
		}
		private int _health = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"health", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int health
		{
			get { return _health; }
			set { _health = value; }
		}
		private int _happiness = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"happiness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int happiness
		{
			get { return _happiness; }
			set { _happiness = value; }
		}
		private IExtension extensionObject;
		/// <summary>
		/// Backs unknown tags found on read so a later write emits them again.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
