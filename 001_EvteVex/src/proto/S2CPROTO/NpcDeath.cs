/*
 * Carries a protobuf-net message of eight optional fields: an int at 1, two longs at 2 and 3, a
 * uint at 4, a bool at 5 and three ints at 6 to 8. Every field keeps a nullable backing value that
 * records whether it was assigned or decoded, and the public getter supplies a fallback. The
 * Specified property and its ShouldSerialize and Reset methods expose that presence to the
 * serializer, so unassigned fields are skipped. Unknown fields read from the wire are kept in the
 * extension slot.
 */
using System;
using ProtoBuf;
using UnityEngine;


namespace proto.S2CPROTO
{
    [global::ProtoBuf.ProtoContract(Name = @"NpcDeath")]
    [global::System.Serializable]
    public class NpcDeath : global::ProtoBuf.IExtensible
    {
        public NpcDeath() { }

        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // Falls back to 353 when unset; every other field here falls back to zero or false.
            get { return _mid ?? 353; }
            set { _mid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool midSpecified
        {
            get { return _mid != null; }
            // Setting true on an unset mid stores 353 so it will be written; setting true again is
            // a no-op, and false drops the stored value.
            set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; }
        }
        private bool ShouldSerializemid() { return midSpecified; }
        private void Resetmid() { midSpecified = false; }
        private long? _killer;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"killer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long killer
        {
            // killer and npcid are longs, so values above the int range round-trip without
            // truncation.
            get { return _killer ?? default(long); }
            set { _killer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool killerSpecified
        {
            get { return _killer != null; }
            set { if (value == (_killer == null)) _killer = value ? this.killer : (long?)null; }
        }
        /// <summary>
        /// Read by protobuf-net through its ShouldSerialize naming convention; false leaves field 2
        /// out of the output.
        /// </summary>
        private bool ShouldSerializekiller() { return killerSpecified; }
        private void Resetkiller() { killerSpecified = false; }
        private long? _npcid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"npcid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long npcid
        {
            get { return _npcid ?? default(long); }
            set { _npcid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool npcidSpecified
        {
            get { return _npcid != null; }
            set { if (value == (_npcid == null)) _npcid = value ? this.npcid : (long?)null; }
        }
        private bool ShouldSerializenpcid() { return npcidSpecified; }
        private void Resetnpcid() { npcidSpecified = false; }
        private uint? _attackStamp;
        /// <summary>
        /// A uint under TwosComplement is an unsigned varint, so values up to 4294967295 fit and
        /// none are negative.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"attackStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint attackStamp
        {
            // Unset reads as 0, which is indistinguishable by value from an explicit 0; check
            // attackStampSpecified to tell them apart.
            get { return _attackStamp ?? default(uint); }
            set { _attackStamp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool attackStampSpecified
        {
            get { return _attackStamp != null; }
            set { if (value == (_attackStamp == null)) _attackStamp = value ? this.attackStamp : (uint?)null; }
        }
        private bool ShouldSerializeattackStamp() { return attackStampSpecified; }
        private void ResetattackStamp() { attackStampSpecified = false; }
        private bool? _corpseRemain;
        /// <summary>
        /// Bools use the default format, a one-byte varint of 0 or 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"corpseRemain", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool corpseRemain
        {
            // Unset reads false; corpseRemainSpecified reports whether false was actually received
            // or assigned.
            get { return _corpseRemain ?? default(bool); }
            set { _corpseRemain = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool corpseRemainSpecified
        {
            get { return _corpseRemain != null; }
            set { if (value == (_corpseRemain == null)) _corpseRemain = value ? this.corpseRemain : (bool?)null; }
        }
        private bool ShouldSerializecorpseRemain() { return corpseRemainSpecified; }
        private void ResetcorpseRemain() { corpseRemainSpecified = false; }
        private int? _mask;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"mask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mask
        {
            // Negative values encode as ten-byte varints under TwosComplement.
            get { return _mask ?? default(int); }
            set { _mask = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool maskSpecified
        {
            get { return _mask != null; }
            set { if (value == (_mask == null)) _mask = value ? this.mask : (int?)null; }
        }
        private bool ShouldSerializemask() { return maskSpecified; }
        private void Resetmask() { maskSpecified = false; }
        private int? _skillid;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        /// <summary>
        /// Clears skillid so it reads 0 and is no longer serialized.
        /// </summary>
        private void Resetskillid() { skillidSpecified = false; }
        private int? _skillIndex;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"skillIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillIndex
        {
            get { return _skillIndex ?? default(int); }
            set { _skillIndex = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool skillIndexSpecified
        {
            get { return _skillIndex != null; }
            // Presence flips only when the requested state differs, so setting true twice keeps
            // the assigned index.
            set { if (value == (_skillIndex == null)) _skillIndex = value ? this.skillIndex : (int?)null; }
        }
        private bool ShouldSerializeskillIndex() { return skillIndexSpecified; }
        private void ResetskillIndex() { skillIndexSpecified = false; }
        /// <summary>
        /// Lazily created holder for fields in the incoming data that have no member here, so they
        /// survive a decode and re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
