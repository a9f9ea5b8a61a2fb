/*
 * Defines four protobuf-net message contracts, each made of optional fields. Every scalar field is
 * backed by a nullable value or a reference, and null means absent, so the wire form can tell "not
 * sent" apart from "sent as zero". Writing a property stores the value and marks it present. The
 * matching Specified property reports or clears that presence, and the private ShouldSerialize
 * method passes the same flag to the serializer, which writes only present fields. Reading an
 * absent field gives a fallback: zero for integers, null for byte arrays, and a fixed per-class
 * number for mid.
 */
namespace proto {
  #region Messages
  /// <summary>
  /// Field numbers here run 1, 3, 4, 5, and number 2 is unused in this class and in every class
  /// below. A new field must take a number no existing field uses, or old and new readers will
  /// decode it as the wrong member.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CliPayOrder")]
  public class CliPayOrder : global::ProtoBuf.IExtensible
  {
    public CliPayOrder() {}
    
    /// <summary>
    /// Null means the field was never set or has been cleared. Any explicit write, even of 1303 or
    /// 0, makes the field present and serialized.
    /// </summary>
    private int? _mid;
    /// <summary>
    /// TwosComplement writes the int as a plain varint. Small non-negative values cost one or two
    /// bytes, while any negative value such as -1 is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      // When unset, the getter reports 1303 rather than zero. A fresh instance therefore reads mid
      // as 1303 while midSpecified is false and field 1 is not written, so the value reaches the
      // other side only if mid is assigned or midSpecified is set to true.
      get { return _mid ?? 1303; }
      set { _mid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified
    {
      get { return _mid != null; }
      // State changes only when the request differs from the current state. Setting true on an
      // unset field copies the getter's fallback into the field, so mid becomes 1303 and is now
      // serialized. Setting false on a set field clears it to null. Setting true on a set field,
      // or false on an unset one, leaves the value untouched.
      set { if (value == (_mid==null)) _mid = value ? this.mid : (int?)null; }
    }
    /// <summary>
    /// protobuf-net finds this private method by its name and skips field 1 when it returns false.
    /// Renaming the mid property without renaming this method breaks that link.
    /// </summary>
    private bool ShouldSerializemid() { return midSpecified; }
    /// <summary>
    /// Clears mid through the Specified setter. Afterwards the getter falls back to 1303 again and
    /// field 1 is omitted on write.
    /// </summary>
    private void Resetmid() { midSpecified = false; }

    /// <summary>
    /// A nested message with no separate presence flag. Null both means absent and is skipped on
    /// write, and the DefaultValue(null) attribute states the same default to tools that read it.
    /// </summary>
    private PayOrderInfo _order = null;
    /// <summary>
    /// Written as a length-prefixed submessage under number 3. A non-null but empty PayOrderInfo
    /// still writes a tag and a zero length, unlike null, which writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PayOrderInfo order
    {
      get { return _order; }
      set { _order = value; }
    }

    private int? _gcid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gcid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gcid
    {
      // Unlike mid, an unset gcid reads as 0. A reader cannot tell absent from an explicit zero
      // through this getter and must check gcidSpecified.
      get { return _gcid ?? default(int); }
      set { _gcid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gcidSpecified
    {
      get { return _gcid != null; }
      // Setting gcidSpecified to true on an unset field stores 0 and makes it present, so the
      // value 0 is then written under number 4.
      set { if (value == (_gcid==null)) _gcid = value ? this.gcid : (int?)null; }
    }
    private bool ShouldSerializegcid() { return gcidSpecified; }
    private void Resetgcid() { gcidSpecified = false; }

    /// <summary>
    /// ccid follows the gcid rules under number 5. It reads as 0 when unset and is written only
    /// after an explicit set or after ccidSpecified is set to true.
    /// </summary>
    private int? _ccid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ccid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ccid
    {
      get { return _ccid ?? default(int); }
      set { _ccid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ccidSpecified
    {
      get { return _ccid != null; }
      set { if (value == (_ccid==null)) _ccid = value ? this.ccid : (int?)null; }
    }
    private bool ShouldSerializeccid() { return ccidSpecified; }
    private void Resetccid() { ccidSpecified = false; }

    /// <summary>
    /// Holds fields that arrive under numbers this contract does not declare. It stays null until
    /// protobuf-net asks for it with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// An explicit interface implementation, so the method is reachable only through IExtensible.
    /// With createIfMissing false it returns the current object, or null if none exists. With true
    /// it creates one and stores it in extensionObject through the ref parameter.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The smallest contract here, with only fields 1 and 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConnError")]
  public class ConnError : global::ProtoBuf.IExtensible
  {
    public ConnError() {}
    
    private int? _mid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      // The fallback of 3 differs from the mid fallbacks of the other three classes. Fresh
      // instances of different classes therefore report different mid values, even though none of
      // them writes field 1.
      get { return _mid ?? 3; }
      set { _mid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified
    {
      get { return _mid != null; }
      set { if (value == (_mid==null)) _mid = value ? this.mid : (int?)null; }
    }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }

    private int? _errnum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"errnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int errnum
    {
      // An unset errnum reads as 0, the same as an error number explicitly set to 0. Only
      // errnumSpecified separates the two cases.
      get { return _errnum ?? default(int); }
      set { _errnum = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool errnumSpecified
    {
      get { return _errnum != null; }
      set { if (value == (_errnum==null)) _errnum = value ? this.errnum : (int?)null; }
    }
    private bool ShouldSerializeerrnum() { return errnumSpecified; }
    private void Reseterrnum() { errnumSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries the most fields of the four: integers under numbers 1, 3 to 6 and 8, and byte arrays
  /// under 7 and 9 to 19. Each field is optional and independent of the others, so any subset may
  /// be present in a message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConnRebuildReq")]
  public class ConnRebuildReq : global::ProtoBuf.IExtensible
  {
    public ConnRebuildReq() {}
    
    private int? _mid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      // Falls back to 1206 when unset, following the same set and clear rules as the other mid
      // properties.
      get { return _mid ?? 1206; }
      set { _mid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified
    {
      get { return _mid != null; }
      set { if (value == (_mid==null)) _mid = value ? this.mid : (int?)null; }
    }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }

    private int? _cid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      set { if (value == (_cid==null)) _cid = value ? this.cid : (int?)null; }
    }
    private bool ShouldSerializecid() { return cidSpecified; }
    private void Resetcid() { cidSpecified = false; }

    private int? _userid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      set { if (value == (_userid==null)) _userid = value ? this.userid : (int?)null; }
    }
    private bool ShouldSerializeuserid() { return useridSpecified; }
    private void Resetuserid() { useridSpecified = false; }

    /// <summary>
    /// A 64-bit field, so values above int.MaxValue fit. For example, 3000000000 encodes as a
    /// five-byte varint, and a negative value takes ten bytes.
    /// </summary>
    private long? _playerid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      set { if (value == (_playerid==null)) _playerid = value ? this.playerid : (long?)null; }
    }
    private bool ShouldSerializeplayerid() { return playeridSpecified; }
    private void Resetplayerid() { playeridSpecified = false; }

    private int? _src_zeusid;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"src_zeusid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      set { if (value == (_src_zeusid==null)) _src_zeusid = value ? this.src_zeusid : (int?)null; }
    }
    private bool ShouldSerializesrc_zeusid() { return src_zeusidSpecified; }
    private void Resetsrc_zeusid() { src_zeusidSpecified = false; }

    /// <summary>
    /// Byte array fields use the reference itself as the presence flag. The setter keeps the
    /// caller's array without copying it, so changing that array before serialization changes what
    /// gets written.
    /// </summary>
    private byte[] _random_key;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"random_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] random_key
    {
      // The null fallback returns exactly the stored field. An unset array therefore reads as
      // null, and callers must check for null before touching Length.
      get { return _random_key ?? (byte[])null; }
      set { _random_key = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool random_keySpecified
    {
      get { return _random_key != null; }
      // Because the getter's fallback is null, setting random_keySpecified to true on an unset
      // field stores null again and the field stays absent. Only assigning an array makes it
      // present, while setting false still clears it.
      set { if (value == (_random_key == null)) _random_key = value ? this.random_key : (byte[])null; }
    }
    private bool ShouldSerializerandom_key() { return random_keySpecified; }
    private void Resetrandom_key() { random_keySpecified = false; }

    /// <summary>
    /// switch_type reads as 0 when unset, like cid, and is written under number 8 between the byte
    /// fields 7 and 9.
    /// </summary>
    private int? _switch_type;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"switch_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      set { if (value == (_switch_type==null)) _switch_type = value ? this.switch_type : (int?)null; }
    }
    private bool ShouldSerializeswitch_type() { return switch_typeSpecified; }
    private void Resetswitch_type() { switch_typeSpecified = false; }

    /// <summary>
    /// DataFormat.Default for a byte array means a length-prefixed block of raw bytes. The same
    /// encoding applies to each byte field from 7 through 19.
    /// </summary>
    private byte[] _deviceInfo;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"deviceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] deviceInfo
    {
      get { return _deviceInfo ?? (byte[])null; }
      set { _deviceInfo = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool deviceInfoSpecified
    {
      get { return _deviceInfo != null; }
      // An empty array counts as present. deviceInfoSpecified is true for it, and a tag with
      // length 0 is written, unlike null, which omits field 9.
      set { if (value == (_deviceInfo == null)) _deviceInfo = value ? this.deviceInfo : (byte[])null; }
    }
    private bool ShouldSerializedeviceInfo() { return deviceInfoSpecified; }
    private void ResetdeviceInfo() { deviceInfoSpecified = false; }

    private byte[] _deviceIdentifier;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"deviceIdentifier", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] deviceIdentifier
    {
      get { return _deviceIdentifier ?? (byte[])null; }
      set { _deviceIdentifier = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool deviceIdentifierSpecified
    {
      get { return _deviceIdentifier != null; }
      set { if (value == (_deviceIdentifier == null)) _deviceIdentifier = value ? this.deviceIdentifier : (byte[])null; }
    }
    private bool ShouldSerializedeviceIdentifier() { return deviceIdentifierSpecified; }
    private void ResetdeviceIdentifier() { deviceIdentifierSpecified = false; }

    /// <summary>
    /// account is raw bytes, not a string. Any text must be encoded by the caller before assignment
    /// and decoded by the reader with the same encoding.
    /// </summary>
    private byte[] _account;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] account
    {
      get { return _account ?? (byte[])null; }
      set { _account = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool accountSpecified
    {
      get { return _account != null; }
      set { if (value == (_account == null)) _account = value ? this.account : (byte[])null; }
    }
    private bool ShouldSerializeaccount() { return accountSpecified; }
    private void Resetaccount() { accountSpecified = false; }

    private byte[] _gameChannelStr;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"gameChannelStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] gameChannelStr
    {
      get { return _gameChannelStr ?? (byte[])null; }
      set { _gameChannelStr = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool gameChannelStrSpecified
    {
      get { return _gameChannelStr != null; }
      set { if (value == (_gameChannelStr == null)) _gameChannelStr = value ? this.gameChannelStr : (byte[])null; }
    }
    private bool ShouldSerializegameChannelStr() { return gameChannelStrSpecified; }
    private void ResetgameChannelStr() { gameChannelStrSpecified = false; }

    private byte[] _appId;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"appId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] appId
    {
      get { return _appId ?? (byte[])null; }
      set { _appId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool appIdSpecified
    {
      get { return _appId != null; }
      set { if (value == (_appId == null)) _appId = value ? this.appId : (byte[])null; }
    }
    private bool ShouldSerializeappId() { return appIdSpecified; }
    private void ResetappId() { appIdSpecified = false; }

    private byte[] _appVersion;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"appVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] appVersion
    {
      get { return _appVersion ?? (byte[])null; }
      set { _appVersion = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool appVersionSpecified
    {
      get { return _appVersion != null; }
      set { if (value == (_appVersion == null)) _appVersion = value ? this.appVersion : (byte[])null; }
    }
    private bool ShouldSerializeappVersion() { return appVersionSpecified; }
    private void ResetappVersion() { appVersionSpecified = false; }

    private byte[] _platform;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"platform", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] platform
    {
      get { return _platform ?? (byte[])null; }
      set { _platform = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool platformSpecified
    {
      get { return _platform != null; }
      set { if (value == (_platform == null)) _platform = value ? this.platform : (byte[])null; }
    }
    private bool ShouldSerializeplatform() { return platformSpecified; }
    private void Resetplatform() { platformSpecified = false; }

    private byte[] _channel;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] channel
    {
      get { return _channel ?? (byte[])null; }
      set { _channel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool channelSpecified
    {
      get { return _channel != null; }
      set { if (value == (_channel == null)) _channel = value ? this.channel : (byte[])null; }
    }
    private bool ShouldSerializechannel() { return channelSpecified; }
    private void Resetchannel() { channelSpecified = false; }

    private byte[] _deviceId;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"deviceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] deviceId
    {
      get { return _deviceId ?? (byte[])null; }
      set { _deviceId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool deviceIdSpecified
    {
      get { return _deviceId != null; }
      set { if (value == (_deviceId == null)) _deviceId = value ? this.deviceId : (byte[])null; }
    }
    private bool ShouldSerializedeviceId() { return deviceIdSpecified; }
    private void ResetdeviceId() { deviceIdSpecified = false; }

    /// <summary>
    /// deviceId, deviceId1 and deviceId2 are three separate arrays under numbers 17, 18 and 19.
    /// Setting or clearing one does not affect the others.
    /// </summary>
    private byte[] _deviceId1;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"deviceId1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] deviceId1
    {
      get { return _deviceId1 ?? (byte[])null; }
      set { _deviceId1 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool deviceId1Specified
    {
      get { return _deviceId1 != null; }
      set { if (value == (_deviceId1 == null)) _deviceId1 = value ? this.deviceId1 : (byte[])null; }
    }
    private bool ShouldSerializedeviceId1() { return deviceId1Specified; }
    private void ResetdeviceId1() { deviceId1Specified = false; }

    private byte[] _deviceId2;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"deviceId2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] deviceId2
    {
      get { return _deviceId2 ?? (byte[])null; }
      set { _deviceId2 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool deviceId2Specified
    {
      get { return _deviceId2 != null; }
      set { if (value == (_deviceId2 == null)) _deviceId2 = value ? this.deviceId2 : (byte[])null; }
    }
    private bool ShouldSerializedeviceId2() { return deviceId2Specified; }
    private void ResetdeviceId2() { deviceId2Specified = false; }

    /// <summary>
    /// Each instance keeps its own extension object, so unrecognized fields read into one message
    /// are not visible through another.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Fields 3 and 4 are plain ints. Nothing in the class checks that they differ from each other or
  /// fall in any range.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CountryWarChatRsp")]
  public class CountryWarChatRsp : global::ProtoBuf.IExtensible
  {
    public CountryWarChatRsp() {}
    
    private int? _mid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid
    {
      // An unset mid reads as 2461. As in the other classes, this fallback is written only after
      // mid is assigned or midSpecified is set to true.
      get { return _mid ?? 2461; }
      set { _mid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified
    {
      get { return _mid != null; }
      set { if (value == (_mid==null)) _mid = value ? this.mid : (int?)null; }
    }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }

    /// <summary>
    /// selfCountry reads as 0 when unset, so a country number of 0 and a missing field look the
    /// same except through selfCountrySpecified.
    /// </summary>
    private int? _selfCountry;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"selfCountry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int selfCountry
    {
      get { return _selfCountry ?? default(int); }
      set { _selfCountry = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool selfCountrySpecified
    {
      get { return _selfCountry != null; }
      set { if (value == (_selfCountry==null)) _selfCountry = value ? this.selfCountry : (int?)null; }
    }
    private bool ShouldSerializeselfCountry() { return selfCountrySpecified; }
    private void ResetselfCountry() { selfCountrySpecified = false; }

    private int? _enemyCountry;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"enemyCountry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int enemyCountry
    {
      get { return _enemyCountry ?? default(int); }
      set { _enemyCountry = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enemyCountrySpecified
    {
      get { return _enemyCountry != null; }
      set { if (value == (_enemyCountry==null)) _enemyCountry = value ? this.enemyCountry : (int?)null; }
    }
    private bool ShouldSerializeenemyCountry() { return enemyCountrySpecified; }
    private void ResetenemyCountry() { enemyCountrySpecified = false; }

    /// <summary>
    /// A 64-bit varint under number 5, read as 0 when unset. Only playeridSpecified shows whether a
    /// sender actually included it.
    /// </summary>
    private long? _playerid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
      set { if (value == (_playerid==null)) _playerid = value ? this.playerid : (long?)null; }
    }
    private bool ShouldSerializeplayerid() { return playeridSpecified; }
    private void Resetplayerid() { playeridSpecified = false; }

    /// <summary>
    /// content is raw bytes under number 6. Assigning an empty array makes it present with zero
    /// length, while leaving it null omits the field.
    /// </summary>
    private byte[] _content;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] content
    {
      get { return _content ?? (byte[])null; }
      set { _content = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool contentSpecified
    {
      get { return _content != null; }
      set { if (value == (_content == null)) _content = value ? this.content : (byte[])null; }
    }
    /// <summary>
    /// Returns true for any non-null array, including an empty one, so protobuf-net writes field 6
    /// whenever content has been assigned a non-null array.
    /// </summary>
    private bool ShouldSerializecontent() { return contentSpecified; }
    private void Resetcontent() { contentSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
}
