/*
 * Carries a region status notice as three optional varint fields: mid, status and param at tags 1
 * to 3. Every field reads as a fallback when absent and records presence through its nullable
 * backing field. protobuf-net writes a field only when its ShouldSerialize method, found by name,
 * returns true, which here means the backing field is non-null.
 */
using System;
using ProtoBuf;

namespace proto.S2CPROTO
{
    /// <summary>
    /// The host enters (status 0) or leaves (1) a safe region; param is the region's id. The unset mid reads as the message's own code. Every scalar is optional and only written when set.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"NotifyRegionStatus")]
    [global::System.Serializable]
    public class NotifyRegionStatus : global::ProtoBuf.IExtensible
    {
        public const S2CID Code = S2CID.ID_NOTIFYREGIONSTATUS;
        public NotifyRegionStatus() { }

        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // An unset mid reads as 600 without being written; assign it, or set midSpecified, to
            // put it on the wire.
            get { return _mid ?? 600; }
            set { _mid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool midSpecified
        {
            get { return _mid != null; }
            set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; }
        }
        private bool ShouldSerializemid() { return midSpecified; }
        private void Resetmid() { midSpecified = false; }
        private int? _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            // A missing status also reads as 0, the same as an explicit enter, so only
            // statusSpecified tells a message without a status from an enter.
            get { return _status ?? default(int); }
            set { _status = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool statusSpecified
        {
            get { return _status != null; }
            // Setting statusSpecified = false drops the stored value, and the getter falls back to
            // 0 again.
            set { if (value == (_status == null)) _status = value ? this.status : (int?)null; }
        }
        private bool ShouldSerializestatus() { return statusSpecified; }
        private void Resetstatus() { statusSpecified = false; }
        private long? _param;
        /// <summary>
        /// With TwosComplement a negative param is written as a ten-byte varint, while small
        /// positive values take one or two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long param
        {
            get { return _param ?? default(long); }
            set { _param = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool paramSpecified
        {
            get { return _param != null; }
            set { if (value == (_param == null)) _param = value ? this.param : (long?)null; }
        }
        private bool ShouldSerializeparam() { return paramSpecified; }
        private void Resetparam() { paramSpecified = false; }
        /// <summary>
        /// Holds tags this contract does not list, so a read followed by a write keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
