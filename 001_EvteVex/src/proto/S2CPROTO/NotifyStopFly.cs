/*
 * Carries a protobuf-net message with two optional fields: field 1 an int and field 2 a long, both
 * written as plain varints. Each value sits in a nullable backing field, so a field left unset
 * differs from one set to its default. Getters substitute a fallback, while the Specified
 * properties and ShouldSerialize methods let the serializer write only stored values. The
 * extension slot keeps any fields the contract does not declare.
 */
using System;
using ProtoBuf;
using UnityEngine;


namespace proto.S2CPROTO
{
    [global::ProtoBuf.ProtoContract(Name = @"NotifyStopFly")]
    [global::System.Serializable]
    public class NotifyStopFly : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Being const, this is compiled into callers and never serialized; it pairs the class with
        /// its S2CID entry.
        /// </summary>
        public const S2CID Code = S2CID.ID_NOTIFYSTOPFLY;
        public NotifyStopFly() { }

        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // Unset reads as 32, yet midSpecified stays false, so 32 is not sent unless it is
            // assigned.
            get { return _mid ?? 32; }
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
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
            get { return _id != null; }
            set { if (value == (_id == null)) _id = value ? this.id : (long?)null; }
        }
        private bool ShouldSerializeid() { return idSpecified; }
        private void Resetid() { idSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
