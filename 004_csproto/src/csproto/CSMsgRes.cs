/*
 * Declares the protobuf-net contracts that server replies and pushes are decoded into, one class
 * per message. Each class is a plain property bag. The serializer creates an instance and writes
 * each tag it knows into the property whose ProtoMember number matches it. Any other tag goes
 * through the IExtensible hook into that instance's private extensionObject. The classes share no
 * state and refer to one another only through member types, so no call order is needed beyond the
 * serializer's own.
 */
namespace csproto
{
    using global::System.Collections.Generic;

    // Replies and pushes of CSMsgResBody (their tag there is the command id) that no other file held.
    // Only the members the game reads are written; tags follow member order, 1 up.

    // account and system (10019-10069) and pushes (20000-20003)

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResContLoginAward")]
    public class CSResContLoginAward : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds the fields whose tags this class does not declare. It stays null until
        /// protobuf-net asks for it with createIfMissing set, so an instance built in code and
        /// never decoded carries no store. CSResContLoginAward declares no members, so every field
        /// of its payload lands here and is written back out if the instance is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit implementation, so it is reached only through an IExtensible
        /// reference. protobuf-net calls it while reading to keep unknown tags and while writing to
        /// emit them again. Passing the field by ref lets Extensible.GetExtensionObject create the
        /// store on first need and save it into this instance.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// With no declared members, this reply decodes to an object the game can read nothing from.
    /// The receiving code learns only that the message arrived, and the payload survives solely in
    /// the extension store.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResMonthSignIn")]
    public class CSResMonthSignIn : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Adding a property to an empty contract like this one needs the exact tag number the server
    /// writes for that field. protobuf-net matches fields by number, and the Name in the attribute
    /// plays no part in decoding.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResMonthSignInPackage")]
    public class CSResMonthSignInPackage : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSNotifyMonthSignInInfo")]
    public class CSNotifyMonthSignInInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is a push, not a reply, but it is built the same way: its payload, whatever it
        /// contains, is kept only as unknown tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResAccLoginActConfig")]
    public class CSResAccLoginActConfig : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResGetMonthSignInInfo")]
    public class CSResGetMonthSignInInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Another empty contract. Decoding succeeds whatever fields the reply holds, because every
        /// tag is unknown here and goes to the extension store.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResPay")]
    public class CSResPay : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Result is a varint, the plain protobuf encoding that TwosComplement selects for an
        /// unsigned int, so 300 travels as two bytes. IsRequired is false, so a reply without tag 1
        /// leaves Result at 0. protobuf-net also skips writing 0, so 0 and absent look the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Result { get; set; }
        /// <summary>
        /// Tag 2 is a nested message, sent length-prefixed. When the reply leaves it out, Detail
        /// stays null, so code that reads it must check for null before reaching into CSPayInfo.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSPayInfo Detail { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResProtocolError")]
    public class CSResProtocolError : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nothing is declared for this error reply. Any error detail the server sends cannot be
        /// read through properties and sits only in the extension store.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResShareGame")]
    public class CSResShareGame : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The values start at 1, so no named member is 0. A reply without tag 1 leaves result at
        /// default(ShareResult), which is 0 and equals neither member, so a test for _SUCCESS alone
        /// counts that case as not-success.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ShareResult")]
        public enum ShareResult { _SUCCESS = 1, _HASSAHRE = 2 }
        /// <summary>
        /// An enum member is written as the varint of its number, 1 or 2 here. The wire carries
        /// only the number, so renaming a member changes nothing on the wire, but renumbering it
        /// does.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ShareResult result { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResFinishGuide")]
    public class CSResFinishGuide : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This reply confirms a guide step and carries no readable field.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSNotifyTriggerGuide")]
    public class CSNotifyTriggerGuide : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The id of the guide the server asks the client to start. An absent tag reads as 0, which
        /// the code receiving the push gets as an ordinary number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guideID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint guideID { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>The server's push of what changed in the player's record: items with their new counts, the pets owned
    /// with what they wear, the decorations owned.</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSNotifyUpdateGameCharInfo")]
    public class CSNotifyUpdateGameCharInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// In repeated tag 1, each CSItemInfo arrives as its own length-prefixed entry, and
        /// protobuf-net appends it to this list in wire order. The list is created with the object
        /// and has no setter, so it is never null. A push with no items leaves it empty. Decoding
        /// into an instance that already holds items adds to them instead of replacing them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItemInfo> items { get; } = new List<CSItemInfo>();
        /// <summary>
        /// Pets follow the same rule under tag 2: a missing field and zero entries decode alike, to
        /// an empty list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"pets", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSGamePetInfo> pets { get; } = new List<CSGamePetInfo>();
        /// <summary>
        /// Decorations are bare uint ids. IsPacked is not set, so each one is written as its own
        /// tag 3 varint. For ids 5, 9 and 12 that is the bytes 0x18 0x05 0x18 0x09 0x18 0x0C, three
        /// tag-value pairs instead of one length-prefixed block.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"decorations", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> decorations { get; } = new List<uint>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSNotifyUpdatePlayerRankInfo")]
    public class CSNotifyUpdatePlayerRankInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The rank push is kept opaque. Its fields survive only in the extension store, and no
        /// property exposes them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSNotifyReceivedCustomMapIncome")]
    public class CSNotifyReceivedCustomMapIncome : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This income push declares nothing. Reading the amount would need a new member with the
        /// server's tag number for it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSNotifyPassDailyMission")]
    public class CSNotifyPassDailyMission : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// It signals only that the daily mission was passed. No field is read.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // player (1000001-1000009)

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResShowPlayerInfo")]
    public class CSResShowPlayerInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 is the only part of this reply the game reads. Entries keep the server's order,
        /// and the list is empty rather than null when none arrive.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"arenaAchievements", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSArenaAchievementInfo> arenaAchievements { get; } = new List<CSArenaAchievementInfo>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResUpdatePlayerName")]
    public class CSResUpdatePlayerName : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The number in tag 1 is mapped onto UpdatePlayerNameretType by value. What each code
        /// means therefore comes from that type's member numbers, not from this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public UpdatePlayerNameretType result { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResCheckPlayerNameVaild")]
    public class CSResCheckPlayerNameVaild : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The name-check reply declares no verdict field, so any answer the server sends is kept
        /// only as an unknown tag.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResBuyShopItem")]
    public class CSResBuyShopItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Several replies in this file share the Result type. Renumbering that type's members
        /// changes how all of them decode, not just this one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result result { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResBindingAccount")]
    public class CSResBindingAccount : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Account binding replies decode to an empty object.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // ranking (1000102-1000114)

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResRankPointRanking")]
    public class CSResRankPointRanking : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The ranking list is not declared, so the reply decodes without exposing any entries.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResReceiveCustomMapReward")]
    public class CSResReceiveCustomMapReward : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// An absent tag 1 leaves result at the zero value of Result. Whether that zero is a named
        /// member depends on that type's own declaration.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result result { get; set; }
        /// <summary>
        /// These are the items granted by the claim, appended in wire order. The list stays empty
        /// when the reply carries none, for example when the claim failed and the server sent no
        /// rewards.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItemInfo> rewards { get; } = new List<CSItemInfo>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // main-line levels (1000202-1000206)

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResUpdateMainLevelInfo")]
    public class CSResUpdateMainLevelInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This reply declares nothing. Main-level progress sent with it is not exposed.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResEnterMainLevel")]
    public class CSResEnterMainLevel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Entering a main level decodes to an empty object; only the arrival of the reply can be
        /// observed.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResHitMonsterInMainLineLevel")]
    public class CSResHitMonsterInMainLineLevel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each hit reply is accepted whatever its contents, since every tag is unknown here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // achievements, purchases, pets (1000302-1000510)

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResUpdateAchievementState")]
    public class CSResUpdateAchievementState : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Achievement state changes come back with no readable field.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResUpdateAchievementLevel")]
    public class CSResUpdateAchievementLevel : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result result { get; set; }
        /// <summary>
        /// This is a separate tag from result, so a reply can carry a level without a result or the
        /// other way round. Either missing value reads as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"achievementLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint achievementLevel { get; set; }
        /// <summary>
        /// In tag 3, the rewards for the level are appended in wire order. As with other repeated
        /// members, the list is empty rather than null when none are sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSItemInfo> rewards { get; } = new List<CSItemInfo>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResUpdateBuyRecord")]
    public class CSResUpdateBuyRecord : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The buy record reply declares no members.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResChargeDiamond")]
    public class CSResChargeDiamond : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The charge outcome is decoded into ChargeResult, a different enum from the Result used
        /// by most replies here, so its codes are not interchangeable with Result codes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ChargeResult result { get; set; }
        /// <summary>
        /// This is a nested CSItemInfo that stays null when tag 2 is absent. Code that reads the
        /// diamond count from it needs a null check first.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamondItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSItemInfo diamondItem { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResBuyNewPet")]
    public class CSResBuyNewPet : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unlike the replies that decode result into an enum, this one keeps the raw uint. Any
        /// number the server sends is accepted as it stands, and the reading code must match codes
        /// by value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint result { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResBuyNewDecoration")]
    public class CSResBuyNewDecoration : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is also a raw uint result, with the same varint encoding and 0 when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint result { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResUpdatePetDecorations")]
    public class CSResUpdatePetDecorations : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This reply uses the shared Result enum, so its codes line up with the other Result
        /// replies.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result result { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResChangeMainPet")]
    public class CSResChangeMainPet : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is a raw uint, like the pet purchase reply above.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint result { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResWatchAdvertisement")]
    public class CSResWatchAdvertisement : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is the outcome of the ad reward. itemID and itemCount below are independent tags,
        /// so each may be present or missing on its own.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result result { get; set; }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint itemID { get; set; }
        /// <summary>
        /// This is a count, not a total. It reads 0 when tag 3 is absent, the same as a granted
        /// count of zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint itemCount { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // custom levels (1000602-1000630); mapData of CSResEnterCustomLevel is in CSMsgMapData.cs

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResUploadCustomLevel")]
    public class CSResUploadCustomLevel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The codes run from 1 to 3, with nothing named at 0. An absent tag 1 therefore yields 0,
        /// which is not UPLOAD_RES_SUCESS.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"UploadResult")]
        public enum UploadResult { UPLOAD_RES_SUCESS = 1, UPLOAD_RES_STAR_NOT_ENOUGH = 2, UPLOAD_RES_INFO_UPLOADED_BUT_FILE_SERVER_NOT_FIND_FILE = 3 }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public UploadResult result { get; set; }
        /// <summary>
        /// This nested message is null whenever tag 2 is missing, so callers check it before use,
        /// whatever the result code says.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"customLevelInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSCustomLevelInfo customLevelInfo { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResCheckCustomLevels")]
    public class CSResCheckCustomLevels : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result result { get; set; }
        /// <summary>
        /// The levels are appended in the server's order. Decoding this reply into an instance that
        /// was decoded before adds to the old entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"customLevels", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<CSCustomLevelInfo> customLevels { get; } = new List<CSCustomLevelInfo>();
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>Tag 3 is mapData, kept in CSMsgMapData.cs with the puzzle map class.</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResEnterCustomLevel")]
    public partial class CSResEnterCustomLevel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is the partial contract's tags 1 and 2. protobuf-net gathers ProtoMember attributes
        /// from every part of the class, so a tag number used here cannot be reused in the other
        /// part.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result result { get; set; }
        /// <summary>
        /// This is a nested CSItemInfo, null when tag 2 is absent. It carries the item itself, not
        /// a bare number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamondRemain", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSItemInfo diamondRemain { get; set; }
        /// <summary>
        /// The extension store and the IExtensible hook are declared once, in this part. Tags known
        /// to neither part of the class end up here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResPassCustomLevel")]
    public class CSResPassCustomLevel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Passing a custom level returns no readable field.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResLikeCustomMap")]
    public class CSResLikeCustomMap : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is the count of likes as sent by the server, a varint, read as 0 when the tag is
        /// missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"likeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint likeCount { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResRunCustomLevel")]
    public class CSResRunCustomLevel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is an empty contract; the run reply's content is kept only as unknown tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResDeleteCustomMap")]
    public class CSResDeleteCustomMap : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Deleting a map gets back an object with no readable members.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResCheckCanUploadCustomMap")]
    public class CSResCheckCanUploadCustomMap : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is the upload check answer, in the shared Result enum.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Result result { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResFailCustomMap")]
    public class CSResFailCustomMap : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The fail and quit replies below both decode to empty objects.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResQuitCustomMap")]
    public class CSResQuitCustomMap : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResMatchCustomMap")]
    public class CSResMatchCustomMap : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The codes are 1 to 3, so an absent tag 1 gives 0, which matches none of them, not even
        /// Match_FAIL.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"MatchResult")]
        public enum MatchResult { Match_SUCCESS = 1, Match_FAIL = 2, Match_MATCH_TIME_HAS_ENOUGH = 3 }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MatchResult result { get; set; }
        /// <summary>
        /// This is the matched map as a nested message. It is null when tag 2 is not sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"customMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSCustomLevelInfo customMap { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResCheckCanEnterCustomLevel")]
    public class CSResCheckCanEnterCustomLevel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The enter check declares no answer field. Any verdict the server sends stays in the
        /// extension store.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResCalculateCustomMapCompelexity")]
    public class CSResCalculateCustomMapCompelexity : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is the complexity figure as an unsigned varint. For example, a value of 150 is sent
        /// as two bytes, and a missing tag reads as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Complexity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Complexity { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResBuyUploadMapLimit")]
    public class CSResBuyUploadMapLimit : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is the upload limit after the purchase, as returned by the server. This class does
        /// nothing to add it to any earlier value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uploadLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint uploadLimit { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResBuyCustomMapMatching")]
    public class CSResBuyCustomMapMatching : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// BuyMatching_NONE is 3, not 0. A reply without tag 1 therefore decodes to 0, a value this
        /// enum does not name.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"BuyMatchingResult")]
        public enum BuyMatchingResult { BuyMatching_SUCCESS = 1, BuyMatching_DIAMOND_NOT_ENOUGH = 2, BuyMatching_NONE = 3 }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public BuyMatchingResult result { get; set; }
        /// <summary>
        /// The same nested map type as CSResMatchCustomMap.customMap, under the same tag 2, and
        /// likewise null when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"customMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CSCustomLevelInfo customMap { get; set; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // test and bot replies (1000702, 1000705)

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResCreateBotAccount")]
    public class CSResCreateBotAccount : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is a test reply with no declared fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSResCreateBotCustomMap")]
    public class CSResCreateBotCustomMap : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is the bot map reply, which also declares nothing, so its fields are kept only in
        /// the extension store.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
