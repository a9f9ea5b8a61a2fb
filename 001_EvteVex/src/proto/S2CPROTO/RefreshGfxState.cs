/*
 * Carries an object's effect bit set as optional fields mid, id and state at tags 1 to 3. Each
 * scalar stores a nullable value and the property returns a fallback when it is null. A Specified
 * flag exposes presence, and protobuf-net's by-name ShouldSerialize checks keep unset fields off
 * the wire. Undeclared tags are parked in the extension object.
 */
using System;
using ProtoBuf;

namespace proto.S2CPROTO
{
    /// <summary>
    /// The buff effect bits of an object. The unset mid reads as the message's own code. Every scalar is optional and only written when set.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RefreshGfxState")]
    [global::System.Serializable]
    public class RefreshGfxState : global::ProtoBuf.IExtensible
    {
        public const S2CID Code = S2CID.ID_REFRESHGFXSTATE;
        public RefreshGfxState() { }

        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // An unset mid reads as 92 and remains unsent until assigned.
            get { return _mid ?? 92; }
            set { _mid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool midSpecified
        {
            get { return _mid != null; }
            // midSpecified = true on an unset field stores 92, and false on a set field clears it
            // back to null.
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
        /// <summary>
        /// Held as a signed long, so a bit set at position 63 makes state negative, and
        /// TwosComplement then writes it as a ten-byte varint.
        /// </summary>
        private long? _state;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long state
        {
            // An absent state reads as 0, indistinguishable from "no bits set" without
            // stateSpecified.
            get { return _state ?? default(long); }
            set { _state = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool stateSpecified
        {
            get { return _state != null; }
            // Clearing presence throws away the stored bits, and the getter returns 0 again.
            set { if (value == (_state == null)) _state = value ? this.state : (long?)null; }
        }
        /// <summary>
        /// Found by name by protobuf-net and checked before tag 3 is written.
        /// </summary>
        private bool ShouldSerializestate() { return stateSpecified; }
        private void Resetstate() { stateSpecified = false; }
        /// <summary>
        /// Created only when asked for with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
