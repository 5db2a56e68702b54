/*
 * Declares message contracts for protobuf-net. CSReqHello and CSResHello each carry a single
 * number, CSLoginNotifyInfo wraps two more contracts as sub-messages, and CSDeviceInfo is a flat
 * record of numbers, strings and one float. Each class holds one private backing field per value,
 * exposed through a property whose ProtoMember attribute sets the field number, the encoding and
 * that the value is always written. Each class also keeps an extension store, so field numbers it
 * does not declare are kept when it is read and written back out when it is serialized again.
 */
using System;
using ProtoBuf;

namespace csproto
{
	/// <summary>
	/// Only field numbers identify values in the bytes. The contract and member Name strings matter
	/// only when protobuf-net produces a .proto schema, so renaming a class or property leaves the
	/// encoding unchanged.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CSReqHello")]
	public class CSReqHello : global::ProtoBuf.IExtensible
	{
		public CSReqHello() {}

		private int _Reserve;
		/// <summary>
		/// ZigZag maps 0, -1, 1, -2 to 0, 1, 2, 3 before varint packing, so a Reserve of 5 is sent
		/// as 10. The peer must read this field as sint32, or it gets the doubled value. Because
		/// the field is required, a Reserve of 0 is still written.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Reserve", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int Reserve
		{
			get { return _Reserve; }
			set { _Reserve = value; }
		}
		/// <summary>
		/// Starts null. Extensible.GetExtensionObject creates the store only when createIfMissing
		/// is true, which happens when the deserializer meets a field number this class does not
		/// declare.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// This is an explicit interface implementation, so the method can be reached only through
		/// an IExtensible reference, not through the class itself.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CSResHello")]
	public class CSResHello : global::ProtoBuf.IExtensible
	{
		public CSResHello() {}

