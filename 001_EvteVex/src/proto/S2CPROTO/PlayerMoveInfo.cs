/*
 * Describes one object's move as id, pos, speed, mode and duration at tags 1 to 5. Unlike the
 * notify messages in this folder it has no Code constant and no mid field, so id is tag 1 here.
 * Scalars use nullable backing fields with Specified flags and fall back to 0 when absent. pos has
 * no flag and is absent whenever it is null.
 */
using System;
using ProtoBuf;

namespace proto.S2CPROTO
{
    /// <summary>
    /// Where an object stops: its id, position and the move it ends. Every scalar is optional and only written when set.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PlayerMoveInfo")]
    [global::System.Serializable]
    public class PlayerMoveInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net by default builds an instance through a parameterless constructor before
        /// filling fields, so removing this breaks reading.
        /// </summary>
        public PlayerMoveInfo() { }

        /// <summary>
        /// Tag 1 is id in this contract, not mid; tags decide the binary layout, so renumbering
        /// breaks older peers.
        /// </summary>
        private long? _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        /// A null pos is omitted on write and stays null after a read that lacks tag 2, so check it
        /// before use.
        /// </summary>
        private S2CVector3 _pos = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public S2CVector3 pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private uint? _speed;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint speed
        {
            // Unsigned with TwosComplement is a plain varint: speed 300 takes two bytes, and 0
            // reads the same whether absent or sent.
            get { return _speed ?? default(uint); }
            set { _speed = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool speedSpecified
        {
            get { return _speed != null; }
            // Setting speedSpecified = true on an unset field stores 0, so tag 3 is then written
            // as 0.
            set { if (value == (_speed == null)) _speed = value ? this.speed : (uint?)null; }
        }
        private bool ShouldSerializespeed() { return speedSpecified; }
        private void Resetspeed() { speedSpecified = false; }
        private uint? _mode;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mode
        {
            // A mode that was never sent reads as 0; modeSpecified distinguishes that from an
            // explicit 0.
            get { return _mode ?? default(uint); }
            set { _mode = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool modeSpecified
        {
            get { return _mode != null; }
            set { if (value == (_mode == null)) _mode = value ? this.mode : (uint?)null; }
        }
        private bool ShouldSerializemode() { return modeSpecified; }
        private void Resetmode() { modeSpecified = false; }
        private uint? _duration;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint duration
        {
            // An absent duration also reads as 0; the field carries no unit in this code.
            get { return _duration ?? default(uint); }
            set { _duration = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool durationSpecified
        {
            get { return _duration != null; }
            // Clearing with false removes the stored value so tag 5 is dropped on the next write.
            set { if (value == (_duration == null)) _duration = value ? this.duration : (uint?)null; }
        }
        private bool ShouldSerializeduration() { return durationSpecified; }
        private void Resetduration() { durationSpecified = false; }
        /// <summary>
        /// Created lazily and only when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
