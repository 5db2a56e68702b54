/*
 * Defines the request envelope a client fills in before it sends a message to the server. The
 * envelope has one optional protobuf submessage slot per request kind, and protobuf-net attributes
 * bind each slot to its own field tag. A sender creates a CSMsgReqBody and sets the slot for its
 * request. A null slot writes no bytes, so the tags present on the wire show which requests the
 * message carries. At type initialization, CSProtoExtension reads these tags through the
 * protobuf-net runtime model and maps each slot's type to its tag. Its Construct method then fills
 * a slot when given only that type. Fields whose tags match no slot are kept in the extension
 * object at the end of the class, so they survive a read followed by a write.
 */
using System;
using ProtoBuf;
using scg = global::System.Collections.Generic;
namespace csproto {
  #region Messages
  /// <summary>
  /// The explicit contract Name keeps the schema name fixed even if the C# class is renamed. The
  /// tag numbers decide the binary layout, not the property names. Nothing here limits a body to
  /// one filled slot: every non-null slot is written. Construct fills one slot and leaves the
  /// others as they were.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSMsgReqBody")]
  public class CSMsgReqBody : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Every slot starts null, which is also the value its DefaultValue attribute declares. A
    /// freshly built body therefore serializes to zero bytes until some slot is set.
    /// </summary>
    private CSReqHello _Hello = null;

    /// <summary>
    /// Tag 10001 opens the low range. A length-delimited field's key is (tag &lt;&lt; 3) | 2, which
    /// here is 80010. That value lies between 2^14 and 2^21, so the key takes three varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10001, IsRequired = false, Name=@"Hello", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqHello))]
    public CSReqHello Hello {
      // After deserialization this stays null when tag 10001 was absent from the received bytes.
      // It is filled only when that tag was present, so check for null before use.
      get { return _Hello; }
      set { _Hello = value; }
    }
    private CSReqAccountLogin _AccLogin = null;

    /// <summary>
    /// Low-range tags step by two, as in 10001, 10003, 10005 and 10007, but they sometimes jump
    /// ahead, for example to 10018 and then 10023. A new slot may take any number not used by
    /// another slot in this class, because a repeated tag would make the contract invalid.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10003, IsRequired = false, Name=@"AccLogin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqAccountLogin))]
    public CSReqAccountLogin AccLogin {
      get { return _AccLogin; }
      set { _AccLogin = value; }
    }
    private CSReqAccountRegister _AccRegister = null;

    /// <summary>
    /// Changing a slot's tag breaks compatibility with any peer that still uses the old number.
    /// Bytes sent with the old tag would no longer reach this property and would end up in the
    /// extension object instead.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10005, IsRequired = false, Name=@"AccRegister", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqAccountRegister))]
    public CSReqAccountRegister AccRegister {
      get { return _AccRegister; }
      set { _AccRegister = value; }
    }
    private CSReqAccountLogout _AccLogout = null;

    /// <summary>
    /// Each slot has its own distinct type. CSProtoExtension maps type to tag with an indexer
    /// assignment, so a second slot of an already used type would silently replace the first slot's
    /// entry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10007, IsRequired = false, Name=@"AccLogout", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqAccountLogout))]
    public CSReqAccountLogout AccLogout {
      get { return _AccLogout; }
      set { _AccLogout = value; }
    }
    private CSReqContLoginAward _ContLoginAward = null;

    /// <summary>
    /// The gap from 10007 to 10018 is not reserved by anything shown here. Only the numbers
    /// actually declared in this class are taken.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10018, IsRequired = false, Name=@"ContLoginAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqContLoginAward))]
    public CSReqContLoginAward ContLoginAward {
      get { return _ContLoginAward; }
      set { _ContLoginAward = value; }
    }
    private CSReqMonthSignIn _MonthSignIn = null;

    /// <summary>
    /// Tags 10023 and 10025 are paired like several others in the low range. Their order in the
    /// file has no effect on decoding, because only the number identifies a field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10023, IsRequired = false, Name=@"MonthSignIn", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqMonthSignIn))]
    public CSReqMonthSignIn MonthSignIn {
      get { return _MonthSignIn; }
      set { _MonthSignIn = value; }
    }
    private CSReqMonthSignInPackage _MonthSignInPackage = null;

