/*
 * Defines the response-body envelope for protobuf-net: one class with a nullable reference
 * property for each reply or notification message type, each bound to a fixed protobuf field
 * number by its ProtoMember attribute. On write, the serializer emits each non-null property as a
 * length-prefixed sub-message under its number. On read, it fills only the properties whose
 * numbers appear in the stream and leaves the rest null. Nothing links the members or limits how
 * many are set, so the only sign of what a body carries is which properties are non-null. Field
 * numbers this class does not know are kept in the IExtensible extension object, so re-serializing
 * a received body still writes them.
 */
namespace csproto
{

[global::System.Serializable]
[global::ProtoBuf.ProtoContractAttribute(Name="CSMsgResBody")]
public class CSMsgResBody : global::ProtoBuf.IExtensible
{
		/// <summary>
		/// Holds the raw data for any field number in the stream that no property here claims. It
		/// stays null until GetExtensionObject is asked to create it, and being private it is
		/// reached only through that method.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Every backing field starts at null, which protobuf-net treats as absent, so a fresh body
		/// serializes to zero bytes until a property is set. A new field given a non-null
		/// initializer such as a new instance would instead be written, as an empty sub-message, in
		/// every body.
		/// </summary>
		private CSResHello _Hello = null;
		private CSResAccountLogin _AccLogin = null;
		private CSResAccountRegister _AccRegister = null;
		private CSResAccountLogout _AccLogout = null;
		/// <summary>
		/// _NotifyLogout and _LoginFinish carry the odd numbers 10009 and 10011, while most
		/// neighbours in this range are even. Wire layout depends only on the numbers in the
		/// attributes, not on the order or names of these fields.
		/// </summary>
		private CSNotifyAccountLogout _NotifyLogout = null;
		private CSNotifyLoginFinish _LoginFinish = null;
		private CSNotifyContLoginDays _NotifyContLoginDays = null;
		private CSResContLoginAward _ContLoginAward = null;
		private CSResMonthSignIn _MonthSignIn = null;
		private CSResMonthSignInPackage _MonthSignInPackage = null;
		private CSNotifyMonthSignInInfo _NotifyMonthSignInInfo = null;
		private CSResAccLoginActConfig _AccLoginActConfig = null;
		private CSResGetMonthSignInInfo _GetMonthSignInInfo = null;
		private CSResPay _Pay = null;
		private CSResProtocolError _ProtocolError = null;
		private CSResAccountUpload _UploadPlayerInfo = null;
		private CSResShareGame _ShareGame = null;
		private CSResFinishGuide _FinishGuide = null;
		private CSNotifyTriggerGuide _TriggerGuide = null;
		/// <summary>
		/// _updateCharInfo is the one lower-case name; the Name in its attribute matches it.
		/// Changing either name leaves the binary encoding unchanged, because only the field number
		/// 20000 goes on the wire.
		/// </summary>
		private CSNotifyUpdateGameCharInfo _updateCharInfo = null;
		private CSNotifyUpdatePlayerRankInfo _UpdateRankInfo = null;
		private CSNotifyReceivedCustomMapIncome _ReceivedIncome = null;
		private CSNotifyPassDailyMission _DailyMission = null;
		private CSResShowPlayerInfo _ShowPlayerInfo = null;
		private CSResUpdatePlayerName _UpdatePlayerName = null;
		private CSResCheckPlayerNameVaild _CheckPlayerNameVaild = null;
		private CSResBuyShopItem _BuyShopItem = null;
		private CSResBindingAccount _BindingAccount = null;
		private CSResRankPointRanking _RankPointRanking = null;
		private CSResHottestCustomLevelRanking _HottestCustomLevelRanking = null;
		private CSResReceiveSeasonReward _ReceiveSeasonReward = null;
		private CSResEnterRankSys _EnterRankSys = null;
		private CSResSeasonRankPointRanking _SeasonRankPointRanking = null;
		private CSResReceiveCustomMapReward _ReceiveCustomMapReward = null;
		private CSResReceiveDailyMissionReward _ReceiveDailyMissionReward = null;
		private CSResEnterCustomLevelRankSys _EnterCustomLevelRankSys = null;
		private CSResUpdateMainLevelInfo _UpdateLevelInfo = null;
		private CSResEnterMainLevel _EnterMainLevel = null;
		private CSResHitMonsterInMainLineLevel _HitMonster = null;
		private CSResUpdateAchievementState _UpdateAchievement = null;
		private CSResUpdateAchievementLevel _UpdateAchievementLevel = null;
		private CSResUpdateBuyRecord _UpdateBuyRecord = null;
		private CSResChargeDiamond _ChargeDiamond = null;
		private CSResBuyNewPet _BuyNewPet = null;
		private CSResBuyNewDecoration _BuyNewDecoration = null;
		private CSResUpdatePetDecorations _ChangePetDecoration = null;
		private CSResChangeMainPet _ChangeMainPet = null;
		private CSResWatchAdvertisement _WatchAdvertisement = null;
		private CSResUploadCustomLevel _UploadCustomLevel = null;
		private CSResCheckCustomLevels _CheckCustomLevels = null;
		private CSResEnterCustomLevel _EnterCustomLevel = null;
		private CSResPassCustomLevel _PassCustomLevel = null;
		private CSResLikeCustomMap _LikeCustomMap = null;
		private CSResRunCustomLevel _RunCustomLevel = null;
		private CSResDeleteCustomMap _DeleteCustomMap = null;
		private CSResCheckCanUploadCustomMap _CanUploadCustomMap = null;
		private CSResFailCustomMap _FailCustomMap = null;
		private CSResQuitCustomMap _QuitCustomMap = null;
		private CSResMatchCustomMap _MatchCustomMap = null;
		private CSResCheckCanEnterCustomLevel _CheckCanEnterCustomLevel = null;
		private CSResCalculateCustomMapCompelexity _CalculateCompelexity = null;
		private CSResBuyUploadMapLimit _BuyUploadLimit = null;
		private CSResBuyCustomMapMatching _BuyCustomMapMatching = null;
		/// <summary>
		/// The two bot-related fields sit in the 1000700 block with numbers 1000702 and 1000705,
		/// the highest numbers in the class.
		/// </summary>
		private CSResCreateBotAccount _CreateBotAccount = null;
		private CSResCreateBotCustomMap _CreateBotCustomMap = null;

