/*
 * Carries a protobuf-net message of five optional int fields numbered 1 to 5. Each is stored as a
 * nullable int, and the public getter returns a fallback when nothing is stored. The matching
 * Specified property and the ShouldSerialize and Reset methods read or clear that presence, so
 * only assigned fields reach the wire. An extension slot holds any decoded fields that the
 * contract does not declare.
 */
using System;
using ProtoBuf;
using UnityEngine;


namespace proto.S2CPROTO
{
    [global::ProtoBuf.ProtoContract(Name = @"NotifyTempSkillInfo")]
    [global::System.Serializable]
    public class NotifyTempSkillInfo : global::ProtoBuf.IExtensible
    {
        public NotifyTempSkillInfo() { }

        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // With nothing stored, mid reads 65; skillid, skillLevel, endTime and maxCount read 0
            // instead.
            get { return _mid ?? 65; }
            set { _mid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool midSpecified
        {
            get { return _mid != null; }
            // The setter acts only when the request differs from the current state: true on an
            // unset field stores 65, false clears it, and true on a set field keeps its value.
            set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; }
        }
        /// <summary>
        /// protobuf-net calls this by naming convention to decide whether field 1 is written.
        /// </summary>
        private bool ShouldSerializemid() { return midSpecified; }
        /// <summary>
        /// Returns mid to its unset state, after which it reads 65 again and is skipped on write.
        /// </summary>
        private void Resetmid() { midSpecified = false; }
        private int? _skillid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillid
        {
            get { return _skillid ?? default(int); }
            set { _skillid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool skillidSpecified
        {
            get { return _skillid != null; }
            set { if (value == (_skillid == null)) _skillid = value ? this.skillid : (int?)null; }
        }
        private bool ShouldSerializeskillid() { return skillidSpecified; }
        private void Resetskillid() { skillidSpecified = false; }
        private int? _skillLevel;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"skillLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillLevel
        {
            get { return _skillLevel ?? default(int); }
            set { _skillLevel = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool skillLevelSpecified
        {
            get { return _skillLevel != null; }
            set { if (value == (_skillLevel == null)) _skillLevel = value ? this.skillLevel : (int?)null; }
        }
        private bool ShouldSerializeskillLevel() { return skillLevelSpecified; }
        private void ResetskillLevel() { skillLevelSpecified = false; }
        private int? _endTime;
        /// <summary>
        /// TwosComplement writes a plain varint, so a negative endTime costs ten bytes while small
        /// positive values take one or two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int endTime
        {
            get { return _endTime ?? default(int); }
            // Assigning 0 still marks endTime present, so an explicit zero is sent, unlike an
            // unset field.
            set { _endTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool endTimeSpecified
        {
            get { return _endTime != null; }
            set { if (value == (_endTime == null)) _endTime = value ? this.endTime : (int?)null; }
        }
        private bool ShouldSerializeendTime() { return endTimeSpecified; }
        private void ResetendTime() { endTimeSpecified = false; }
        private int? _maxCount;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"maxCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxCount
        {
            get { return _maxCount ?? default(int); }
            set { _maxCount = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool maxCountSpecified
        {
            get { return _maxCount != null; }
            // Example: on a fresh message, maxCountSpecified = true stores 0 and makes the field
            // serializable; setting it false later nulls it again.
            set { if (value == (_maxCount == null)) _maxCount = value ? this.maxCount : (int?)null; }
        }
        private bool ShouldSerializemaxCount() { return maxCountSpecified; }
        private void ResetmaxCount() { maxCountSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Creates the extension store on first request only when createIfMissing is true;
        /// otherwise it returns whatever is already held, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
