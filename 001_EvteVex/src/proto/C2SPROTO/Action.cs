#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace proto.C2SPROTO
{

    /// <summary>
    /// The Name argument sets the message name used in schemas. The field numbers in the
    /// ProtoMember attributes, not property names or order, decide the wire layout, so renumbering
    /// a member breaks compatibility with bytes already encoded.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DoMove")]
    [global::System.Serializable]
    public class DoMove : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null means the field was never assigned or was reset. The getter hides this by returning
        /// 13, but the serializer checks midSpecified, so a new DoMove writes no field 1 even
        /// though mid reads as 13.
        /// </summary>
        private int? _mid;
        /// <summary>
        /// TwosComplement writes the int as a plain varint: 13 fits in one byte, while any negative
        /// value is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            get
            { return _mid ?? 13; }
            set { _mid = value; }
        }
        /// <summary>
        /// XmlIgnore keeps the flag out of XML output, and Browsable(false) hides it from property
        /// grids. It only reports or toggles whether _mid holds a value.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool midSpecified
        {
            get { return _mid != null; }
            // Acts only when the requested state differs from the current one. Setting true on an
            // unset field stores the getter's fallback (13 here), so it becomes explicit and is
            // serialized. Setting false on a set field clears it to null. Setting true on a set
            // field, or false on an unset one, changes nothing, so an existing value is never
            // overwritten.
            set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; }
        }
        /// <summary>
        /// protobuf-net finds this by its naming convention and calls it before writing field 1,
        /// skipping the field when it returns false; it can be private because it is found by
        /// reflection.
        /// </summary>
        private bool ShouldSerializemid() { return midSpecified; }
        /// <summary>
        /// Returns the field to its unset state through midSpecified, so the null-clearing rule
        /// lives in one place.
        /// </summary>
        private void Resetmid() { midSpecified = false; }

        /// <summary>
        /// A reference-typed field with no Specified flag: presence is simply whether the reference
        /// is null. DefaultValue(null) tells the serializer to leave out field 2 while it is null.
        /// </summary>
        private C2SVector3 _pos = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public C2SVector3 pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// dir, speed, duration and mode share one pattern: unsigned, reading as 0 when unset, and
        /// marked present by any assignment, even 0. For example, dir = 300 goes out under field 3
        /// as the varint bytes 0xAC 0x02, while leaving dir unset writes nothing.
        /// </summary>
        private uint? _dir;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"dir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint dir
        {
            get { return _dir ?? default(uint); }
            set { _dir = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool dirSpecified
        {
            get { return _dir != null; }
            // Same toggle rule as midSpecified. Here dirSpecified = true on an unset field stores
            // 0 explicitly, so a zero direction is sent rather than left out.
            set { if (value == (_dir == null)) _dir = value ? this.dir : (uint?)null; }
        }
        private bool ShouldSerializedir() { return dirSpecified; }
        private void Resetdir() { dirSpecified = false; }

        private uint? _speed;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint speed
        {
            get { return _speed ?? default(uint); }
            set { _speed = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool speedSpecified
        {
            get { return _speed != null; }
            set { if (value == (_speed == null)) _speed = value ? this.speed : (uint?)null; }
        }
        private bool ShouldSerializespeed() { return speedSpecified; }
        private void Resetspeed() { speedSpecified = false; }

        /// <summary>
        /// Being a uint, duration cannot hold negatives. Assigning from an int needs an explicit
        /// cast, and in an unchecked context -1 becomes 4294967295, which is sent as a five-byte
        /// varint.
        /// </summary>
        private uint? _duration;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint duration
        {
            get { return _duration ?? default(uint); }
            set { _duration = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool durationSpecified
        {
            get { return _duration != null; }
            set { if (value == (_duration == null)) _duration = value ? this.duration : (uint?)null; }
        }
        private bool ShouldSerializeduration() { return durationSpecified; }
        private void Resetduration() { durationSpecified = false; }

        private uint? _mode;
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mode
        {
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

        /// <summary>
        /// Holds fields read from the wire whose numbers match no member here. It stays null until
        /// the serializer meets such a field or asks with createIfMissing, and its contents are
        /// written back out when the message is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so the hook stays off the public surface. The library helper
        /// creates the store lazily through the ref parameter, and only when createIfMissing is
        /// true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Same optional-scalar pattern as DoMove, plus a repeated target list. It has no position
    /// field, which is the only difference from DoPosSkill.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DoSkill")]
    [global::System.Serializable]
    public class DoSkill : global::ProtoBuf.IExtensible
    {
        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // The fallback here is 20, and as in every class it is not written unless midSpecified
            // is true. A receiver decoding a message without field 1 gets whatever fallback its
            // own class defines.
            get { return _mid ?? 20; }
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

        /// <summary>
        /// skillid is signed, and 0 is both the unset reading and a valid explicit value. Check
        /// skillidSpecified, not a comparison with 0, to know whether the field was sent.
        /// </summary>
        private int? _skillid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillid
        {
            get { return _skillid ?? default(int); }
            set { _skillid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool skillidSpecified
        {
            get { return _skillid != null; }
            set { if (value == (_skillid == null)) _skillid = value ? this.skillid : (int?)null; }
        }
        private bool ShouldSerializeskillid() { return skillidSpecified; }
        private void Resetskillid() { skillidSpecified = false; }

        /// <summary>
        /// Field numbers shift between classes: index is 3 here but 2 in DoAttack. A number has
        /// meaning only within its own contract.
        /// </summary>
        private int? _index;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index ?? default(int); }
            set { _index = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool indexSpecified
        {
            get { return _index != null; }
            set { if (value == (_index == null)) _index = value ? this.index : (int?)null; }
        }
        private bool ShouldSerializeindex() { return indexSpecified; }
        private void Resetindex() { indexSpecified = false; }

        private int? _force;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"force", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int force
        {
            get { return _force ?? default(int); }
            set { _force = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool forceSpecified
        {
            get { return _force != null; }
            set { if (value == (_force == null)) _force = value ? this.force : (int?)null; }
        }
        private bool ShouldSerializeforce() { return forceSpecified; }
        private void Resetforce() { forceSpecified = false; }

        /// <summary>
        /// The list is created once and never replaced. With no setter, deserialization appends
        /// decoded values to this same instance, and callers fill it with Add rather than by
        /// assignment.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _target = new global::System.Collections.Generic.List<long>();
        /// <summary>
        /// No IsPacked is set, so each long is written as its own field-5 entry. An empty list
        /// writes nothing and decodes back as an empty list, never null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> target => _target;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Fields 1 to 5 match DoSkill in name, type and number, and a position is added as field 6.
    /// Bytes encoded from a DoSkill therefore decode here with pos left null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DoPosSkill")]
    [global::System.Serializable]
    public class DoPosSkill : global::ProtoBuf.IExtensible
    {
        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // The fallback is 22. Leaving midSpecified false still writes nothing for field 1, and
            // the setter below follows the same toggle rule as in DoMove.
            get { return _mid ?? 22; }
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

        private int? _skillid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillid
        {
            get { return _skillid ?? default(int); }
            set { _skillid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool skillidSpecified
        {
            get { return _skillid != null; }
            set { if (value == (_skillid == null)) _skillid = value ? this.skillid : (int?)null; }
        }
        private bool ShouldSerializeskillid() { return skillidSpecified; }
        private void Resetskillid() { skillidSpecified = false; }

        private int? _index;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index ?? default(int); }
            set { _index = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool indexSpecified
        {
            get { return _index != null; }
            set { if (value == (_index == null)) _index = value ? this.index : (int?)null; }
        }
        private bool ShouldSerializeindex() { return indexSpecified; }
        private void Resetindex() { indexSpecified = false; }

        private int? _force;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"force", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int force
        {
            get { return _force ?? default(int); }
            set { _force = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool forceSpecified
        {
            get { return _force != null; }
            set { if (value == (_force == null)) _force = value ? this.force : (int?)null; }
        }
        private bool ShouldSerializeforce() { return forceSpecified; }
        private void Resetforce() { forceSpecified = false; }

        /// <summary>
        /// An append-only list as in DoSkill. Calling Clear empties the message's target field, and
        /// because the property has no setter the list itself cannot be replaced.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _target = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(5, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> target => _target;

        /// <summary>
        /// Written only when non-null, under field 6; this is the one member that sets the contract
        /// apart from DoSkill.
        /// </summary>
        private C2SVector3 _pos = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public C2SVector3 pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A single-target variant: target is one optional long at field 4 instead of a repeated list,
    /// and there is no skillid field.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DoAttack")]
    [global::System.Serializable]
    public class DoAttack : global::ProtoBuf.IExtensible
    {
        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // The fallback is 21; as elsewhere it is sent only after an explicit assignment or
            // after midSpecified is set to true.
            get { return _mid ?? 21; }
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

        private int? _index;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index ?? default(int); }
            set { _index = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool indexSpecified
        {
            get { return _index != null; }
            set { if (value == (_index == null)) _index = value ? this.index : (int?)null; }
        }
        private bool ShouldSerializeindex() { return indexSpecified; }
        private void Resetindex() { indexSpecified = false; }

        private int? _force;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"force", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int force
        {
            get { return _force ?? default(int); }
            set { _force = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool forceSpecified
        {
            get { return _force != null; }
            set { if (value == (_force == null)) _force = value ? this.force : (int?)null; }
        }
        private bool ShouldSerializeforce() { return forceSpecified; }
        private void Resetforce() { forceSpecified = false; }

        /// <summary>
        /// An absent target and a target of 0 both read as 0, so targetSpecified is the only way to
        /// tell them apart. A negative id would take ten varint bytes.
        /// </summary>
        private long? _target;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long target
        {
            get { return _target ?? default(long); }
            set { _target = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool targetSpecified
        {
            get { return _target != null; }
            // Example: on a new DoAttack, targetSpecified = true stores 0 and field 4 is written
            // as 0. Setting targetSpecified = false afterwards clears it back to null and field 4
            // is omitted.
            set { if (value == (_target == null)) _target = value ? this.target : (long?)null; }
        }
        private bool ShouldSerializetarget() { return targetSpecified; }
        private void Resettarget() { targetSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The smallest contract here: an optional mid and one optional long id.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ChooseTarget")]
    [global::System.Serializable]
    public class ChooseTarget : global::ProtoBuf.IExtensible
    {
        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // The fallback is 42; reading mid never changes midSpecified, so reading it alone
            // never causes field 1 to be written.
            get { return _mid ?? 42; }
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

        /// <summary>
        /// id = 0 is sent only if assigned or flagged through idSpecified. Otherwise field 2 is
        /// omitted and the receiver sees no id at all.
        /// </summary>
        private long? _id;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries an optional long id and an optional int templId. The two are independent, so either,
    /// both or neither may appear on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"DoCollect")]
    [global::System.Serializable]
    public class DoCollect : global::ProtoBuf.IExtensible
    {
        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // When written explicitly, this fallback of 252 takes two varint bytes (0xFC 0x01),
            // while the fallbacks in the other classes fit in one byte.
            get { return _mid ?? 252; }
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
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        /// The Name argument does not appear in the binary encoding, which uses only field number
        /// 3. Renaming the property is harmless on the wire, but changing the number is not.
        /// </summary>
        private int? _templId;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"templId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int templId
        {
            get { return _templId ?? default(int); }
            set { _templId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool templIdSpecified
        {
            get { return _templId != null; }
            set { if (value == (_templId == null)) _templId = value ? this.templId : (int?)null; }
        }
        private bool ShouldSerializetemplId() { return templIdSpecified; }
        private void ResettemplId() { templIdSpecified = false; }

        /// <summary>
        /// Each instance keeps its own extension store, so unknown fields read into one message are
        /// never shared with another.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
