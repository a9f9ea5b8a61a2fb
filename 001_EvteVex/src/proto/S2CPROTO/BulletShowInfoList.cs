/*
 * Holds one server message for protobuf-net. Each scalar lives in a nullable backing field, where
 * null means the field was absent on the wire, and its public property returns a fallback instead.
 * The matching Specified property and the private ShouldSerialize and Reset methods, which
 * protobuf-net and the component model find by name, all read or clear that same field, so whether
 * a field is written depends on it holding a value. The byte array info has no such pair and is
 * left out when null.
 */
using System;
using ProtoBuf;

namespace proto.S2CPROTO
{
    /// <summary>
    /// count bullet records packed one after another in info. The unset mid reads as the message's own code. Every scalar is optional and only written when set.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"BulletShowInfoList")]
    [global::System.Serializable]
    public class BulletShowInfoList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A const, so it is copied into callers at compile time; it carries no ProtoMember and
        /// never goes on the wire.
        /// </summary>
        public const S2CID Code = S2CID.ID_BULLETSHOWINFOLIST;
        public BulletShowInfoList() { }

        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            get { return _mid ?? 391; }
            set { _mid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool midSpecified
        {
            get { return _mid != null; }
            // Setting true on an unset field stores the fallback, so a new message given
            // midSpecified = true holds 391 and writes it as field 1. Setting false clears the
            // field. Setting the state it already has changes nothing.
            set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; }
        }
        private bool ShouldSerializemid() { return midSpecified; }
        private void Resetmid() { midSpecified = false; }
        private int? _count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count ?? default(int); }
            set { _count = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool countSpecified
        {
            get { return _count != null; }
            set { if (value == (_count == null)) _count = value ? this.count : (int?)null; }
        }
        private bool ShouldSerializecount() { return countSpecified; }
        private void Resetcount() { countSpecified = false; }
        private byte[] _info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public byte[] info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