		/// <summary>
		/// protobuf-net builds an instance through this parameterless constructor before copying
		/// fields in during deserialization. Adding only a constructor with parameters would stop
		/// the type from being created that way.
		/// </summary>
		public CSMsgResBody() {}

	/// <summary>
	/// A sub-message field is length-delimited (wire type 2), so its key is number*8+2: for 10002
	/// that is 80018, which fits in a 3-byte varint. Every number up to 262143 costs 3 key bytes,
	/// which covers the 10000 and 20000 ranges in this class.
	/// </summary>
	[global::ProtoBuf.ProtoMemberAttribute(10002, IsRequired = false, Name="Hello", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResHello))]
		public CSResHello Hello
		{
			get { return _Hello; }
			// Setting this back to null drops field 10002 from the next serialization. Assigning
			// one instance to two properties writes its contents twice, once under each number.
			set { _Hello = value; }
		}
		/// <summary>
		/// DefaultValueAttribute with default of a class type is null, the same as the field
		/// initializer. No non-null value is therefore treated as a default and skipped on write;
		/// only null is skipped.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(10004, IsRequired = false, Name="AccLogin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResAccountLogin))]
		public CSResAccountLogin AccLogin
		{
			// If number 10004 occurs twice in one stream, protobuf-net merges the second
			// sub-message into the instance built from the first rather than replacing it, so
			// repeated fields combine.
			get { return _AccLogin; }
			set { _AccLogin = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(10006, IsRequired = false, Name="AccRegister", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResAccountRegister))]
		public CSResAccountRegister AccRegister
		{
			get { return _AccRegister; }
			set { _AccRegister = value; }
		}
		/// <summary>
		/// AccLogout at 10008 and NotifyLogout at 10009 are adjacent numbers with different message
		/// types. Each number decodes only into the type declared on its own property.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(10008, IsRequired = false, Name="AccLogout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResAccountLogout))]
		public CSResAccountLogout AccLogout
		{
			get { return _AccLogout; }
			set { _AccLogout = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(10009, IsRequired = false, Name="NotifyLogout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSNotifyAccountLogout))]
		public CSNotifyAccountLogout NotifyLogout
		{
			get { return _NotifyLogout; }
			set { _NotifyLogout = value; }
		}
		/// <summary>
		/// LoginFinish at 10011 is declared with a CSNotify type, like NotifyLogout,
		/// NotifyContLoginDays and NotifyMonthSignInInfo in this 10000 range. Nothing in the
		/// envelope separates Notify types from Res types apart from their numbers.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(10011, IsRequired = false, Name="LoginFinish", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSNotifyLoginFinish))]
		public CSNotifyLoginFinish LoginFinish
		{
			get { return _LoginFinish; }
			set { _LoginFinish = value; }
		}
		/// <summary>
		/// The 10000 range has gaps (10012–10016, 10018, and so on). A number that no property
		/// claims here is not an error: its data goes to the extension object.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(10017, IsRequired = false, Name="NotifyContLoginDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSNotifyContLoginDays))]
		public CSNotifyContLoginDays NotifyContLoginDays
		{
			get { return _NotifyContLoginDays; }
			set { _NotifyContLoginDays = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(10019, IsRequired = false, Name="ContLoginAward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResContLoginAward))]
		public CSResContLoginAward ContLoginAward
		{
			get { return _ContLoginAward; }
			set { _ContLoginAward = value; }
		}
		/// <summary>
		/// When deserializing into an existing body, for example by merging, properties whose
		/// numbers are absent from the stream keep their previous values. Reusing an instance
		/// therefore requires setting unwanted members to null first.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(10024, IsRequired = false, Name="MonthSignIn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResMonthSignIn))]
		public CSResMonthSignIn MonthSignIn
		{
			get { return _MonthSignIn; }
			set { _MonthSignIn = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(10026, IsRequired = false, Name="MonthSignInPackage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResMonthSignInPackage))]
		public CSResMonthSignInPackage MonthSignInPackage
		{
			get { return _MonthSignInPackage; }
			set { _MonthSignInPackage = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(10027, IsRequired = false, Name="NotifyMonthSignInInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSNotifyMonthSignInInfo))]
		public CSNotifyMonthSignInInfo NotifyMonthSignInInfo
		{
			get { return _NotifyMonthSignInInfo; }
			set { _NotifyMonthSignInInfo = value; }
		}
		/// <summary>
		/// AccLoginActConfig at 10033 follows the same pattern: a null default, not required, and
		/// one length-prefixed sub-message when set.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(10033, IsRequired = false, Name="AccLoginActConfig", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResAccLoginActConfig))]
		public CSResAccLoginActConfig AccLoginActConfig
		{
			get { return _AccLoginActConfig; }
			set { _AccLoginActConfig = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(10046, IsRequired = false, Name="GetMonthSignInInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResGetMonthSignInInfo))]
		public CSResGetMonthSignInInfo GetMonthSignInInfo
		{
			get { return _GetMonthSignInInfo; }
			set { _GetMonthSignInInfo = value; }
		}
		/// <summary>
		/// Pay at 10048 and ProtocolError at 10049 are adjacent. Because nothing clears the other
		/// properties, a body can carry a ProtocolError alongside any reply that was also set.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(10048, IsRequired = false, Name="Pay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResPay))]
		public CSResPay Pay
		{
			get { return _Pay; }
			set { _Pay = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(10049, IsRequired = false, Name="ProtocolError", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResProtocolError))]
		public CSResProtocolError ProtocolError
		{
			get { return _ProtocolError; }
			set { _ProtocolError = value; }
		}
		/// <summary>
		/// The property name UploadPlayerInfo and its type CSResAccountUpload differ; the
		/// serializer binds by the number 10053 and the declared type, not by either name.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(10053, IsRequired = false, Name="UploadPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResAccountUpload))]
		public CSResAccountUpload UploadPlayerInfo
		{
			get { return _UploadPlayerInfo; }
			set { _UploadPlayerInfo = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(10065, IsRequired = false, Name="ShareGame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResShareGame))]
		public CSResShareGame ShareGame
		{
			get { return _ShareGame; }
			set { _ShareGame = value; }
		}
		/// <summary>
		/// FinishGuide at 10067 and TriggerGuide at 10069 close the even/odd run of the 10000
		/// range; the later auto-properties resume it at 10071.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(10067, IsRequired = false, Name="FinishGuide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResFinishGuide))]
		public CSResFinishGuide FinishGuide
		{
			get { return _FinishGuide; }
			set { _FinishGuide = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(10069, IsRequired = false, Name="TriggerGuide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSNotifyTriggerGuide))]
		public CSNotifyTriggerGuide TriggerGuide
		{
			get { return _TriggerGuide; }
			set { _TriggerGuide = value; }
		}
		/// <summary>
		/// Field 20000 opens a second range of four numbers, 20000–20003, whose types are all named
		/// CSNotify. Its key is 20000*8+2 = 160002, which still takes 3 bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(20000, IsRequired = false, Name="updateCharInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSNotifyUpdateGameCharInfo))]
		public CSNotifyUpdateGameCharInfo updateCharInfo
		{
			get { return _updateCharInfo; }
			set { _updateCharInfo = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(20001, IsRequired = false, Name="UpdateRankInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSNotifyUpdatePlayerRankInfo))]
		public CSNotifyUpdatePlayerRankInfo UpdateRankInfo
		{
			get { return _UpdateRankInfo; }
			set { _UpdateRankInfo = value; }
		}
		/// <summary>
		/// ReceivedIncome at 20002 and DailyMission at 20003 complete the 20000 range; any new
		/// number placed here must avoid those four.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(20002, IsRequired = false, Name="ReceivedIncome", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSNotifyReceivedCustomMapIncome))]
		public CSNotifyReceivedCustomMapIncome ReceivedIncome
		{
			get { return _ReceivedIncome; }
			set { _ReceivedIncome = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(20003, IsRequired = false, Name="DailyMission", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSNotifyPassDailyMission))]
		public CSNotifyPassDailyMission DailyMission
		{
			get { return _DailyMission; }
			set { _DailyMission = value; }
		}
		/// <summary>
		/// From 1000001 on, the key is at least 1000001*8+2 = 8000010, above the 3-byte limit of
		/// 2097151, so each of these members costs a 4-byte key. Four bytes hold numbers up to
		/// 33554431.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000001, IsRequired = false, Name="ShowPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResShowPlayerInfo))]
		public CSResShowPlayerInfo ShowPlayerInfo
		{
			get { return _ShowPlayerInfo; }
			set { _ShowPlayerInfo = value; }
		}
		/// <summary>
		/// The block from 1000001 to 1000009 uses odd numbers in steps of 2, unlike the even
		/// numbers of the blocks that follow.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000003, IsRequired = false, Name="UpdatePlayerName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResUpdatePlayerName))]
		public CSResUpdatePlayerName UpdatePlayerName
		{
			get { return _UpdatePlayerName; }
			set { _UpdatePlayerName = value; }
		}
		/// <summary>
		/// The property and type keep the spelling CheckPlayerNameVaild. Renaming the property
		/// would not change the encoding, but the type name is also used wherever that message is
		/// defined.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000005, IsRequired = false, Name="CheckPlayerNameVaild", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResCheckPlayerNameVaild))]
		public CSResCheckPlayerNameVaild CheckPlayerNameVaild
		{
			get { return _CheckPlayerNameVaild; }
			set { _CheckPlayerNameVaild = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000007, IsRequired = false, Name="BuyShopItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResBuyShopItem))]
		public CSResBuyShopItem BuyShopItem
		{
			get { return _BuyShopItem; }
			set { _BuyShopItem = value; }
		}
		/// <summary>
		/// BindingAccount at 1000009 uses the type CSResBindingAccount. This is a different type
		/// and number from ResBindAccount further down, so one cannot be read as the other.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000009, IsRequired = false, Name="BindingAccount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResBindingAccount))]
		public CSResBindingAccount BindingAccount
		{
			get { return _BindingAccount; }
			set { _BindingAccount = value; }
		}
		/// <summary>
		/// The 1000100 block holds the ranking and season members, mostly on even numbers from
		/// 1000102 to 1000122, with gaps at 1000110, 1000118 and 1000120.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000102, IsRequired = false, Name="RankPointRanking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResRankPointRanking))]
		public CSResRankPointRanking RankPointRanking
		{
			get { return _RankPointRanking; }
			set { _RankPointRanking = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000104, IsRequired = false, Name="HottestCustomLevelRanking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResHottestCustomLevelRanking))]
		public CSResHottestCustomLevelRanking HottestCustomLevelRanking
		{
			get { return _HottestCustomLevelRanking; }
			set { _HottestCustomLevelRanking = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000106, IsRequired = false, Name="ReceiveSeasonReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResReceiveSeasonReward))]
		public CSResReceiveSeasonReward ReceiveSeasonReward
		{
			get { return _ReceiveSeasonReward; }
			set { _ReceiveSeasonReward = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000108, IsRequired = false, Name="EnterRankSys", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResEnterRankSys))]
		public CSResEnterRankSys EnterRankSys
		{
			get { return _EnterRankSys; }
			set { _EnterRankSys = value; }
		}
		/// <summary>
		/// SeasonRankPointRanking at 1000112 skips 1000110. That number is unclaimed here, so data
		/// sent under it would land in the extension object.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000112, IsRequired = false, Name="SeasonRankPointRanking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResSeasonRankPointRanking))]
		public CSResSeasonRankPointRanking SeasonRankPointRanking
		{
			get { return _SeasonRankPointRanking; }
			set { _SeasonRankPointRanking = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000114, IsRequired = false, Name="ReceiveCustomMapReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResReceiveCustomMapReward))]
		public CSResReceiveCustomMapReward ReceiveCustomMapReward
		{
			get { return _ReceiveCustomMapReward; }
			set { _ReceiveCustomMapReward = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000116, IsRequired = false, Name="ReceiveDailyMissionReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResReceiveDailyMissionReward))]
		public CSResReceiveDailyMissionReward ReceiveDailyMissionReward
		{
			get { return _ReceiveDailyMissionReward; }
			set { _ReceiveDailyMissionReward = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000122, IsRequired = false, Name="EnterCustomLevelRankSys", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResEnterCustomLevelRankSys))]
		public CSResEnterCustomLevelRankSys EnterCustomLevelRankSys
		{
			get { return _EnterCustomLevelRankSys; }
			set { _EnterCustomLevelRankSys = value; }
		}
		/// <summary>
		/// The 1000200 block here runs 1000202–1000206 and continues with PassStoryLevel and
		/// SpendCoinGetAnswer at 1000208 and 1000210 below. Declaration order does not matter,
		/// because protobuf-net orders members by field number.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000202, IsRequired = false, Name="UpdateLevelInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResUpdateMainLevelInfo))]
		public CSResUpdateMainLevelInfo UpdateLevelInfo
		{
			get { return _UpdateLevelInfo; }
			set { _UpdateLevelInfo = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000204, IsRequired = false, Name="EnterMainLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResEnterMainLevel))]
		public CSResEnterMainLevel EnterMainLevel
		{
			get { return _EnterMainLevel; }
			set { _EnterMainLevel = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000206, IsRequired = false, Name="HitMonster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResHitMonsterInMainLineLevel))]
		public CSResHitMonsterInMainLineLevel HitMonster
		{
			get { return _HitMonster; }
			set { _HitMonster = value; }
		}
		/// <summary>
		/// The 1000300 block has only two members, 1000302 and 1000304, both about achievements.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000302, IsRequired = false, Name="UpdateAchievement", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResUpdateAchievementState))]
		public CSResUpdateAchievementState UpdateAchievement
		{
			get { return _UpdateAchievement; }
			set { _UpdateAchievement = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000304, IsRequired = false, Name="UpdateAchievementLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResUpdateAchievementLevel))]
		public CSResUpdateAchievementLevel UpdateAchievementLevel
		{
			get { return _UpdateAchievementLevel; }
			set { _UpdateAchievementLevel = value; }
		}
		/// <summary>
		/// The 1000400 block has UpdateBuyRecord at 1000402 and ChargeDiamond at 1000404.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000402, IsRequired = false, Name="UpdateBuyRecord", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResUpdateBuyRecord))]
		public CSResUpdateBuyRecord UpdateBuyRecord
		{
			get { return _UpdateBuyRecord; }
			set { _UpdateBuyRecord = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000404, IsRequired = false, Name="ChargeDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResChargeDiamond))]
		public CSResChargeDiamond ChargeDiamond
		{
			get { return _ChargeDiamond; }
			set { _ChargeDiamond = value; }
		}
		/// <summary>
		/// The 1000500 block runs even numbers 1000502–1000510 for the pet, decoration and
		/// advertisement members.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000502, IsRequired = false, Name="BuyNewPet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResBuyNewPet))]
		public CSResBuyNewPet BuyNewPet
		{
			get { return _BuyNewPet; }
			set { _BuyNewPet = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000504, IsRequired = false, Name="BuyNewDecoration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResBuyNewDecoration))]
		public CSResBuyNewDecoration BuyNewDecoration
		{
			get { return _BuyNewDecoration; }
			set { _BuyNewDecoration = value; }
		}
		/// <summary>
		/// The property is ChangePetDecoration while the type is CSResUpdatePetDecorations; code
		/// that looks this reply up must use the property name.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000506, IsRequired = false, Name="ChangePetDecoration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResUpdatePetDecorations))]
		public CSResUpdatePetDecorations ChangePetDecoration
		{
			get { return _ChangePetDecoration; }
			set { _ChangePetDecoration = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000508, IsRequired = false, Name="ChangeMainPet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResChangeMainPet))]
		public CSResChangeMainPet ChangeMainPet
		{
			get { return _ChangeMainPet; }
			set { _ChangeMainPet = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000510, IsRequired = false, Name="WatchAdvertisement", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResWatchAdvertisement))]
		public CSResWatchAdvertisement WatchAdvertisement
		{
			get { return _WatchAdvertisement; }
			set { _WatchAdvertisement = value; }
		}
		/// <summary>
		/// The 1000600 block is the longest, with even numbers from 1000602 to 1000630 and
		/// CustomMapCapture at 1000632 further down.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000602, IsRequired = false, Name="UploadCustomLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResUploadCustomLevel))]
		public CSResUploadCustomLevel UploadCustomLevel
		{
			get { return _UploadCustomLevel; }
			set { _UploadCustomLevel = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000604, IsRequired = false, Name="CheckCustomLevels", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResCheckCustomLevels))]
		public CSResCheckCustomLevels CheckCustomLevels
		{
			get { return _CheckCustomLevels; }
			set { _CheckCustomLevels = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000606, IsRequired = false, Name="EnterCustomLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResEnterCustomLevel))]
		public CSResEnterCustomLevel EnterCustomLevel
		{
			get { return _EnterCustomLevel; }
			set { _EnterCustomLevel = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000608, IsRequired = false, Name="PassCustomLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResPassCustomLevel))]
		public CSResPassCustomLevel PassCustomLevel
		{
			get { return _PassCustomLevel; }
			set { _PassCustomLevel = value; }
		}
		/// <summary>
		/// LikeCustomMap at 1000610 stands between PassCustomLevel and RunCustomLevel, in the same
		/// steps of 2 as the rest of the block.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000610, IsRequired = false, Name="LikeCustomMap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResLikeCustomMap))]
		public CSResLikeCustomMap LikeCustomMap
		{
			get { return _LikeCustomMap; }
			set { _LikeCustomMap = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000612, IsRequired = false, Name="RunCustomLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResRunCustomLevel))]
		public CSResRunCustomLevel RunCustomLevel
		{
			get { return _RunCustomLevel; }
			set { _RunCustomLevel = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000614, IsRequired = false, Name="DeleteCustomMap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResDeleteCustomMap))]
		public CSResDeleteCustomMap DeleteCustomMap
		{
			get { return _DeleteCustomMap; }
			set { _DeleteCustomMap = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000616, IsRequired = false, Name="CanUploadCustomMap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResCheckCanUploadCustomMap))]
		public CSResCheckCanUploadCustomMap CanUploadCustomMap
		{
			get { return _CanUploadCustomMap; }
			set { _CanUploadCustomMap = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000618, IsRequired = false, Name="FailCustomMap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResFailCustomMap))]
		public CSResFailCustomMap FailCustomMap
		{
			get { return _FailCustomMap; }
			set { _FailCustomMap = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000620, IsRequired = false, Name="QuitCustomMap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResQuitCustomMap))]
		public CSResQuitCustomMap QuitCustomMap
		{
			get { return _QuitCustomMap; }
			set { _QuitCustomMap = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000622, IsRequired = false, Name="MatchCustomMap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResMatchCustomMap))]
		public CSResMatchCustomMap MatchCustomMap
		{
			get { return _MatchCustomMap; }
			set { _MatchCustomMap = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000624, IsRequired = false, Name="CheckCanEnterCustomLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResCheckCanEnterCustomLevel))]
		public CSResCheckCanEnterCustomLevel CheckCanEnterCustomLevel
		{
			get { return _CheckCanEnterCustomLevel; }
			set { _CheckCanEnterCustomLevel = value; }
		}
		/// <summary>
		/// The property and type keep the spelling Compelexity, as written.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000626, IsRequired = false, Name="CalculateCompelexity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResCalculateCustomMapCompelexity))]
		public CSResCalculateCustomMapCompelexity CalculateCompelexity
		{
			get { return _CalculateCompelexity; }
			set { _CalculateCompelexity = value; }
		}
		[global::ProtoBuf.ProtoMemberAttribute(1000628, IsRequired = false, Name="BuyUploadLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResBuyUploadMapLimit))]
		public CSResBuyUploadMapLimit BuyUploadLimit
		{
			get { return _BuyUploadLimit; }
			set { _BuyUploadLimit = value; }
		}
		/// <summary>
		/// BuyCustomMapMatching at 1000630 is the last number in this block among the backed
		/// properties; 1000632 is used below, so the next free even number is 1000634.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000630, IsRequired = false, Name="BuyCustomMapMatching", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResBuyCustomMapMatching))]
		public CSResBuyCustomMapMatching BuyCustomMapMatching
		{
			get { return _BuyCustomMapMatching; }
			set { _BuyCustomMapMatching = value; }
		}
		/// <summary>
		/// The 1000700 block has 1000702 here and 1000705 next, breaking the step of 2 used
		/// elsewhere.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000702, IsRequired = false, Name="CreateBotAccount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResCreateBotAccount))]
		public CSResCreateBotAccount CreateBotAccount
		{
			get { return _CreateBotAccount; }
			set { _CreateBotAccount = value; }
		}
		/// <summary>
		/// CreateBotCustomMap at 1000705 is the highest field number in the class; a new number
		/// must not repeat any number used here, because protobuf-net rejects a type with two
		/// members on one number.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1000705, IsRequired = false, Name="CreateBotCustomMap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(CSResCreateBotCustomMap))]
		public CSResCreateBotCustomMap CreateBotCustomMap
		{
			get { return _CreateBotCustomMap; }
			set { _CreateBotCustomMap = value; }
		}

		// Replies the game reads that the envelope lacked: each is its request's tag + 1; ResBindAccount,
		// whose request the client does not send, takes 10083 and leaves 10082 to that request.
		[global::ProtoBuf.ProtoMember(10071, IsRequired = false, Name=@"Sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CSResSign Sign { get; set; }
		/// <summary>
		/// These auto-properties have no DefaultValueAttribute and no initializer, but as reference
		/// types they still default to null, so unset ones are left out of the output just like the
		/// backed properties above.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10073, IsRequired = false, Name=@"SaveGameRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CSResSaveGameRecord SaveGameRecord { get; set; }
		/// <summary>
		/// StartLevelGame at 10075 uses DataFormat.Default while the backed properties above
		/// declare TwosComplement; both kinds are reference-typed sub-messages under their own
		/// numbers.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10075, IsRequired = false, Name=@"StartLevelGame", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CSResStartLevelGame StartLevelGame { get; set; }
		[global::ProtoBuf.ProtoMember(10077, IsRequired = false, Name=@"UpdateMilestone", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CSResUpdateMilestone UpdateMilestone { get; set; }
		/// <summary>
		/// UpdateLevelRecord at 10079 belongs to the 10000 range; its neighbour UpdateLevelInfo at
		/// 1000202 is a different type and number, despite the similar name.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10079, IsRequired = false, Name=@"UpdateLevelRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CSResUpdateLevelRecord UpdateLevelRecord { get; set; }
		[global::ProtoBuf.ProtoMember(10081, IsRequired = false, Name=@"LevelUseTimeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CSResLevelUseTimeList LevelUseTimeList { get; set; }
		/// <summary>
		/// ResBindAccount at 10083 is separate from BindingAccount at 1000009, with its own type
		/// CSResBindAccount. Setting one does not set the other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10083, IsRequired = false, Name=@"ResBindAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CSResBindAccount ResBindAccount { get; set; }
		/// <summary>
		/// PassStoryLevel at 1000208 and SpendCoinGetAnswer at 1000210 extend the 1000200 block
		/// declared higher up.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1000208, IsRequired = false, Name=@"PassStoryLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CSResPassStoryLevel PassStoryLevel { get; set; }
		/// <summary>
		/// The property is SpendCoinGetAnswer while its type is CSResSpendCoinsGetAnswer.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1000210, IsRequired = false, Name=@"SpendCoinGetAnswer", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CSResSpendCoinsGetAnswer SpendCoinGetAnswer { get; set; }
		/// <summary>
		/// CustomMapCapture at 1000632 continues the 1000600 block right after BuyCustomMapMatching
		/// at 1000630, and like every member from 1000001 on it costs a 4-byte key.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1000632, IsRequired = false, Name=@"CustomMapCapture", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public CSResCustomMapCapture CustomMapCapture { get; set; }

		/// <summary>
		/// This is an explicit interface implementation, so it can be called only through an
		/// IExtensible reference. protobuf-net asks it, with createIfMissing true, for a place to
		/// store data from unclaimed field numbers while reading, and checks it again when writing
		/// so that stored data is sent back out.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// The field is passed by ref so that the first call with createIfMissing true can
			// store a new extension in extensionObject. With false and nothing stored, the call
			// returns null and leaves the field null.
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
}
}
