/*
 * Protobuf-net response message with four optional integers, a level, an exp and two counts, plus
 * a repeated list of CSGameShopItem in field 5. Integers are plain varints left off the wire when
 * zero; the list exists from construction and has no setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
		
namespace csproto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResGameCharTT2AddExp")]
	public class CSResGameCharTT2AddExp : IExtensible
	{
		public CSResGameCharTT2AddExp() {}
		
		/// <summary>
		/// A zero level is omitted, so a reader gets zero both when zero was sent and when nothing
		/// was sent.
		/// </summary>
		private int _level = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _exp = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private int _businessmanCount = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"businessmanCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int businessmanCount
		{
			get { return _businessmanCount; }
			set { _businessmanCount = value; }
		}
		private int _buffBuildingCount = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buffBuildingCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int buffBuildingCount
		{
			get { return _buffBuildingCount; }
			set { _buffBuildingCount = value; }
		}
		/// <summary>
		/// Reading into a reused instance appends new entries after old ones; clear it first to
		/// hold only the latest response.
		/// </summary>
		private readonly List<CSGameShopItem> _newShopItems = new List<CSGameShopItem>();
		[global::ProtoBuf.ProtoMember(5, Name=@"newShopItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<CSGameShopItem> newShopItems
		{
			get { return _newShopItems; }
		}
  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
