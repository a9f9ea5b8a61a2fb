/*
 * Defines protobuf-net message contracts that only store and expose data, with no behavior of
 * their own. Each scalar field sits in a nullable backing field, so a field that was never set
 * (null) stays distinct from one set to its default, even though the public getter hides that
 * difference. For each scalar, a paired XxxSpecified property, ShouldSerializeXxx and ResetXxx all
 * go through that null check, and protobuf-net uses it to decide whether to write the field.
 * Unknown fields met while reading are kept in a per-instance extension object, so they can be
 * written back out.
 */
namespace proto.S2CPROTO
{
    /// <summary>
    /// A newly constructed instance has every scalar unset. Because each ShouldSerialize method
    /// returns false while its field is null, it serializes to an empty payload until a property is
    /// assigned.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ObjRunNormalAttack")]
    public class ObjRunNormalAttack : global::ProtoBuf.IExtensible
    {
        public ObjRunNormalAttack() {}
        
        /// <summary>
        /// Null means the field is absent from the wire. Assigning through mid, even assigning 52,
        /// makes the field present, so it is written.
        /// </summary>
        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // Reading an unset mid yields 52, not 0, so mid == 52 cannot tell an explicit 52 from
            // absence; check midSpecified for that.
            get { return _mid ?? 52; }
            set { _mid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            // An unset id reads as 0, the same as an explicit 0; only idSpecified separates the
            // two cases.
            get { return _id ?? default(long); }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            // index is a signed int written as a plain varint, so a negative value costs ten bytes
            // on the wire while a small positive one takes one byte.
            get { return _index ?? default(int); }
            set { _index = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"targetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long targetid
        {
            // Here targetid is a single long, unlike the repeated targetid lists in ObjRunPosSkill
            // and ObjRunSkill, so code shared across these types cannot treat the field the same
            // way.
            get { return _targetid ?? default(long); }
            set { _targetid = value; }
        }
        /// <summary>
        /// The uint is encoded as an unsigned varint, so a value takes one to five bytes and has no
        /// negative form.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"attackStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint attackStamp
        {
            get { return _attackStamp ?? default(uint); }
            set { _attackStamp = value; }
        }
        /// <summary>
        /// Created lazily by GetExtensionObject below. It stays null until a reader stores unknown
        /// fields or a caller asks with createIfMissing set to true.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// These backing fields follow the properties that use them; C# resolves members regardless
        /// of order, and the wire identifies each member by its ProtoMember number, not by where it
        /// is declared.
        /// </summary>
        private uint? _attackStamp;
        private long? _targetid;
        private int? _index;
        private long? _id;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference. The field is passed by ref so the shared helper can allocate the extension
        /// object and store it in this instance.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        /// <summary>
        /// Hidden from XML serialization and from designer property grids, because it mirrors the
        /// presence of _mid rather than holding data of its own.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool midSpecified
        {
          get => _mid != null;
          // Acts only when the requested state differs from the current one. Example: with _mid
          // null, setting true assigns this.mid, which is the default 52, so the field becomes an
          // explicit 52. Setting false while _mid holds 7 resets it to null. Setting true while it
          // holds 7 leaves 7 untouched.
          set { if(value == (_mid==null)) {_mid = value ? this.mid : (int?)null;} }
        }
        /// <summary>
        /// Follows the ShouldSerialize{Member} naming convention, which protobuf-net and the .NET
        /// component model look up by name. It returns false while the field is null, so an unset
        /// mid is left out instead of being written as 52.
        /// </summary>
        private bool ShouldSerializemid() => midSpecified;
        /// <summary>
        /// Clears the explicit value by going through midSpecified, so a later read of mid falls
        /// back to 52.
        /// </summary>
        private void Resetmid() => midSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
          get => _id != null;
          set { if(value == (_id==null)) {_id = value ? this.id : (long?)null;} }
        }
        private bool ShouldSerializeid() => idSpecified;
        private void Resetid() => idSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool indexSpecified
        {
          get => _index != null;
          set { if(value == (_index==null)) {_index = value ? this.index : (int?)null;} }
        }
        private bool ShouldSerializeindex() => indexSpecified;
        private void Resetindex() => indexSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool targetidSpecified
        {
          get => _targetid != null;
          set { if(value == (_targetid==null)) {_targetid = value ? this.targetid : (long?)null;} }
        }
        private bool ShouldSerializetargetid() => targetidSpecified;
        /// <summary>
        /// After a reset, targetid reads as 0 and is dropped from output; no other field is
        /// touched.
        /// </summary>
        private void Resettargetid() => targetidSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool attackStampSpecified
        {
          get => _attackStamp != null;
          set { if(value == (_attackStamp==null)) {_attackStamp = value ? this.attackStamp : (uint?)null;} }
        }
        private bool ShouldSerializeattackStamp() => attackStampSpecified;
        private void ResetattackStamp() => attackStampSpecified = false;

    }
    
