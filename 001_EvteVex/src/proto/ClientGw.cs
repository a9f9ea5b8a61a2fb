/*
 * Defines protobuf-net message contracts in which every scalar field is held in a nullable backing
 * field, so that "never set" can be told apart from "set to the default value". Each public
 * property reads through to a fallback when unset. A matching XxxSpecified flag exposes presence,
 * and ShouldSerializeXxx/ResetXxx let the serializer write only fields that were assigned or read
 * from the wire. Each message also keeps a lazily created extension object, in which protobuf-net
 * holds fields whose tags the class does not declare, so they survive a read-then-write round
 * trip. The classes share no state and need no call order.
 */
namespace proto
{
  /// <summary>
  /// Message with two optional int fields, tags 1 and 2, written as plain varints because of
  /// TwosComplement; a negative value therefore costs ten bytes on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipBriefInfo")]
  public class EquipBriefInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null means the field was neither assigned nor read from the wire; this is the only presence
    /// state the class keeps.
    /// </summary>
    private int? _pos;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos
    {
      // An unset field reads as 0, the same as an explicit 0, so callers that must tell them apart
      // check posSpecified instead of the value.
      get { return _pos ?? default(int); }
      set { _pos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool posSpecified
    {
      get { return _pos != null; }
      // Changes state only when the request differs from the current presence. Setting true on an
      // unset field stores the fallback (0 here), so the field is written as 0. Setting false
      // clears the value. Setting true on an already set field keeps its value.
      set { if (value == (_pos == null))_pos = value ? this.pos : (int?)null; }
    }
    /// <summary>
    /// protobuf-net calls this by name before writing tag 1; false means the field is skipped
    /// entirely rather than written as 0.
    /// </summary>
    private bool ShouldSerializepos() { return posSpecified; }
    /// <summary>
    /// Clearing goes through the Specified setter, so it nulls the backing field and leaves the
    /// next read returning the fallback.
    /// </summary>
    private void Resetpos() { posSpecified = false; }

    /// <summary>
    /// Same presence pattern as pos, under tag 2; assigning 0 still marks it present and sends it.
    /// </summary>
    private int? _itemid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemid
    {
      get { return _itemid ?? default(int); }
      set { _itemid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool itemidSpecified
    {
      get { return _itemid != null; }
      set { if (value == (_itemid == null))_itemid = value ? this.itemid : (int?)null; }
    }
    private bool ShouldSerializeitemid() { return itemidSpecified; }
    private void Resetitemid() { itemidSpecified = false; }
    /// <summary>
    /// Starts null and is filled only when protobuf-net or a caller asks for it with
    /// createIfMissing set; it belongs to this one instance.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Forwards to the library helper, which allocates storage into the ref field on demand and
    /// otherwise may return null when createIfMissing is false.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
   
  /// <summary>
  /// Request message carrying only tag 1, whose unset value is a fixed non-zero number rather than
  /// 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HellaListReq")]
  public class HellaListReq : global::ProtoBuf.IExtensible
  {
    private int? _mid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      // A fresh instance reads mid as 427, but midSpecified is false, so the serialized message
      // contains no tag 1 at all. A receiver that reads that payload into this class sees 427 only
      // through the same fallback.
      get { return _mid ?? 427; }
      set { _mid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified
    {
      get { return _mid != null; }
      set { if (value == (_mid == null))_mid = value ? this.mid : (int?)null; }
    }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
   
  /// <summary>
  /// Message with a single optional field, tag 1, whose fallback is 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"KeepAlive")]
  public class KeepAlive : global::ProtoBuf.IExtensible
  {
    private int? _mid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      // Trace: new KeepAlive() reads mid == 5 with midSpecified false and serializes to an empty
      // payload. After midSpecified = true, the setter stores 5, and the payload then carries tag
      // 1 with value 5. Assigning mid = 5 directly has the same effect.
      get { return _mid ?? 5; }
      set { _mid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified
    {
      get { return _mid != null; }
      set { if (value == (_mid == null))_mid = value ? this.mid : (int?)null; }
    }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
   
  /// <summary>
  /// Message combining the fixed-fallback tag 1 with three optional ints that fall back to 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifyOnline")]
  public class NotifyOnline : global::ProtoBuf.IExtensible
  {
    private int? _mid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      get { return _mid ?? 256; }
      set { _mid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified
    {
      get { return _mid != null; }
      set { if (value == (_mid == null))_mid = value ? this.mid : (int?)null; }
    }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }

    /// <summary>
    /// Tags run 1, 3, 4, 5. Tag 2 is declared nowhere in this class, so an incoming tag 2 is not
    /// bound to a property and goes to the extension object instead.
    /// </summary>
    private int? _userid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int userid
    {
      get { return _userid ?? default(int); }
      set { _userid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool useridSpecified
    {
      get { return _userid != null; }
      set { if (value == (_userid == null))_userid = value ? this.userid : (int?)null; }
    }
    private bool ShouldSerializeuserid() { return useridSpecified; }
    private void Resetuserid() { useridSpecified = false; }

    /// <summary>
    /// Same pattern under tag 4; the unset and zero cases differ only in zeusidSpecified.
    /// </summary>
    private int? _zeusid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"zeusid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zeusid
    {
      get { return _zeusid ?? default(int); }
      set { _zeusid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool zeusidSpecified
    {
      get { return _zeusid != null; }
      set { if (value == (_zeusid == null))_zeusid = value ? this.zeusid : (int?)null; }
    }
    private bool ShouldSerializezeusid() { return zeusidSpecified; }
    private void Resetzeusid() { zeusidSpecified = false; }

    /// <summary>
    /// Tag 5; an unset value reads as 0 and is not written.
    /// </summary>
    private int? _cid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cid
    {
      get { return _cid ?? default(int); }
      set { _cid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool cidSpecified
    {
      get { return _cid != null; }
      set { if (value == (_cid == null))_cid = value ? this.cid : (int?)null; }
    }
    private bool ShouldSerializecid() { return cidSpecified; }
    private void Resetcid() { cidSpecified = false; }
    /// <summary>
    /// Holds unknown fields, such as an incoming tag 2, so that serializing this instance again
    /// re-emits them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
   
  /// <summary>
  /// Message with the fixed-fallback tag 1, a repeated int list at tag 3 and four optional scalars,
  /// three of them 64-bit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifyRegionInfo")]
  public class NotifyRegionInfo : global::ProtoBuf.IExtensible
  {
    private int? _mid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      get { return _mid ?? 625; }
      set { _mid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified
    {
      get { return _mid != null; }
      set { if (value == (_mid == null))_mid = value ? this.mid : (int?)null; }
    }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }
    
    /// <summary>
    /// Readonly and created with the object, so the property never returns null and the list cannot
    /// be replaced. Callers add or clear elements in place, and deserializing into an existing
    /// instance appends to whatever it already holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _cid = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Repeated members have no Specified flag. An empty list writes nothing, and because IsPacked
    /// is not set, each element is written with its own tag 3 key. For example, [7, 9] produces two
    /// separate tag 3 entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> cid
    {
      get { return _cid; }
    }
  
    /// <summary>
    /// Tag 4 int; reads 0 when unset.
    /// </summary>
    private int? _region_index;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"region_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int region_index
    {
      get { return _region_index ?? default(int); }
      set { _region_index = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool region_indexSpecified
    {
      get { return _region_index != null; }
      set { if (value == (_region_index == null))_region_index = value ? this.region_index : (int?)null; }
    }
    private bool ShouldSerializeregion_index() { return region_indexSpecified; }
    private void Resetregion_index() { region_indexSpecified = false; }

    /// <summary>
    /// Stored as long so all 64 bits are available. It is still a TwosComplement varint, so any
    /// value with the top bit set costs ten bytes.
    /// </summary>
    private long? _region_mask;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"region_mask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long region_mask
    {
      get { return _region_mask ?? default(long); }
      set { _region_mask = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool region_maskSpecified
    {
      get { return _region_mask != null; }
      set { if (value == (_region_mask == null))_region_mask = value ? this.region_mask : (long?)null; }
    }
    private bool ShouldSerializeregion_mask() { return region_maskSpecified; }
    private void Resetregion_mask() { region_maskSpecified = false; }

    /// <summary>
    /// Tag 6, same 64-bit presence pattern as region_mask.
    /// </summary>
    private long? _sfunc_open_mask;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sfunc_open_mask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long sfunc_open_mask
    {
      get { return _sfunc_open_mask ?? default(long); }
      set { _sfunc_open_mask = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool sfunc_open_maskSpecified
    {
      get { return _sfunc_open_mask != null; }
      set { if (value == (_sfunc_open_mask == null))_sfunc_open_mask = value ? this.sfunc_open_mask : (long?)null; }
    }
    private bool ShouldSerializesfunc_open_mask() { return sfunc_open_maskSpecified; }
    private void Resetsfunc_open_mask() { sfunc_open_maskSpecified = false; }

    /// <summary>
    /// Tag 7; the last declared field, and the same pattern as the two masks above.
    /// </summary>
    private long? _cfunc_open_mask;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"cfunc_open_mask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long cfunc_open_mask
    {
      get { return _cfunc_open_mask ?? default(long); }
      set { _cfunc_open_mask = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool cfunc_open_maskSpecified
    {
      get { return _cfunc_open_mask != null; }
      set { if (value == (_cfunc_open_mask == null))_cfunc_open_mask = value ? this.cfunc_open_mask : (long?)null; }
    }
    private bool ShouldSerializecfunc_open_mask() { return cfunc_open_maskSpecified; }
    private void Resetcfunc_open_mask() { cfunc_open_maskSpecified = false; }
    /// <summary>
    /// Per-instance store for tags this message does not declare, such as tag 2.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
   
  /// <summary>
  /// Message with the fixed-fallback tag 1 and two optional byte arrays, tags 3 and 4, written
  /// length-delimited.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifyServerConfig")]
  public class NotifyServerConfig : global::ProtoBuf.IExtensible
  {
    private int? _mid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      get { return _mid ?? 810; }
      set { _mid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified
    {
      get { return _mid != null; }
      set { if (value == (_mid == null))_mid = value ? this.mid : (int?)null; }
    }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }
    
    /// <summary>
    /// The array reference is stored and returned as assigned, so changes a caller makes to its
    /// contents after assignment show up when the message is serialized.
    /// </summary>
    private byte[] _version;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] version
    {
      // The fallback is null, so an unset array reads as null rather than as an empty array.
      get { return _version ?? (byte[])null; }
      set { _version = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool versionSpecified
    {
      get { return _version != null; }
      // Because the getter's fallback is null, setting the flag true on an unset field stores null
      // again and leaves it unset. Only assigning a non-null array, even an empty one, marks it
      // present.
      set { if (value == (_version == null))_version = value ? this.version : (byte[])null; }
    }
    private bool ShouldSerializeversion() { return versionSpecified; }
    private void Resetversion() { versionSpecified = false; }

    /// <summary>
    /// Tag 4; an empty array assigned here is present and serializes as a zero-length field,
    /// whereas null writes nothing.
    /// </summary>
    private byte[] _dynVersion;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"dynVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] dynVersion
    {
      get { return _dynVersion ?? (byte[])null; }
      set { _dynVersion = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dynVersionSpecified
    {
      get { return _dynVersion != null; }
      set { if (value == (_dynVersion == null))_dynVersion = value ? this.dynVersion : (byte[])null; }
    }
    private bool ShouldSerializedynVersion() { return dynVersionSpecified; }
    private void ResetdynVersion() { dynVersionSpecified = false; }
    /// <summary>
    /// Lazily created store for tags not declared by this class.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
   
  /// <summary>
  /// The largest message here: the fixed-fallback tag 1, then tags 3 through 10 mixing ints, one
  /// long and one byte array, all optional.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifySwitchZeus")]
  public class NotifySwitchZeus : global::ProtoBuf.IExtensible
  {
    private int? _mid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      get { return _mid ?? 1203; }
      set { _mid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified
    {
      get { return _mid != null; }
      set { if (value == (_mid == null))_mid = value ? this.mid : (int?)null; }
    }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }

    /// <summary>
    /// Tag 3 int; as in the other messages, tag 2 is not declared and lands in the extension object
    /// if received.
    /// </summary>
    private int? _userid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int userid
    {
      get { return _userid ?? default(int); }
      set { _userid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool useridSpecified
    {
      get { return _userid != null; }
      set { if (value == (_userid == null))_userid = value ? this.userid : (int?)null; }
    }
    private bool ShouldSerializeuserid() { return useridSpecified; }
    private void Resetuserid() { useridSpecified = false; }

    /// <summary>
    /// The only 64-bit field in this message; unset reads as 0L.
    /// </summary>
    private long? _playerid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long playerid
    {
      get { return _playerid ?? default(long); }
      set { _playerid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool playeridSpecified
    {
      get { return _playerid != null; }
      set { if (value == (_playerid == null))_playerid = value ? this.playerid : (long?)null; }
    }
    private bool ShouldSerializeplayerid() { return playeridSpecified; }
    private void Resetplayerid() { playeridSpecified = false; }

    /// <summary>
    /// Tags 5 and 6 are two independent ints; nothing in the class relates them or checks them
    /// against each other.
    /// </summary>
    private int? _src_zeusid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"src_zeusid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int src_zeusid
    {
      get { return _src_zeusid ?? default(int); }
      set { _src_zeusid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool src_zeusidSpecified
    {
      get { return _src_zeusid != null; }
      set { if (value == (_src_zeusid == null))_src_zeusid = value ? this.src_zeusid : (int?)null; }
    }
    private bool ShouldSerializesrc_zeusid() { return src_zeusidSpecified; }
    private void Resetsrc_zeusid() { src_zeusidSpecified = false; }

    private int? _dst_zeusid;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dst_zeusid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dst_zeusid
    {
      get { return _dst_zeusid ?? default(int); }
      set { _dst_zeusid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dst_zeusidSpecified
    {
      get { return _dst_zeusid != null; }
      set { if (value == (_dst_zeusid == null))_dst_zeusid = value ? this.dst_zeusid : (int?)null; }
    }
    private bool ShouldSerializedst_zeusid() { return dst_zeusidSpecified; }
    private void Resetdst_zeusid() { dst_zeusidSpecified = false; }
    
    /// <summary>
    /// Byte-array field under tag 7. As with the arrays in NotifyServerConfig, only a non-null
    /// assignment makes it present, and the reference is kept, not copied.
    /// </summary>
    private byte[] _random_key;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"random_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] random_key
    {
      get { return _random_key ?? (byte[])null; }
      set { _random_key = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool random_keySpecified
    {
      get { return _random_key != null; }
      set { if (value == (_random_key == null))_random_key = value ? this.random_key : (byte[])null; }
    }
    private bool ShouldSerializerandom_key() { return random_keySpecified; }
    private void Resetrandom_key() { random_keySpecified = false; }

    /// <summary>
    /// Tag 8 int with the usual 0 fallback.
    /// </summary>
    private int? _cid;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cid
    {
      get { return _cid ?? default(int); }
      set { _cid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool cidSpecified
    {
      get { return _cid != null; }
      set { if (value == (_cid == null))_cid = value ? this.cid : (int?)null; }
    }
    private bool ShouldSerializecid() { return cidSpecified; }
    private void Resetcid() { cidSpecified = false; }

    /// <summary>
    /// Tags 9 and 10 are separate optional ints; either can be present without the other.
    /// </summary>
    private int? _switch_type;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"switch_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int switch_type
    {
      get { return _switch_type ?? default(int); }
      set { _switch_type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool switch_typeSpecified
    {
      get { return _switch_type != null; }
      set { if (value == (_switch_type == null))_switch_type = value ? this.switch_type : (int?)null; }
    }
    private bool ShouldSerializeswitch_type() { return switch_typeSpecified; }
    private void Resetswitch_type() { switch_typeSpecified = false; }

    /// <summary>
    /// Tag 10, the highest tag in the file; the key still fits in one byte on the wire.
    /// </summary>
    private int? _switch_sub_type;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"switch_sub_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int switch_sub_type
    {
      get { return _switch_sub_type ?? default(int); }
      set { _switch_sub_type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool switch_sub_typeSpecified
    {
      get { return _switch_sub_type != null; }
      set { if (value == (_switch_sub_type == null))_switch_sub_type = value ? this.switch_sub_type : (int?)null; }
    }
    private bool ShouldSerializeswitch_sub_type() { return switch_sub_typeSpecified; }
    private void Resetswitch_sub_type() { switch_sub_typeSpecified = false; }
    /// <summary>
    /// Keeps unknown fields for this instance so they are written back out when the message is
    /// serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
