/*
 * Carries a protobuf-net message with three optional fields: an int at 1, a long at 2 and an int
 * at 3. Each is kept in a nullable field so the serializer writes only those that were assigned or
 * decoded. Getters substitute a fallback for absent values, and the extension slot keeps
 * undeclared fields.
 */
using System;
using ProtoBuf;
using UnityEngine;


namespace proto.S2CPROTO
{
    [global::ProtoBuf.ProtoContract(Name = @"ObjBeHurt")]
    [global::System.Serializable]
    public class ObjBeHurt : global::ProtoBuf.IExtensible
    {
        public ObjBeHurt() { }

        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // An absent field 1 reads as 103 while its Specified flag stays false.
            get { return _mid ?? 103; }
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
            // Example: on a fresh object, attackeridSpecified = true stores 0; assigning 5 and
            // then setting the flag false leaves it null, and reading it gives 0.
            set { if (value == (_attackerid == null)) _attackerid = value ? this.attackerid : (long?)null; }
        }
        private bool ShouldSerializeattackerid() { return attackeridSpecified; }
        private void Resetattackerid() { attackeridSpecified = false; }
        private int? _damage;
        /// <summary>
        /// TwosComplement writes damage as a plain varint, so a negative amount takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int damage
        {
            get { return _damage ?? default(int); }
            set { _damage = value; }
        }
        [global::System.Xml.Serialization.XmlIgnoreAttribute]
        [global::System.ComponentModel.Browsable(false)]
        public bool damageSpecified
        {
            get { return _damage != null; }
            set { if (value == (_damage == null)) _damage = value ? this.damage : (int?)null; }
        }
        /// <summary>
        /// protobuf-net consults this by convention; returning false omits field 3.
        /// </summary>
        private bool ShouldSerializedamage() { return damageSpecified; }
        private void Resetdamage() { damageSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Returns the existing extension store, building an empty one first only if
        /// createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