    [global::ProtoBuf.ProtoMember(10025, IsRequired = false, Name=@"MonthSignInPackage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqMonthSignInPackage))]
    public CSReqMonthSignInPackage MonthSignInPackage {
      get { return _MonthSignInPackage; }
      set { _MonthSignInPackage = value; }
    }
    private CSReqAccLoginActConfig _AccLoginActConfig = null;

    /// <summary>
    /// The slot name, the type name and the tag can all differ in wording. Lookups through
    /// CSProtoExtension go by type, so callers pass typeof(CSReqAccLoginActConfig) to Construct.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10032, IsRequired = false, Name=@"AccLoginActConfig", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqAccLoginActConfig))]
    public CSReqAccLoginActConfig AccLoginActConfig {
      get { return _AccLoginActConfig; }
      set { _AccLoginActConfig = value; }
    }
    private CSReqGetMonthSignInInfo _GetMonthSignInInfo = null;

    [global::ProtoBuf.ProtoMember(10045, IsRequired = false, Name=@"GetMonthSignInInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqGetMonthSignInInfo))]
    public CSReqGetMonthSignInInfo GetMonthSignInInfo {
      get { return _GetMonthSignInInfo; }
      set { _GetMonthSignInInfo = value; }
    }
    private CSReqPay _Pay = null;

    /// <summary>
    /// Tag 10047 gives the key 80378. Like every tag in the low range, it encodes as a three-byte
    /// varint key followed by the length of the submessage and then its bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10047, IsRequired = false, Name=@"Pay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqPay))]
    public CSReqPay Pay {
      get { return _Pay; }
      set { _Pay = value; }
    }
    /// <summary>
    /// The type CSReqAccountUpload differs from the property name. CSProtoExtension keys its table
    /// by member type, so Construct must receive typeof(CSReqAccountUpload), not a name derived
    /// from UploadPlayerInfo.
    /// </summary>
    private CSReqAccountUpload _UploadPlayerInfo = null;

    [global::ProtoBuf.ProtoMember(10052, IsRequired = false, Name=@"UploadPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqAccountUpload))]
    public CSReqAccountUpload UploadPlayerInfo {
      get { return _UploadPlayerInfo; }
      set { _UploadPlayerInfo = value; }
    }
    private CSReqShareGame _ShareGame = null;

    [global::ProtoBuf.ProtoMember(10064, IsRequired = false, Name=@"ShareGame", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqShareGame))]
    public CSReqShareGame ShareGame {
      get { return _ShareGame; }
      set { _ShareGame = value; }
    }
    private CSReqFinishGuide _FinishGuide = null;

    /// <summary>
    /// Tag 10066 is the last low-range tag before the block of auto-properties below. Those
    /// continue the range from 10070.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10066, IsRequired = false, Name=@"FinishGuide", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqFinishGuide))]
    public CSReqFinishGuide FinishGuide {
      get { return _FinishGuide; }
      set { _FinishGuide = value; }
    }
    private CSReqShowPlayerInfo _ShowPlayerInfo = null;

    /// <summary>
    /// Tag 1000000 starts the high range. Its key, 8000002, is above 2^21, so each high-range slot
    /// spends four varint bytes on its key instead of three. Protobuf reserves tags 19000–19999 and
    /// allows tags up to 536870911. Every tag in this class stays outside the reserved block and
    /// under that limit.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000000, IsRequired = false, Name=@"ShowPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqShowPlayerInfo))]
    public CSReqShowPlayerInfo ShowPlayerInfo {
      get { return _ShowPlayerInfo; }
      set { _ShowPlayerInfo = value; }
    }
    private CSReqUpdatePlayerName _UpdatePlayerName = null;

    /// <summary>
    /// The first high block uses even numbers stepping by two: 1000000, 1000002, 1000004 and onward
    /// to 1000010.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000002, IsRequired = false, Name=@"UpdatePlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqUpdatePlayerName))]
    public CSReqUpdatePlayerName UpdatePlayerName {
      get { return _UpdatePlayerName; }
      set { _UpdatePlayerName = value; }
    }
    private CSReqCheckPlayerNameVaild _CheckPlayerNameVaild = null;

    /// <summary>
    /// The attribute's Name string only matters to name-based tools such as schema export. The
    /// binary encoding carries tag 1000004 alone.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000004, IsRequired = false, Name=@"CheckPlayerNameVaild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqCheckPlayerNameVaild))]
    public CSReqCheckPlayerNameVaild CheckPlayerNameVaild {
      get { return _CheckPlayerNameVaild; }
      set { _CheckPlayerNameVaild = value; }
    }
    private CSReqBuyShopItem _BuyShopItem = null;

    [global::ProtoBuf.ProtoMember(1000006, IsRequired = false, Name=@"BuyShopItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqBuyShopItem))]
    public CSReqBuyShopItem BuyShopItem {
      get { return _BuyShopItem; }
      set { _BuyShopItem = value; }
    }
    private CSReqBindingAccount _BindingAccount = null;

    /// <summary>
    /// Tag 1000008 sits in the same even-numbered block as the player and account requests above
    /// it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000008, IsRequired = false, Name=@"BindingAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqBindingAccount))]
    public CSReqBindingAccount BindingAccount {
      get { return _BindingAccount; }
      set { _BindingAccount = value; }
    }
    private CSReqSwitchAccount _SwitchAccount = null;

    /// <summary>
    /// 1000010 is the last tag of the even block. The next tag jumps to 1000101.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000010, IsRequired = false, Name=@"SwitchAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqSwitchAccount))]
    public CSReqSwitchAccount SwitchAccount {
      get { return _SwitchAccount; }
      set { _SwitchAccount = value; }
    }
    private CSReqRankPointRanking _RankPointRanking = null;

    /// <summary>
    /// From 1000101 on, each hundred block groups one area's requests at odd offsets. Examples are
    /// 1000101–1000121 for ranking, 1000201–1000209 for main levels and 1000601–1000631 for custom
    /// levels.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000101, IsRequired = false, Name=@"RankPointRanking", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqRankPointRanking))]
    public CSReqRankPointRanking RankPointRanking {
      get { return _RankPointRanking; }
      set { _RankPointRanking = value; }
    }
    private CSReqHottestCustomLevelRanking _HottestCustomLevelRanking = null;

    [global::ProtoBuf.ProtoMember(1000103, IsRequired = false, Name=@"HottestCustomLevelRanking", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqHottestCustomLevelRanking))]
    public CSReqHottestCustomLevelRanking HottestCustomLevelRanking {
      get { return _HottestCustomLevelRanking; }
      set { _HottestCustomLevelRanking = value; }
    }
    private CSReqReceiveSeasonReward _ReceiveSeasonReward = null;

    [global::ProtoBuf.ProtoMember(1000105, IsRequired = false, Name=@"ReceiveSeasonReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqReceiveSeasonReward))]
    public CSReqReceiveSeasonReward ReceiveSeasonReward {
      get { return _ReceiveSeasonReward; }
      set { _ReceiveSeasonReward = value; }
    }
    private CSReqEnterRankSys _EnterRankSys = null;

    /// <summary>
    /// Tag 1000107 is followed by 1000111, so 1000109 is free in this class and could take a new
    /// ranking request.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000107, IsRequired = false, Name=@"EnterRankSys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqEnterRankSys))]
    public CSReqEnterRankSys EnterRankSys {
      get { return _EnterRankSys; }
      set { _EnterRankSys = value; }
    }
    private CSReqSeasonRankPointRanking _SeasonRankPointRanking = null;

    [global::ProtoBuf.ProtoMember(1000111, IsRequired = false, Name=@"SeasonRankPointRanking", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqSeasonRankPointRanking))]
    public CSReqSeasonRankPointRanking SeasonRankPointRanking {
      get { return _SeasonRankPointRanking; }
      set { _SeasonRankPointRanking = value; }
    }
    private CSReqReceiveCustomMapReward _ReceiveCustomMapReward = null;

    /// <summary>
    /// The ranking block goes on with 1000113 and 1000115, then skips to 1000121.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000113, IsRequired = false, Name=@"ReceiveCustomMapReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqReceiveCustomMapReward))]
    public CSReqReceiveCustomMapReward ReceiveCustomMapReward {
      get { return _ReceiveCustomMapReward; }
      set { _ReceiveCustomMapReward = value; }
    }
    private CSReqReceiveDailyMissionReward _ReceiveDailyMissionReward = null;

    [global::ProtoBuf.ProtoMember(1000115, IsRequired = false, Name=@"ReceiveDailyMissionReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqReceiveDailyMissionReward))]
    public CSReqReceiveDailyMissionReward ReceiveDailyMissionReward {
      get { return _ReceiveDailyMissionReward; }
      set { _ReceiveDailyMissionReward = value; }
    }
    private CSReqEnterCustomLevelRankSys _EnterCustomLevelRankSys = null;

    /// <summary>
    /// Tags 1000117 and 1000119 are unused here, so 1000121 closes the ranking block.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000121, IsRequired = false, Name=@"EnterCustomLevelRankSys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqEnterCustomLevelRankSys))]
    public CSReqEnterCustomLevelRankSys EnterCustomLevelRankSys {
      get { return _EnterCustomLevelRankSys; }
      set { _EnterCustomLevelRankSys = value; }
    }
    private CSReqUpdateMainLevelInfo _UpdateLevelInfo = null;

    /// <summary>
    /// The property is named UpdateLevelInfo, but its type is CSReqUpdateMainLevelInfo. The type is
    /// what CSProtoExtension maps to 1000201.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000201, IsRequired = false, Name=@"UpdateLevelInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqUpdateMainLevelInfo))]
    public CSReqUpdateMainLevelInfo UpdateLevelInfo {
      get { return _UpdateLevelInfo; }
      set { _UpdateLevelInfo = value; }
    }
    private CSReqEnterMainLevel _EnterMainLevel = null;

    [global::ProtoBuf.ProtoMember(1000203, IsRequired = false, Name=@"EnterMainLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqEnterMainLevel))]
    public CSReqEnterMainLevel EnterMainLevel {
      get { return _EnterMainLevel; }
      set { _EnterMainLevel = value; }
    }
    private CSReqHitMonsterInMainLineLevel _HitMonster = null;

    /// <summary>
    /// The short property name HitMonster hides the longer type name. Construct needs
    /// typeof(CSReqHitMonsterInMainLineLevel).
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000205, IsRequired = false, Name=@"HitMonster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqHitMonsterInMainLineLevel))]
    public CSReqHitMonsterInMainLineLevel HitMonster {
      get { return _HitMonster; }
      set { _HitMonster = value; }
    }
    private CSReqUpdateAchievementState _UpdateAchievement = null;

    /// <summary>
    /// UpdateAchievement holds a CSReqUpdateAchievementState. The achievement block runs from
    /// 1000301 to 1000303.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000301, IsRequired = false, Name=@"UpdateAchievement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqUpdateAchievementState))]
    public CSReqUpdateAchievementState UpdateAchievement {
      get { return _UpdateAchievement; }
      set { _UpdateAchievement = value; }
    }
    private CSReqUpdateAchievementLevel _UpdateAchievementLevel = null;

    [global::ProtoBuf.ProtoMember(1000303, IsRequired = false, Name=@"UpdateAchievementLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqUpdateAchievementLevel))]
    public CSReqUpdateAchievementLevel UpdateAchievementLevel {
      get { return _UpdateAchievementLevel; }
      set { _UpdateAchievementLevel = value; }
    }
    private CSReqUpdateBuyRecord _UpdateBuyRecord = null;

    /// <summary>
    /// The purchase block starts at 1000401 and runs to 1000403.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000401, IsRequired = false, Name=@"UpdateBuyRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqUpdateBuyRecord))]
    public CSReqUpdateBuyRecord UpdateBuyRecord {
      get { return _UpdateBuyRecord; }
      set { _UpdateBuyRecord = value; }
    }
    private CSReqChargeDiamond _ChargeDiamond = null;

    [global::ProtoBuf.ProtoMember(1000403, IsRequired = false, Name=@"ChargeDiamond", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqChargeDiamond))]
    public CSReqChargeDiamond ChargeDiamond {
      get { return _ChargeDiamond; }
      set { _ChargeDiamond = value; }
    }
    private CSReqBuyNewPet _BuyNewPet = null;

    /// <summary>
    /// The pet block starts at 1000501 and steps by two up to 1000509.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000501, IsRequired = false, Name=@"BuyNewPet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqBuyNewPet))]
    public CSReqBuyNewPet BuyNewPet {
      get { return _BuyNewPet; }
      set { _BuyNewPet = value; }
    }
    private CSReqBuyNewDecoration _BuyNewDecoration = null;

    [global::ProtoBuf.ProtoMember(1000503, IsRequired = false, Name=@"BuyNewDecoration", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqBuyNewDecoration))]
    public CSReqBuyNewDecoration BuyNewDecoration {
      get { return _BuyNewDecoration; }
      set { _BuyNewDecoration = value; }
    }
    private CSReqUpdatePetDecorations _ChangePetDecoration = null;

    /// <summary>
    /// The property is named ChangePetDecoration, but its type is CSReqUpdatePetDecorations. The
    /// type decides the lookup.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000505, IsRequired = false, Name=@"ChangePetDecoration", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqUpdatePetDecorations))]
    public CSReqUpdatePetDecorations ChangePetDecoration {
      get { return _ChangePetDecoration; }
      set { _ChangePetDecoration = value; }
    }
    private CSReqChangeMainPet _ChangeMainPet = null;

    [global::ProtoBuf.ProtoMember(1000507, IsRequired = false, Name=@"ChangeMainPet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqChangeMainPet))]
    public CSReqChangeMainPet ChangeMainPet {
      get { return _ChangeMainPet; }
      set { _ChangeMainPet = value; }
    }
    private CSReqWatchAdvertisement _WatchAdvertisement = null;

    [global::ProtoBuf.ProtoMember(1000509, IsRequired = false, Name=@"WatchAdvertisement", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqWatchAdvertisement))]
    public CSReqWatchAdvertisement WatchAdvertisement {
      get { return _WatchAdvertisement; }
      set { _WatchAdvertisement = value; }
    }
    private CSReqUploadCustomLevel _UploadCustomLevel = null;

    /// <summary>
    /// The custom-level block starts at 1000601. It is the longest block, stepping by two through
    /// 1000629, and the tag list below extends it to 1000631.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000601, IsRequired = false, Name=@"UploadCustomLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqUploadCustomLevel))]
    public CSReqUploadCustomLevel UploadCustomLevel {
      get { return _UploadCustomLevel; }
      set { _UploadCustomLevel = value; }
    }
    private CSReqCheckCustomLevels _CheckCustomLevels = null;

    [global::ProtoBuf.ProtoMember(1000603, IsRequired = false, Name=@"CheckCustomLevels", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqCheckCustomLevels))]
    public CSReqCheckCustomLevels CheckCustomLevels {
      get { return _CheckCustomLevels; }
      set { _CheckCustomLevels = value; }
    }
    private CSReqEnterCustomLevel _EnterCustomLevel = null;

    [global::ProtoBuf.ProtoMember(1000605, IsRequired = false, Name=@"EnterCustomLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqEnterCustomLevel))]
    public CSReqEnterCustomLevel EnterCustomLevel {
      get { return _EnterCustomLevel; }
      set { _EnterCustomLevel = value; }
    }
    private CSReqPassCustomLevel _PassCustomLevel = null;

    /// <summary>
    /// The custom-level slots step by two here as well, from 1000605 through 1000607 to 1000609.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000607, IsRequired = false, Name=@"PassCustomLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqPassCustomLevel))]
    public CSReqPassCustomLevel PassCustomLevel {
      get { return _PassCustomLevel; }
      set { _PassCustomLevel = value; }
    }
    private CSReqLikeCustomMap _LikeCustomMap = null;

    [global::ProtoBuf.ProtoMember(1000609, IsRequired = false, Name=@"LikeCustomMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqLikeCustomMap))]
    public CSReqLikeCustomMap LikeCustomMap {
      get { return _LikeCustomMap; }
      set { _LikeCustomMap = value; }
    }
    private CSReqRunCustomLevel _RunCustomLevel = null;

    [global::ProtoBuf.ProtoMember(1000611, IsRequired = false, Name=@"RunCustomLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqRunCustomLevel))]
    public CSReqRunCustomLevel RunCustomLevel {
      get { return _RunCustomLevel; }
      set { _RunCustomLevel = value; }
    }
    private CSReqDeleteCustomMap _DeleteCustomMap = null;

    [global::ProtoBuf.ProtoMember(1000613, IsRequired = false, Name=@"DeleteCustomMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqDeleteCustomMap))]
    public CSReqDeleteCustomMap DeleteCustomMap {
      get { return _DeleteCustomMap; }
      set { _DeleteCustomMap = value; }
    }
    private CSReqCheckCanUploadCustomMap _CanUploadCustomMap = null;

    /// <summary>
    /// The property is named CanUploadCustomMap, but its type is CSReqCheckCanUploadCustomMap.
    /// Construct looks up the type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000615, IsRequired = false, Name=@"CanUploadCustomMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqCheckCanUploadCustomMap))]
    public CSReqCheckCanUploadCustomMap CanUploadCustomMap {
      get { return _CanUploadCustomMap; }
      set { _CanUploadCustomMap = value; }
    }
    private CSReqFailCustomMap _FailCustomMap = null;

    [global::ProtoBuf.ProtoMember(1000617, IsRequired = false, Name=@"FailCustomMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqFailCustomMap))]
    public CSReqFailCustomMap FailCustomMap {
      get { return _FailCustomMap; }
      set { _FailCustomMap = value; }
    }
    private CSReqQuitCustomMap _QuitCustomMap = null;

    [global::ProtoBuf.ProtoMember(1000619, IsRequired = false, Name=@"QuitCustomMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqQuitCustomMap))]
    public CSReqQuitCustomMap QuitCustomMap {
      get { return _QuitCustomMap; }
      set { _QuitCustomMap = value; }
    }
    private CSReqMatchCustomMap _MatchCustomMap = null;

    [global::ProtoBuf.ProtoMember(1000621, IsRequired = false, Name=@"MatchCustomMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqMatchCustomMap))]
    public CSReqMatchCustomMap MatchCustomMap {
      get { return _MatchCustomMap; }
      set { _MatchCustomMap = value; }
    }
    private CSReqCheckCanEnterCustomLevel _CheckCanEnterCustomLevel = null;

    [global::ProtoBuf.ProtoMember(1000623, IsRequired = false, Name=@"CheckCanEnterCustomLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqCheckCanEnterCustomLevel))]
    public CSReqCheckCanEnterCustomLevel CheckCanEnterCustomLevel {
      get { return _CheckCanEnterCustomLevel; }
      set { _CheckCanEnterCustomLevel = value; }
    }
    private CSReqCalculateCustomMapCompelexity _CalculateCompelexity = null;

    /// <summary>
    /// Tag 1000625 has the key 8000202, which is four varint bytes like every key in the high
    /// range.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000625, IsRequired = false, Name=@"CalculateCompelexity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqCalculateCustomMapCompelexity))]
    public CSReqCalculateCustomMapCompelexity CalculateCompelexity {
      get { return _CalculateCompelexity; }
      set { _CalculateCompelexity = value; }
    }
    private CSReqBuyUploadMapLimit _BuyUploadLimit = null;

    [global::ProtoBuf.ProtoMember(1000627, IsRequired = false, Name=@"BuyUploadLimit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqBuyUploadMapLimit))]
    public CSReqBuyUploadMapLimit BuyUploadLimit {
      get { return _BuyUploadLimit; }
      set { _BuyUploadLimit = value; }
    }
    private CSReqBuyCustomMapMatching _BuyCustomMapMatching = null;

    [global::ProtoBuf.ProtoMember(1000629, IsRequired = false, Name=@"BuyCustomMapMatching", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqBuyCustomMapMatching))]
    public CSReqBuyCustomMapMatching BuyCustomMapMatching {
      get { return _BuyCustomMapMatching; }
      set { _BuyCustomMapMatching = value; }
    }
    private CSReqCreateBotAccount _CreateBotAccount = null;

    /// <summary>
    /// The bot block starts at 1000701 and runs to 1000703.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000701, IsRequired = false, Name=@"CreateBotAccount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqCreateBotAccount))]
    public CSReqCreateBotAccount CreateBotAccount {
      get { return _CreateBotAccount; }
      set { _CreateBotAccount = value; }
    }
    private CSReqCreateBotCustomMap _CreateBotCustomMap = null;

    [global::ProtoBuf.ProtoMember(1000703, IsRequired = false, Name=@"CreateBotCustomMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqCreateBotCustomMap))]
    public CSReqCreateBotCustomMap CreateBotCustomMap {
      get { return _CreateBotCustomMap; }
      set { _CreateBotCustomMap = value; }
    }
    private CSReqOpenAllLevels _OpenAllLevels = null;

    /// <summary>
    /// Tag 99999 lies outside both ranges, between the low range and 1000000. Its key, 799994,
    /// takes three varint bytes. Its place at the end of the file does not change how it is
    /// encoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(99999, IsRequired = false, Name=@"OpenAllLevels", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(CSReqOpenAllLevels))]
    public CSReqOpenAllLevels OpenAllLevels {
      get { return _OpenAllLevels; }
      set { _OpenAllLevels = value; }
    }

    // Requests the game sends that the envelope lacked; each takes the next free tag of its range
    // (10070 on, 1000207 on after the main-line levels, 1000631 on after the custom levels).
    [global::ProtoBuf.ProtoMember(10070, IsRequired = false, Name=@"Sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSReqSign Sign { get; set; }
    /// <summary>
    /// Unlike the slots above, these auto-properties have no DefaultValue attribute and no named
    /// backing field. They still start null and are written only when set. CSProtoExtension
    /// reflects over them like the rest. Because each is a property, the PropertyInfo cast in
    /// Construct works for them too.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10072, IsRequired = false, Name=@"SaveGameRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSReqSaveGameRecord SaveGameRecord { get; set; }
    [global::ProtoBuf.ProtoMember(10074, IsRequired = false, Name=@"StartLevelGame", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSReqStartLevelGame StartLevelGame { get; set; }
    /// <summary>
    /// The new low-range tags keep the step of two: 10070, 10072, 10074, 10076, 10078 and 10080.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10076, IsRequired = false, Name=@"UpdateMilestone", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSReqUpdateMilestone UpdateMilestone { get; set; }
    [global::ProtoBuf.ProtoMember(10078, IsRequired = false, Name=@"UpdateLevelRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSReqUpdateLevelRecord UpdateLevelRecord { get; set; }
    [global::ProtoBuf.ProtoMember(10080, IsRequired = false, Name=@"LevelUseTimeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSReqLevelUseTimeList LevelUseTimeList { get; set; }
    /// <summary>
    /// Tag 1000207 continues the main-level block after 1000205 and keeps the odd step. The next
    /// tag, 1000209, follows it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000207, IsRequired = false, Name=@"PassStoryLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSReqPassStoryLevel PassStoryLevel { get; set; }
    [global::ProtoBuf.ProtoMember(1000209, IsRequired = false, Name=@"SpendCoinGetAnswer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSReqSpendCoinsGetAnswer SpendCoinGetAnswer { get; set; }
    /// <summary>
    /// Tag 1000631 continues the custom-level block after 1000629, so the next custom-level request
    /// would take 1000633.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1000631, IsRequired = false, Name=@"CustomMapCapture", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSReqCustomMapCapture CustomMapCapture { get; set; }

    #region Extensibility
    /// <summary>
    /// Holds fields read from bytes whose tags match no property above. A body decoded by a build
    /// that lacks a slot and then written again therefore keeps that field. The store stays null
    /// until protobuf-net asks for it with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so protobuf-net reaches it through
    /// IExtensible. Extensible.GetExtensionObject creates the store in the field on first need. It
    /// returns null when createIfMissing is false and nothing has been stored.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  #endregion
}
