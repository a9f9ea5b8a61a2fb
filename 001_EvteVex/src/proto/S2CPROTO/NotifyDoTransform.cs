/*
 * Serializes one shape change message with protobuf-net as mid, id and transId, fields 1 to 3.
 * Each is kept in a nullable field whose getter falls back to 820 for mid and 0 for id and
 * transId. Each is written only when that field holds a value, through the Specified properties
 * and the private ShouldSerialize methods.
 */
using System;
using ProtoBuf;

namespace proto.S2CPROTO
{
    /// <summary>
    /// A player takes another shape; transId 0 ends it. The unset mid reads as the message's own code. Every scalar is optional and only written when set.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"NotifyDoTransform")]
    [global::System.Serializable]
    public class NotifyDoTransform : global::ProtoBuf.IExtensible
    {
        public const S2CID Code = S2CID.ID_NOTIFYDOTRANSFORM;
        public NotifyDoTransform() { }

        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // 820 is only the unset reading; a message built without touching mid writes no field
            // 1.
            get { return _mid ?? 820; }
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
        private long? _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id ?? default(long); }
            set { _id = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
            get { return _id != null; }
            set { if (value == (_id == null)) _id = value ? this.id : (long?)null; }
        }
        private bool ShouldSerializeid() { return idSpecified; }
        private void Resetid() { idSpecified = false; }
        private int? _transId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"transId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int transId
        {
            // An absent transId reads 0 here, the same as a sent 0, so code that treats 0 as
            // ending the shape acts the same in both cases unless it checks transIdSpecified.
            get { return _transId ?? default(int); }
            set { _transId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool transIdSpecified
        {
            get { return _transId != null; }
            // Example: on a new message, transIdSpecified = true stores 0 and writes field 3 as 0;
            // set to false afterwards, the field returns to null and is dropped.
            set { if (value == (_transId == null)) _transId = value ? this.transId : (int?)null; }
        }
        private bool ShouldSerializetransId() { return transIdSpecified; }
        private void ResettransId() { transIdSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
