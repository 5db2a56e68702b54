/*
 * Declares the CSBattleMilestone protobuf-net message: three required uint fields plus an
 * extension store for unknown fields.
 */
using System;
using ProtoBuf;

namespace csproto
{
    /// <summary>
    /// Fields 1 to 3 carry base level, time and score. Each is written as a plain varint.
    /// </summary>
    [ProtoContract(Name = @"CSBattleMilestone")]
    [Serializable]
    public class CSBattleMilestone : ProtoBuf.IExtensible
    {
        /// <summary>
        /// The backing fields default to 0 until set.
        /// </summary>
        private uint _baseLevel;
        private uint _baseTime;
        private uint _baseScore;

        /// <summary>
        /// 基础等级
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"baseLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint baseLevel
        {
            get { return _baseLevel; }
            set { _baseLevel = value; }
        }

        /// <summary>
        /// 基础时间
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"baseTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint baseTime
        {
            get { return _baseTime; }
            set { _baseTime = value; }
        }

        /// <summary>
        /// 基础得分
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"baseScore", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint baseScore
        {
            get { return _baseScore; }
            set { _baseScore = value; }
        }

        /// <summary>
        /// Holds wire fields that match no ProtoMember so they survive being read and written
        /// again.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Called by protobuf-net; the store is created only when createIfMissing is true.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
