/*
 * Holds a protobuf-net position message with three float fields, numbered 1 to 3, each kept in a
 * nullable backing field. A null field reads as 0 but is left off the wire. The xSpecified-style
 * flags and the ShouldSerialize and Reset pairs let protobuf-net and callers test and clear that
 * state, and the implicit operator hands the values on as a def.VECTOR3.
 */
using System;
using ProtoBuf;

namespace proto.S2CPROTO
{
    /// <summary>
    /// A position in world units. Every scalar is optional and only written when set.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"S2CVector3")]
    [global::System.Serializable]
    public class S2CVector3 : global::ProtoBuf.IExtensible
    {
        public S2CVector3() { }

        /// <summary>
        /// Null means never set or cleared; that, not the value 0, decides whether x is written, so
        /// an explicitly set 0 is still sent.
        /// </summary>
        private float? _x;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float x
        {
            // An unset x reads as 0, so this getter cannot tell unset from 0; xSpecified can.
            get { return _x ?? default(float); }
            set { _x = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool xSpecified
        {
            get { return _x != null; }
            // Acts only on a change of state: true on an unset field stores the current value, 0,
            // and false on a set one clears it; true on an already set field keeps its value.
            set { if (value == (_x == null)) _x = value ? this.x : (float?)null; }
        }
        /// <summary>
        /// protobuf-net finds these private methods by their name pattern: ShouldSerializex skips
        /// the field while it is unset, and Resetx clears it.
        /// </summary>
        private bool ShouldSerializex() { return xSpecified; }
        private void Resetx() { xSpecified = false; }
        private float? _y;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float y
        {
            get { return _y ?? default(float); }
            set { _y = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ySpecified
        {
            get { return _y != null; }
            set { if (value == (_y == null)) _y = value ? this.y : (float?)null; }
        }
        private bool ShouldSerializey() { return ySpecified; }
        private void Resety() { ySpecified = false; }
        private float? _z;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float z
        {
            get { return _z ?? default(float); }
            set { _z = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool zSpecified
        {
            get { return _z != null; }
            set { if (value == (_z == null)) _z = value ? this.z : (float?)null; }
        }
        private bool ShouldSerializez() { return zSpecified; }
        private void Resetz() { zSpecified = false; }
        /// <summary>
        /// Unset fields arrive in the VECTOR3 as 0; a null S2CVector3 throws
        /// NullReferenceException, because v.x is read.
        /// </summary>
        public static implicit operator def.VECTOR3(S2CVector3 v)
        {
            return new def.VECTOR3(v.x, v.y, v.z);
        }
        /// <summary>
        /// Keeps fields with numbers this class does not declare, met while reading, created on
        /// demand by GetExtensionObject, so protobuf-net can write them out again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
