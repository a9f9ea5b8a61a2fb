/*
 * Carries a protobuf-net message with three optional fields: an int at 1, a long at 2 and an int
 * at 3. Each is stored as a nullable value so an assignment can be told apart from the fallback
 * value. The Specified, ShouldSerialize and Reset members let the serializer emit only assigned
 * fields.
 */
using System;
using ProtoBuf;
using UnityEngine;


namespace proto.S2CPROTO
{
    [global::ProtoBuf.ProtoContract(Name = @"ObjBeHeal")]
    [global::System.Serializable]
    public class ObjBeHeal : global::ProtoBuf.IExtensible
    {
        public ObjBeHeal() { }

        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // Unset reads as 118; attackerid and heal read 0.
            get { return _mid ?? 118; }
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
        private long? _attackerid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"attackerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long attackerid
        {
            get { return _attackerid ?? default(long); }
            set { _attackerid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool attackeridSpecified
        {
            get { return _attackerid != null; }
            // Setting true on a fresh message stores 0 and makes attackerid present; false nulls
            // it, and a repeated request changes nothing.
            set { if (value == (_attackerid == null)) _attackerid = value ? this.attackerid : (long?)null; }
        }
        private bool ShouldSerializeattackerid() { return attackeridSpecified; }
        private void Resetattackerid() { attackeridSpecified = false; }
        private int? _heal;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"heal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int heal
        {
            // An explicit heal of 0 is still sent because assignment makes it present; only an
            // unset field is skipped.
            get { return _heal ?? default(int); }
            set { _heal = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool healSpecified
        {
            get { return _heal != null; }
            set { if (value == (_heal == null)) _heal = value ? this.heal : (int?)null; }
        }
        private bool ShouldSerializeheal() { return healSpecified; }
        /// <summary>
        /// Returns heal to unset so it reads 0 and is left out of the next write.
        /// </summary>
        private void Resetheal() { healSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The extension store is created only when createIfMissing is true and nothing is held
        /// yet.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
