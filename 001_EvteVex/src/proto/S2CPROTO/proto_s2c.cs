  /*
   * Declares protobuf-net contracts for server-to-client messages. Each begins with a mid field
   * whose getter falls back to a number specific to that message when unset, followed by payload
   * fields. Scalar and byte-array fields use a nullable backing field with a defaulting getter, an
   * XxxSpecified toggle, and ShouldSerializeXxx/ResetXxx methods that keep unassigned fields off
   * the wire. Position fields of type S2CVector3 are plain references instead, so null stands for
   * absent. StartEntrust and StopEntrust also bind themselves to an S2CID value through a Code
   * constant, and every class keeps its own extension object for fields it does not declare.
   */
  namespace proto.S2CPROTO {
  
    #region Messages
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SelfNotifyTimeForbid")]
    public partial class SelfNotifyTimeForbid : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// The serializer uses this empty constructor to build the instance before assigning decoded
      /// fields.
      /// </summary>
      public SelfNotifyTimeForbid() {}
      
      /// <summary>
      /// Unset reads as 115 through the getter but is skipped on serialization, so a decoded
      /// message lacking field 1 also reports 115, since the same fallback applies.
      /// </summary>
      private int? _mid;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int mid
      {
        get { return _mid ?? 115; }
        set { _mid = value; }
      }
      /// <summary>
      /// Written as XmlIgnore rather than XmlIgnoreAttribute; C# resolves both to the same
      /// attribute, so midSpecified is kept out of XML serialization like the others.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool midSpecified
      {
        get { return _mid != null; }
        // Trace: with _mid null, assigning true makes value == (null == null) hold, so _mid
        // becomes 115. Assigning true again fails the test and leaves it alone, while assigning
        // false then sets it back to null.
        set { if (value == (_mid== null)) _mid = value ? this.mid : (int?)null; }
      }
      private bool ShouldSerializemid() { return midSpecified; }
      private void Resetmid() { midSpecified = false; }
      
      /// <summary>
      /// forbid is a uint sent as a varint. When unset it reads as 0 yet is not sent, so code that
      /// looks only at the getter cannot tell absent from 0 and must check forbidSpecified.
      /// </summary>
      private uint? _forbid;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"forbid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint forbid
      {
        get { return _forbid ?? default(uint); }
        set { _forbid = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool forbidSpecified
      {
        get { return _forbid != null; }
        set { if (value == (_forbid == null)) _forbid = value ? this.forbid : (uint?)null; }
      }
      private bool ShouldSerializeforbid() { return forbidSpecified; }
      private void Resetforbid() { forbidSpecified = false; }
      
      /// <summary>
      /// duration is a signed int under TwosComplement, so a negative value takes ten varint bytes
      /// on the wire rather than the shorter ZigZag form.
      /// </summary>
      private int? _duration;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int duration
      {
        get { return _duration ?? default(int); }
        set { _duration = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool durationSpecified
      {
        get { return _duration != null; }
        set { if (value == (_duration == null)) _duration = value ? this.duration : (int?)null; }
      }
      private bool ShouldSerializeduration() { return durationSpecified; }
      private void Resetduration() { durationSpecified = false; }
      
      /// <summary>
      /// pos has no Specified pair. Null means absent, and protobuf-net writes no null reference,
      /// so field 4 is omitted until a vector is assigned; the assigned object is stored by
      /// reference.
      /// </summary>
      private S2CVector3 _pos = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(null)]
      public S2CVector3 pos
      {
        get { return _pos; }
        set { _pos = value; }
      }
      /// <summary>
      /// Holds unknown fields from incoming data so they are written back out if this message is
      /// re-serialized; it is created only on demand.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SelfSkillAddon")]
    public partial class SelfSkillAddon : global::ProtoBuf.IExtensible
    {
      public SelfSkillAddon() {}
      
      private int? _mid;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int mid
      {
        // SelfSkillAddon falls back to mid 62 when field 1 is absent or was reset.
        get { return _mid ?? 62; }
        set { _mid = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool midSpecified
      {
        get { return _mid != null; }
        set { if (value == (_mid== null)) _mid = value ? this.mid : (int?)null; }
      }
      private bool ShouldSerializemid() { return midSpecified; }
      private void Resetmid() { midSpecified = false; }
      
      private int? _skillid;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int skillid
      {
        // skillid reads as 0 when unset; skillidSpecified separates a real 0 from a missing field.
        get { return _skillid ?? default(int); }
        set { _skillid = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool skillidSpecified
      {
        get { return _skillid != null; }
        set { if (value == (_skillid == null)) _skillid = value ? this.skillid : (int?)null; }
      }
      private bool ShouldSerializeskillid() { return skillidSpecified; }
      private void Resetskillid() { skillidSpecified = false; }
      
      /// <summary>
      /// addonLevel is unsigned and encoded as a varint, so small levels cost one byte on the wire.
      /// </summary>
      private uint? _addonLevel;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"addonLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint addonLevel
      {
        get { return _addonLevel ?? default(uint); }
        set { _addonLevel = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool addonLevelSpecified
      {
        get { return _addonLevel != null; }
        // Turning addonLevelSpecified on while unset stores 0, which forces an explicit zero level
        // to be serialized.
        set { if (value == (_addonLevel == null)) _addonLevel = value ? this.addonLevel : (uint?)null; }
      }
      private bool ShouldSerializeaddonLevel() { return addonLevelSpecified; }
      private void ResetaddonLevel() { addonLevelSpecified = false; }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SelfSkillData")]
    public partial class SelfSkillData : global::ProtoBuf.IExtensible
    {
      public SelfSkillData() {}
      
      private int? _mid;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int mid
      {
        // SelfSkillData falls back to mid 50.
        get { return _mid ?? 50; }
        set { _mid = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool midSpecified
      {
        get { return _mid != null; }
        set { if (value == (_mid== null)) _mid = value ? this.mid : (int?)null; }
      }
      private bool ShouldSerializemid() { return midSpecified; }
      private void Resetmid() { midSpecified = false; }
      
      /// <summary>
      /// The class does not relate count to the length of data; the two are set and serialized
      /// independently.
      /// </summary>
      private uint? _count;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint count
      {
        get { return _count ?? default(uint); }
        set { _count = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool countSpecified
      {
        get { return _count != null; }
        set { if (value == (_count == null)) _count = value ? this.count : (uint?)null; }
      }
      private bool ShouldSerializecount() { return countSpecified; }
      private void Resetcount() { countSpecified = false; }
      
      /// <summary>
      /// data is written as a length-delimited field, and the setter stores the array reference it
      /// is given. Only null counts as unset, so an empty array is still specified and is sent with
      /// length zero.
      /// </summary>
      private byte[] _data;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] data
      {
        get { return _data ?? default(byte[]); }
        set { _data = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool dataSpecified
      {
        get { return _data != null; }
        set { if (value == (_data == null)) _data = value ? this.data : (byte[])null; }
      }
      private bool ShouldSerializedata() { return dataSpecified; }
      private void Resetdata() { dataSpecified = false; }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SelfTransmitPos")]
    public partial class SelfTransmitPos : global::ProtoBuf.IExtensible
    {
      public SelfTransmitPos() {}
      
      private int? _mid;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int mid
      {
        // SelfTransmitPos falls back to mid 27.
        get { return _mid ?? 27; }
        set { _mid = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool midSpecified
      {
        get { return _mid != null; }
        set { if (value == (_mid== null)) _mid = value ? this.mid : (int?)null; }
      }
      private bool ShouldSerializemid() { return midSpecified; }
      private void Resetmid() { midSpecified = false; }
      
      /// <summary>
      /// mapid reads as 0 when not sent, which the getter cannot tell apart from an explicit 0.
      /// </summary>
      private int? _mapid;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mapid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int mapid
      {
        get { return _mapid ?? default(int); }
        set { _mapid = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool mapidSpecified
      {
        get { return _mapid != null; }
        set { if (value == (_mapid == null)) _mapid = value ? this.mapid : (int?)null; }
      }
      private bool ShouldSerializemapid() { return mapidSpecified; }
      private void Resetmapid() { mapidSpecified = false; }
      
      /// <summary>
      /// pos is field 3 here, not 4 as in SelfNotifyTimeForbid. Field numbers, not property names,
      /// decide how the bytes are read, so they must match the sender's contract.
      /// </summary>
      private S2CVector3 _pos = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(null)]
      public S2CVector3 pos
      {
        get { return _pos; }
        set { _pos = value; }
      }
      
      /// <summary>
      /// dir is a uint varint at field 4. Like the other scalars, it is omitted unless assigned or
      /// switched on through dirSpecified.
      /// </summary>
      private uint? _dir;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint dir
      {
        get { return _dir ?? default(uint); }
        set { _dir = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool dirSpecified
      {
        get { return _dir != null; }
        set { if (value == (_dir == null)) _dir = value ? this.dir : (uint?)null; }
      }
      private bool ShouldSerializedir() { return dirSpecified; }
      private void Resetdir() { dirSpecified = false; }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillErrorMsg")]
    public partial class SkillErrorMsg : global::ProtoBuf.IExtensible
    {
      public SkillErrorMsg() {}
      
      private int? _mid;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int mid
      {
        // SkillErrorMsg falls back to mid 3.
        get { return _mid ?? 3; }
        set { _mid = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool midSpecified
      {
        get { return _mid != null; }
        set { if (value == (_mid== null)) _mid = value ? this.mid : (int?)null; }
      }
      private bool ShouldSerializemid() { return midSpecified; }
      private void Resetmid() { midSpecified = false; }
      
      private int? _type;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int type
      {
        // type reads as 0 when absent; check typeSpecified to tell a sent 0 from a missing field.
        get { return _type ?? default(int); }
        set { _type = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool typeSpecified
      {
        get { return _type != null; }
        set { if (value == (_type == null)) _type = value ? this.type : (int?)null; }
      }
      private bool ShouldSerializetype() { return typeSpecified; }
      private void Resettype() { typeSpecified = false; }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StartEntrust")]
    public partial class StartEntrust : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Code ties this contract to the ID_STARTENTRUST entry of S2CID. Being const, it is not an
      /// instance member and adds nothing to the serialized bytes.
      /// </summary>
      public const S2CID Code = S2CID.ID_STARTENTRUST;
      public StartEntrust() {}
      
      private int? _mid;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int mid
      {
        // StartEntrust falls back to mid 850.
        get { return _mid ?? 850; }
        set { _mid = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool midSpecified
      {
        get { return _mid != null; }
        set { if (value == (_mid== null)) _mid = value ? this.mid : (int?)null; }
      }
      private bool ShouldSerializemid() { return midSpecified; }
      private void Resetmid() { midSpecified = false; }
      
      /// <summary>
      /// id is a long varint; a negative id under TwosComplement occupies ten bytes.
      /// </summary>
      private long? _id;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      
      /// <summary>
      /// entrustid is field 3 and, like id, is written only after it has been assigned.
      /// </summary>
      private int? _entrustid;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"entrustid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int entrustid
      {
        get { return _entrustid ?? default(int); }
        set { _entrustid = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool entrustidSpecified
      {
        get { return _entrustid != null; }
        set { if (value == (_entrustid == null)) _entrustid = value ? this.entrustid : (int?)null; }
      }
      private bool ShouldSerializeentrustid() { return entrustidSpecified; }
      private void Resetentrustid() { entrustidSpecified = false; }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StopEntrust")]
    public partial class StopEntrust : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Code ties this contract to ID_STOPENTRUST; it is a compile-time value and is not
      /// serialized.
      /// </summary>
      public const S2CID Code = S2CID.ID_STOPENTRUST;
      public StopEntrust() {}
      
      private int? _mid;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int mid
      {
        // StopEntrust falls back to mid 851, one above StartEntrust.
        get { return _mid ?? 851; }
        set { _mid = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool midSpecified
      {
        get { return _mid != null; }
        set { if (value == (_mid== null)) _mid = value ? this.mid : (int?)null; }
      }
      private bool ShouldSerializemid() { return midSpecified; }
      private void Resetmid() { midSpecified = false; }
      
      /// <summary>
      /// Besides mid, id is the only payload; it is field 2 here, the same number and type as in
      /// StartEntrust.
      /// </summary>
      private long? _id;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      /// <summary>
      /// Storage for undeclared fields, filled by the serializer during reads and created lazily
      /// through the explicit IExtensible implementation below.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
  }