    /// <summary>
    /// Uses the same nullable-scalar pattern, plus a repeated targetid list and an optional pos
    /// message. Neither of those has a Specified companion, so their presence is judged by the
    /// list's contents and by null instead.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ObjRunPosSkill")]
    public class ObjRunPosSkill : global::ProtoBuf.IExtensible
    {
        public ObjRunPosSkill() {}
        
        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // An unset mid reads as 60 here. Each class in this namespace has its own default, so
            // a handler shared across them cannot assume a single value.
            get { return _mid ?? 60; }
            set { _mid = value; }
        }
        private long? _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id ?? default(long); }
            set { _id = value; }
        }
        /// <summary>
        /// Readonly and created with the instance, so targetid is never null and one list lasts for
        /// the object's lifetime. Merging further data into an existing instance appends to this
        /// list rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _targetid = new global::System.Collections.Generic.List<long>();
        /// <summary>
        /// Without IsPacked, each id is written with its own tag. An empty list writes nothing, so
        /// empty and absent look the same on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"targetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> targetid
        {
            // There is no setter, so callers change the contents through Add, Clear or other list
            // methods on the returned instance.
            get { return _targetid; }
        }
        private int? _skillid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillid
        {
            get { return _skillid ?? default(int); }
            set { _skillid = value; }
        }
        private int? _skillIndex;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"skillIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillIndex
        {
            get { return _skillIndex ?? default(int); }
            set { _skillIndex = value; }
        }
        private uint? _attackStamp;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"attackStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint attackStamp
        {
            get { return _attackStamp ?? default(uint); }
            set { _attackStamp = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Message-typed and nullable. Null marks absence, which is why there is no posSpecified
        /// pair.
        /// </summary>
        private S2CVector3 _pos = null;
        /// <summary>
        /// With DefaultValue(null) and the null start value, an unassigned pos is left out of the
        /// output, and a payload without it reads back with pos still null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public S2CVector3 pos
        {
            // Returns the stored reference itself, so changes made to the returned object show up
            // in this message. Callers must check for null before use.
            get { return _pos; }
            set { _pos = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool midSpecified
        {
          get => _mid != null;
          // Example: with _mid null, setting true stores 60. Reading mid gives 60 either way, but
          // midSpecified now reports true and the value is written.
          set { if(value == (_mid==null)) {_mid = value ? this.mid : (int?)null;} }
        }
        private bool ShouldSerializemid() => midSpecified;
        private void Resetmid() => midSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
          get => _id != null;
          set { if(value == (_id==null)) {_id = value ? this.id : (long?)null;} }
        }
        private bool ShouldSerializeid() => idSpecified;
        private void Resetid() => idSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool skillidSpecified
        {
          get => _skillid != null;
          set { if(value == (_skillid==null)) {_skillid = value ? this.skillid : (int?)null;} }
        }
        private bool ShouldSerializeskillid() => skillidSpecified;
        private void Resetskillid() => skillidSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool skillIndexSpecified
        {
          get => _skillIndex != null;
          set { if(value == (_skillIndex==null)) {_skillIndex = value ? this.skillIndex : (int?)null;} }
        }
        private bool ShouldSerializeskillIndex() => skillIndexSpecified;
        private void ResetskillIndex() => skillIndexSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool attackStampSpecified
        {
          get => _attackStamp != null;
          set { if(value == (_attackStamp==null)) {_attackStamp = value ? this.attackStamp : (uint?)null;} }
        }
        private bool ShouldSerializeattackStamp() => attackStampSpecified;
        private void ResetattackStamp() => attackStampSpecified = false;

    }
    
    /// <summary>
    /// Has the same six members under the same tags as ObjRunPosSkill but no pos member, and its
    /// mid defaults to 51 instead of 60.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ObjRunSkill")]
    public class ObjRunSkill : global::ProtoBuf.IExtensible
    {
        public ObjRunSkill() {}
        
        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // 51 is returned whenever _mid is null.
            get { return _mid ?? 51; }
            set { _mid = value; }
        }
        private long? _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id ?? default(long); }
            set { _id = value; }
        }
        /// <summary>
        /// Each instance allocates its own list. Copying a reference to one message shares its
        /// targets, but two separately built messages never share a list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _targetid = new global::System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(3, Name=@"targetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> targetid
        {
            get { return _targetid; }
        }
        private int? _skillid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillid
        {
            get { return _skillid ?? default(int); }
            set { _skillid = value; }
        }
        private int? _skillIndex;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"skillIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillIndex
        {
            // An unset skillIndex reads as 0; skillIndexSpecified is the only way to tell that
            // from an explicit 0.
            get { return _skillIndex ?? default(int); }
            set { _skillIndex = value; }
        }
        private uint? _attackStamp;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"attackStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint attackStamp
        {
            get { return _attackStamp ?? default(uint); }
            set { _attackStamp = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool midSpecified
        {
          get => _mid != null;
          // Example: with _mid null, setting true writes 51 into the field, and from then on mid
          // is serialized.
          set { if(value == (_mid==null)) {_mid = value ? this.mid : (int?)null;} }
        }
        private bool ShouldSerializemid() => midSpecified;
        private void Resetmid() => midSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
          get => _id != null;
          set { if(value == (_id==null)) {_id = value ? this.id : (long?)null;} }
        }
        private bool ShouldSerializeid() => idSpecified;
        private void Resetid() => idSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool skillidSpecified
        {
          get => _skillid != null;
          set { if(value == (_skillid==null)) {_skillid = value ? this.skillid : (int?)null;} }
        }
        private bool ShouldSerializeskillid() => skillidSpecified;
        private void Resetskillid() => skillidSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool skillIndexSpecified
        {
          get => _skillIndex != null;
          set { if(value == (_skillIndex==null)) {_skillIndex = value ? this.skillIndex : (int?)null;} }
        }
        private bool ShouldSerializeskillIndex() => skillIndexSpecified;
        private void ResetskillIndex() => skillIndexSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool attackStampSpecified
        {
          get => _attackStamp != null;
          set { if(value == (_attackStamp==null)) {_attackStamp = value ? this.attackStamp : (uint?)null;} }
        }
        private bool ShouldSerializeattackStamp() => attackStampSpecified;
        private void ResetattackStamp() => attackStampSpecified = false;

    }
    
    /// <summary>
    /// Uses the nullable-scalar pattern, plus a pos of type S2CVector3Short (a different type from
    /// the S2CVector3 in ObjRunPosSkill) and a public constant tying the class to an S2CID value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OptimizeNormalMove")]
    public class OptimizeNormalMove : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Because it is a const, it can appear in switch case labels and attribute arguments, and
        /// its value is built into any code that reads it. Only this class and PlayerLeaveGame
        /// declare one in this file.
        /// </summary>
        public const S2CID Code = S2CID.ID_OPTIMIZENORMALMOVE;
        public OptimizeNormalMove() {}
        
        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // An unset mid reads as 33.
            get { return _mid ?? 33; }
            set { _mid = value; }
        }
        private long? _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id ?? default(long); }
            set { _id = value; }
        }
        /// <summary>
        /// Starts null and has no Specified pair, so its presence is judged by null alone.
        /// </summary>
        private S2CVector3Short _pos = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public S2CVector3Short pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private uint? _speed;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint speed
        {
            // A reading of 0 can mean unset or an explicit 0; speedSpecified tells them apart.
            get { return _speed ?? default(uint); }
            set { _speed = value; }
        }
        private uint? _mode;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mode
        {
            // As with speed, 0 comes back both when mode is unset and when it was set to 0.
            get { return _mode ?? default(uint); }
            set { _mode = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool midSpecified
        {
          get => _mid != null;
          set { if(value == (_mid==null)) {_mid = value ? this.mid : (int?)null;} }
        }
        private bool ShouldSerializemid() => midSpecified;
        private void Resetmid() => midSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
          get => _id != null;
          set { if(value == (_id==null)) {_id = value ? this.id : (long?)null;} }
        }
        private bool ShouldSerializeid() => idSpecified;
        private void Resetid() => idSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool speedSpecified
        {
          get => _speed != null;
          set { if(value == (_speed==null)) {_speed = value ? this.speed : (uint?)null;} }
        }
        private bool ShouldSerializespeed() => speedSpecified;
        private void Resetspeed() => speedSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool modeSpecified
        {
          get => _mode != null;
          // Setting modeSpecified to true on an unset field stores 0, so mode is then written
          // explicitly as 0.
          set { if(value == (_mode==null)) {_mode = value ? this.mode : (uint?)null;} }
        }
        private bool ShouldSerializemode() => modeSpecified;
        private void Resetmode() => modeSpecified = false;

    }
    
    /// <summary>
    /// Holds only scalars: mid, which defaults to 106 when unset, and killer and playerid, which
    /// default to 0. It has no collection and no nested message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerDeath")]
    public class PlayerDeath : global::ProtoBuf.IExtensible
    {
        public PlayerDeath() {}
        
        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // 106 is returned whenever _mid is null.
            get { return _mid ?? 106; }
            set { _mid = value; }
        }
        private long? _killer;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"killer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long killer
        {
            get { return _killer ?? default(long); }
            set { _killer = value; }
        }
        private long? _playerid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerid
        {
            get { return _playerid ?? default(long); }
            set { _playerid = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool midSpecified
        {
          get => _mid != null;
          set { if(value == (_mid==null)) {_mid = value ? this.mid : (int?)null;} }
        }
        private bool ShouldSerializemid() => midSpecified;
        private void Resetmid() => midSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool killerSpecified
        {
          get => _killer != null;
          // Example: setting killerSpecified to true on an unset field stores 0; setting it to
          // false afterwards makes the field null again and drops it from output.
          set { if(value == (_killer==null)) {_killer = value ? this.killer : (long?)null;} }
        }
        private bool ShouldSerializekiller() => killerSpecified;
        private void Resetkiller() => killerSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool playeridSpecified
        {
          get => _playerid != null;
          set { if(value == (_playerid==null)) {_playerid = value ? this.playerid : (long?)null;} }
        }
        private bool ShouldSerializeplayerid() => playeridSpecified;
        private void Resetplayerid() => playeridSpecified = false;

    }
    
    /// <summary>
    /// The smallest contract here: mid, defaulting to 28, and id, plus the Code constant.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerLeaveGame")]
    public class PlayerLeaveGame : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Lets code that has only the type pick its S2CID value without creating an instance.
        /// </summary>
        public const S2CID Code = S2CID.ID_PLAYERLEAVEGAME;
        public PlayerLeaveGame() {}
        
        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // An unset mid reads as 28.
            get { return _mid ?? 28; }
            set { _mid = value; }
        }
        private long? _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id ?? default(long); }
            set { _id = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool midSpecified
        {
          get => _mid != null;
          set { if(value == (_mid==null)) {_mid = value ? this.mid : (int?)null;} }
        }
        private bool ShouldSerializemid() => midSpecified;
        private void Resetmid() => midSpecified = false;

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
          get => _id != null;
          // Example: setting idSpecified to false while id holds 42 makes the field null, so id
          // then reads as 0 and is not written.
          set { if(value == (_id==null)) {_id = value ? this.id : (long?)null;} }
        }
        private bool ShouldSerializeid() => idSpecified;
        private void Resetid() => idSpecified = false;

    }
    
}
