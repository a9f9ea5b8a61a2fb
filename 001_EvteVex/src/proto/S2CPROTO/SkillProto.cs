namespace proto.S2CPROTO
{
  /// <summary>
  /// Server-to-client notice that target was hit by attacker's skill. Every scalar field is
  /// optional: an absent one reads as its default and the matching Specified flag reports false.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ObjBeSkilled")]
  public class ObjBeSkilled : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each field is nullable, so "never set" stays separate from "set to the default". Only a
    /// non-null field is serialized.
    /// </summary>
    private int? _mid;
    private long? _attacker;
    private long? _target;
    private int? _param;
    private int? _mask;
    private uint? _attackStamp;
    private int? _reboundDamage;
    private int? _absorbDamage;

    /// <summary>
    /// This holds fields with unknown numbers, so they survive a decode and re-encode instead of
    /// being dropped.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    public ObjBeSkilled() {}


    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      // An unset mid reads as 54, this message's default code, but is not written on the wire
      // because midSpecified is false. Only an explicit assignment, even to 54, makes it go out.
      get { return _mid ?? 54; }
      set { _mid = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified { get { return _mid != null; } set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; } }
    /// <summary>
    /// protobuf-net finds ShouldSerialize and Reset methods by name, so they may stay private.
    /// Renaming the property without renaming these makes the field always serialize.
    /// </summary>
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attacker", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long attacker
    {
      // An absent attacker reads as 0, the same as an explicit 0. Check attackerSpecified to tell
      // the two apart.
      get { return _attacker ?? default(long); }
      set { _attacker = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool attackerSpecified { get { return _attacker != null; } set { if (value == (_attacker == null)) _attacker = value ? this.attacker : (long?)null; } }
    private bool ShouldSerializeattacker() { return attackerSpecified; }
    private void Resetattacker() { attackerSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long target
    {
      // An absent target reads as 0. Use targetSpecified to tell "no target sent" from id 0.
      get { return _target ?? default(long); }
      set { _target = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetSpecified { get { return _target != null; } set { if (value == (_target == null)) _target = value ? this.target : (long?)null; } }
    private bool ShouldSerializetarget() { return targetSpecified; }
    private void Resettarget() { targetSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int param
    {
      get { return _param ?? default(int); }
      set { _param = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool paramSpecified { get { return _param != null; } set { if (value == (_param == null)) _param = value ? this.param : (int?)null; } }
    private bool ShouldSerializeparam() { return paramSpecified; }
    private void Resetparam() { paramSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mask
    {
      get { return _mask ?? default(int); }
      set { _mask = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maskSpecified { get { return _mask != null; } set { if (value == (_mask == null)) _mask = value ? this.mask : (int?)null; } }
    private bool ShouldSerializemask() { return maskSpecified; }
    private void Resetmask() { maskSpecified = false; }

    /// <summary>
    /// attackStamp is a uint written as a varint. Values at or above 2^31 cost five bytes but
    /// decode unchanged as unsigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"attackStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attackStamp
    {
      get { return _attackStamp ?? default(uint); }
      set { _attackStamp = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool attackStampSpecified { get { return _attackStamp != null; } set { if (value == (_attackStamp == null)) _attackStamp = value ? this.attackStamp : (uint?)null; } }
    private bool ShouldSerializeattackStamp() { return attackStampSpecified; }
    private void ResetattackStamp() { attackStampSpecified = false; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reboundDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reboundDamage
    {
      // An absent reboundDamage reads as 0, so a receiver can treat "no rebound" and "rebound of
      // 0" alike.
      get { return _reboundDamage ?? default(int); }
      set { _reboundDamage = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reboundDamageSpecified { get { return _reboundDamage != null; } set { if (value == (_reboundDamage == null)) _reboundDamage = value ? this.reboundDamage : (int?)null; } }
    private bool ShouldSerializereboundDamage() { return reboundDamageSpecified; }
    private void ResetreboundDamage() { reboundDamageSpecified = false; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"absorbDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int absorbDamage
    {
      // An absent absorbDamage reads as 0, in the same way as reboundDamage.
      get { return _absorbDamage ?? default(int); }
      set { _absorbDamage = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool absorbDamageSpecified { get { return _absorbDamage != null; } set { if (value == (_absorbDamage == null)) _absorbDamage = value ? this.absorbDamage : (int?)null; } }
    private bool ShouldSerializeabsorbDamage() { return absorbDamageSpecified; }
    private void ResetabsorbDamage() { absorbDamageSpecified = false; }


    /// <summary>
    /// This is required by IExtensible. With createIfMissing false it can return null when no
    /// unknown fields were read.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  }

  /// <summary>
  /// A continuing skill cast by id with a target list and an optional world position. The field
  /// layout matches ObjContinueRunSkill except for pos in field 7.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ObjContinueRunPosSkill")]
  public class ObjContinueRunPosSkill : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is readonly and created eagerly, so targetid is never null. protobuf-net adds
    /// decoded entries to it instead of replacing it, so deserializing into a reused instance
    /// appends to the old targets.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _targetid = new global::System.Collections.Generic.List<long>();
    private int? _mid;
    private long? _id;
    private int? _skillid;
    private int? _skillIndex;
    private uint? _attackStamp;
    /// <summary>
    /// pos stays null unless the sender includes field 7. Readers must check for null before using
    /// the position.
    /// </summary>
    private S2CVector3 _pos = null;

    private global::ProtoBuf.IExtension extensionObject;

    public ObjContinueRunPosSkill() {}


    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      // An unset mid reads as 61, this message's default code, and is still left off the wire
      // until assigned.
      get { return _mid ?? 61; }
      set { _mid = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified { get { return _mid != null; } set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; } }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long id
    {
      // An absent id reads as 0. Use idSpecified when 0 might be a real id.
      get { return _id ?? default(long); }
      set { _id = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified { get { return _id != null; } set { if (value == (_id == null)) _id = value ? this.id : (long?)null; } }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// There is no IsPacked here, so each id goes out as its own field-3 entry. An empty list
    /// writes nothing, and a receiver cannot tell an empty list from an absent one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"targetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> targetid
      => _targetid;

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillid
    {
      // An absent skillid reads as 0. Use skillidSpecified when 0 might be a real skill.
      get { return _skillid ?? default(int); }
      set { _skillid = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillidSpecified { get { return _skillid != null; } set { if (value == (_skillid == null)) _skillid = value ? this.skillid : (int?)null; } }
    private bool ShouldSerializeskillid() { return skillidSpecified; }
    private void Resetskillid() { skillidSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"skillIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillIndex
    {
      // An absent skillIndex reads as 0, the same as index 0. Check skillIndexSpecified if that
      // matters.
      get { return _skillIndex ?? default(int); }
      set { _skillIndex = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillIndexSpecified { get { return _skillIndex != null; } set { if (value == (_skillIndex == null)) _skillIndex = value ? this.skillIndex : (int?)null; } }
    private bool ShouldSerializeskillIndex() { return skillIndexSpecified; }
    private void ResetskillIndex() { skillIndexSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"attackStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attackStamp
    {
      // attackStamp is unsigned and written as a varint. An absent stamp reads as 0.
      get { return _attackStamp ?? default(uint); }
      set { _attackStamp = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool attackStampSpecified { get { return _attackStamp != null; } set { if (value == (_attackStamp == null)) _attackStamp = value ? this.attackStamp : (uint?)null; } }
    private bool ShouldSerializeattackStamp() { return attackStampSpecified; }
    private void ResetattackStamp() { attackStampSpecified = false; }

    /// <summary>
    /// A null pos is skipped when writing, so null and "not sent" mean the same thing here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public S2CVector3 pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  }

  /// <summary>
  /// The same layout as ObjContinueRunPosSkill without pos. The two are told apart only by their
  /// mid default, 53 here against 61.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ObjContinueRunSkill")]
  public class ObjContinueRunSkill : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This behaves like the list in ObjContinueRunPosSkill: never null, and appended to on decode.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _targetid = new global::System.Collections.Generic.List<long>();
    private int? _mid;
    private long? _id;
    private int? _skillid;
    private int? _skillIndex;
    private uint? _attackStamp;

    private global::ProtoBuf.IExtension extensionObject;

    public ObjContinueRunSkill() {}


    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      // An unset mid reads as 53. Because it goes unsent until assigned, the receiver sees 53 only
      // if its schema uses the same default.
      get { return _mid ?? 53; }
      set { _mid = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified { get { return _mid != null; } set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; } }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long id
    {
      get { return _id ?? default(long); }
      set { _id = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified { get { return _id != null; } set { if (value == (_id == null)) _id = value ? this.id : (long?)null; } }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// The ids are unpacked repeated entries, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"targetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> targetid
      => _targetid;

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillid
    {
      get { return _skillid ?? default(int); }
      set { _skillid = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillidSpecified { get { return _skillid != null; } set { if (value == (_skillid == null)) _skillid = value ? this.skillid : (int?)null; } }
    private bool ShouldSerializeskillid() { return skillidSpecified; }
    private void Resetskillid() { skillidSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"skillIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillIndex
    {
      get { return _skillIndex ?? default(int); }
      set { _skillIndex = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillIndexSpecified { get { return _skillIndex != null; } set { if (value == (_skillIndex == null)) _skillIndex = value ? this.skillIndex : (int?)null; } }
    private bool ShouldSerializeskillIndex() { return skillIndexSpecified; }
    private void ResetskillIndex() { skillIndexSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"attackStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attackStamp
    {
      get { return _attackStamp ?? default(uint); }
      set { _attackStamp = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool attackStampSpecified { get { return _attackStamp != null; } set { if (value == (_attackStamp == null)) _attackStamp = value ? this.attackStamp : (uint?)null; } }
    private bool ShouldSerializeattackStamp() { return attackStampSpecified; }
    private void ResetattackStamp() { attackStampSpecified = false; }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  }

  /// <summary>
  /// Tells the client that the unit with this id has disappeared. An absent id reads as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ObjDisappear")]
  public class ObjDisappear : global::ProtoBuf.IExtensible
  {
    public const S2CID Code = S2CID.ID_OBJDISAPPEAR;
    private int? _mid;
    private long? _id;

    private global::ProtoBuf.IExtension extensionObject;

    public ObjDisappear() {}


    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      // An unset mid reads as 354. Unlike the other defaults, this value needs two varint bytes
      // once it is written.
      get { return _mid ?? 354; }
      set { _mid = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified { get { return _mid != null; } set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; } }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long id
    {
      // An absent id reads as 0. Use idSpecified to tell a missing id from id 0.
      get { return _id ?? default(long); }
      set { _id = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified { get { return _id != null; } set { if (value == (_id == null)) _id = value ? this.id : (long?)null; } }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  }

  /// <summary>
  /// Tells the client that a restriction on unit id has been lifted. Which restriction is given by
  /// forbid.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ObjDispelForbid")]
  public class ObjDispelForbid : global::ProtoBuf.IExtensible
  {
    public const S2CID Code = S2CID.ID_OBJDISPELFORBID;
    private int? _mid;
    private long? _id;
    private uint? _forbid;

    private global::ProtoBuf.IExtension extensionObject;

    public ObjDispelForbid() {}


    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      // An unset mid reads as 116.
      get { return _mid ?? 116; }
      set { _mid = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified { get { return _mid != null; } set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; } }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long id
    {
      get { return _id ?? default(long); }
      set { _id = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified { get { return _id != null; } set { if (value == (_id == null)) _id = value ? this.id : (long?)null; } }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"forbid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint forbid
    {
      // forbid is a uint written as a varint. An absent forbid reads as 0, and forbidSpecified is
      // the only way to tell that apart from a sent 0.
      get { return _forbid ?? default(uint); }
      set { _forbid = value; }
    }

    /// <summary>Gets or sets a value indicating whether this field should be serialized.</summary>
    /// <value><c>true</c> if this field should be serialized; otherwise, <c>false</c>.</value>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool forbidSpecified { get { return _forbid != null; } set { if (value == (_forbid == null)) _forbid = value ? this.forbid : (uint?)null; } }
    private bool ShouldSerializeforbid() { return forbidSpecified; }
    private void Resetforbid() { forbidSpecified = false; }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
