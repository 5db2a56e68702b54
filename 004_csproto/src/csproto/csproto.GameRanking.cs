/*
 * Three protobuf-net response messages for rankings: game records, scores and minesweeper results.
 * Each wraps a single repeated field 1 named records, holding CSGameRecordItem, CSScoreRankingItem
 * or CSMineRankingItem entries. Each also implements IExtensible, so fields it does not know are
 * kept and written back.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace csproto {

    // 玩家成绩
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSResGameRecordRanking")]
    public class CSResGameRecordRanking : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is readonly and exposed without a setter, so protobuf-net fills it by adding
        /// entries to this instance, and callers add to records rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CSGameRecordItem> _records = new global::System.Collections.Generic.List<CSGameRecordItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CSGameRecordItem> records
        {
            get { return _records; }
        }

        /// <summary>
        /// Holds unknown fields met during deserialization; it is created lazily when
        /// createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 玩家得分
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSResScoreRanking")]
    public class CSResScoreRanking : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same add-only list pattern as the game record message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CSScoreRankingItem> _records = new global::System.Collections.Generic.List<CSScoreRankingItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CSScoreRankingItem> records
        {
            get { return _records; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // 扫雷排行
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSResMineRanking")]
    public class CSResMineRanking : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Minesweeper results follow the same pattern.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CSMineRankingItem> _records = new global::System.Collections.Generic.List<CSMineRankingItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CSMineRankingItem> records
        {
            get { return _records; }
        }

        /// <summary>
        /// Each message keeps its own store of extension fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