		/// <summary>
		/// As a plain varint, 300 becomes the bytes 0xAC 0x02. Values up to 127 take one byte and
		/// uint.MaxValue takes five.
		/// </summary>
		private uint _SvrTime;
		/// <summary>
		/// TwosComplement writes the uint as a plain varint, so the server's schema declares this
		/// field as uint32. ZigZag (sint32) is for signed types only: protobuf-net 2.4.4 throws on it
		/// for a uint.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"SvrTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint SvrTime
		{
			get { return _SvrTime; }
			set { _SvrTime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CSContinueLoginInfo")]
	public class CSContinueLoginInfo : global::ProtoBuf.IExtensible
	{
		public CSContinueLoginInfo() {}

		private uint _ActivityID;
		/// <summary>
		/// ActivityID is a uint sent as a plain varint. As with SvrTime, the peer must treat the field
		/// as uint32.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ActivityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ActivityID
		{
			get { return _ActivityID; }
			set { _ActivityID = value; }
		}
		/// <summary>
		/// Days is signed and ZigZag-encoded, while ActivityID beside it is unsigned and plain, so
		/// the peer needs sint32 for field 2 and uint32 for field 1 of the same message.
		/// </summary>
		private int _Days;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"Days", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int Days
		{
			get { return _Days; }
			set { _Days = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	
	/// <summary>
	/// All six fields are required, so a freshly constructed instance still serializes every field,
	/// each as zero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CSMonthSignInInfo")]
	public class CSMonthSignInInfo : global::ProtoBuf.IExtensible
	{
		public CSMonthSignInInfo() {}

		private int _Month;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"Month", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int Month
		{
			get { return _Month; }
			set { _Month = value; }
		}
		private int _IsSignIn;
		/// <summary>
		/// The flag is an int rather than a bool, and nothing here limits it to 0 or 1: any int
		/// value is encoded as it stands.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"IsSignIn", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int IsSignIn
		{
			get { return _IsSignIn; }
			set { _IsSignIn = value; }
		}
		private int _SignInDays;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"SignInDays", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int SignInDays
		{
			get { return _SignInDays; }
			set { _SignInDays = value; }
		}
		private int _ReSignInTimesToday;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"ReSignInTimesToday", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int ReSignInTimesToday
		{
			get { return _ReSignInTimesToday; }
			set { _ReSignInTimesToday = value; }
		}
		private int _ReSignInTimesMonth;
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"ReSignInTimesMonth", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int ReSignInTimesMonth
		{
			get { return _ReSignInTimesMonth; }
			set { _ReSignInTimesMonth = value; }
		}
		private uint _PackageReward;
		/// <summary>
		/// PackageReward is a uint sent as a plain varint, like the other unsigned fields in these
		/// contracts.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"PackageReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint PackageReward
		{
			get { return _PackageReward; }
			set { _PackageReward = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	
	/// <summary>
	/// Each nested contract is written as a length-prefixed block under its field number, holding
	/// that contract's own encoded fields.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CSLoginNotifyInfo")]
	public class CSLoginNotifyInfo : global::ProtoBuf.IExtensible
	{
		public CSLoginNotifyInfo() {}

		/// <summary>
		/// Nothing in this class creates the nested objects, so both start null and must be
		/// assigned before the message is built for sending.
		/// </summary>
		private CSContinueLoginInfo _ContinueLoginInfo;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"ContinueLoginInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CSContinueLoginInfo ContinueLoginInfo
		{
			get { return _ContinueLoginInfo; }
			set { _ContinueLoginInfo = value; }
		}
		private CSMonthSignInInfo _MonthSignInInfo;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"MonthSignInInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CSMonthSignInInfo MonthSignInInfo
		{
			get { return _MonthSignInInfo; }
			set { _MonthSignInInfo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	
	/// <summary>
	/// Fields are numbered 1 to 15 in declaration order. Ints use ZigZag, strings and the uint
	/// Memory use their default and plain-varint forms, and Density is the only fixed-width value.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"CSDeviceInfo")]
	public class CSDeviceInfo : global::ProtoBuf.IExtensible
	{
		public CSDeviceInfo() {}

		private int _NetworkType;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"NetworkType", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int NetworkType
		{
			get { return _NetworkType; }
			set { _NetworkType = value; }
		}
		private int _OperatorsType;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"OperatorsType", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int OperatorsType
		{
			get { return _OperatorsType; }
			set { _OperatorsType = value; }
		}
		private int _ScreenWidth;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"ScreenWidth", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int ScreenWidth
		{
			get { return _ScreenWidth; }
			set { _ScreenWidth = value; }
		}
		private int _ScreenHight;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"ScreenHight", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int ScreenHight
		{
			get { return _ScreenHight; }
			set { _ScreenHight = value; }
		}
		private float _Density;
		/// <summary>
		/// FixedSize writes the float as four little-endian IEEE 754 bytes after the tag 0x2D
		/// (field 5, wire type 5). Both 0f and 1.5f cost the same four bytes, and the peer must
		/// declare the field as float.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"Density", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float Density
		{
			get { return _Density; }
			set { _Density = value; }
		}
		private string _SystemHardWare;
		/// <summary>
		/// A string goes out as a tag, a varint byte count and UTF-8 bytes. For field 6, a
		/// three-letter ASCII value is 0x32, 0x03 and then the three letters.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"SystemHardWare", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string SystemHardWare
		{
			get { return _SystemHardWare; }
			set { _SystemHardWare = value; }
		}
		private string _CpuHardware;
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name=@"CpuHardware", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string CpuHardware
		{
			get { return _CpuHardware; }
			set { _CpuHardware = value; }
		}
		private uint _Memory;
		/// <summary>
		/// Memory is a uint sent as a plain varint. The peer must decode it as uint32.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name=@"Memory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Memory
		{
			get { return _Memory; }
			set { _Memory = value; }
		}
		private string _GLRender;
		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true, Name=@"GLRender", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string GLRender
		{
			get { return _GLRender; }
			set { _GLRender = value; }
		}
		private string _GLVersion;
		[global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = true, Name=@"GLVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string GLVersion
		{
			get { return _GLVersion; }
			set { _GLVersion = value; }
		}
		private string _SystemSoftware;
		[global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = true, Name=@"SystemSoftware", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string SystemSoftware
		{
			get { return _SystemSoftware; }
			set { _SystemSoftware = value; }
		}
		private int _DeviceType;
		/// <summary>
		/// Signed and ZigZag-encoded like the other ints here, so a DeviceType of 2 travels as 4.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = true, Name=@"DeviceType", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int DeviceType
		{
			get { return _DeviceType; }
			set { _DeviceType = value; }
		}
		private int _ConnectType;
		[global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = true, Name=@"ConnectType", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int ConnectType
		{
			get { return _ConnectType; }
			set { _ConnectType = value; }
		}
		private string _PayToken;
		[global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = true, Name=@"PayToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string PayToken
		{
			get { return _PayToken; }
			set { _PayToken = value; }
		}
		private string _PF;
		[global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = true, Name=@"PF", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string PF
		{
			get { return _PF; }
			set { _PF = value; }
		}
		/// <summary>
		/// This store is separate for each instance, so unknown fields read into one message are
		/// not shared with any other message.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
