/*
 * Declares a three-field protobuf-net contract: mid, which reads 448 when unset, plus an int
 * mountid and a bool readyForFly, which both read their type default when unset. Every field is
 * optional and backed by a nullable value, and the serializer writes a field only while its
 * Specified flag is true. Undeclared fields seen while decoding are kept in the extension object.
 */
namespace proto.C2SPROTO {
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"SelfRideMountOversea")]
  public class SelfRideMountOversea : global::ProtoBuf.IExtensible {
    private int? _mid = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid {
      get { return _mid ?? (int)448; }
      set { _mid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified {
      get { return _mid != null; }
      set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; }
    }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }
  
    private int? _mountid = null;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"mountid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mountid {
      get { return _mountid ?? default(int); }
      set { _mountid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mountidSpecified {
      get { return _mountid != null; }
      set { if (value == (_mountid == null)) _mountid = value ? this.mountid : (int?)null; }
    }
    private bool ShouldSerializemountid() { return mountidSpecified; }
    private void Resetmountid() { mountidSpecified = false; }
  
    private bool? _readyForFly = null;
    /// <summary>
    /// DataFormat.Default encodes the bool as a varint of 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"readyForFly", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool readyForFly {
      // An unset readyForFly reads as false, the same as an explicit false; only
      // readyForFlySpecified tells the two apart.
      get { return _readyForFly ?? default(bool); }
      set { _readyForFly = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool readyForFlySpecified {
      get { return _readyForFly != null; }
      // Setting this to true on an unset field stores false explicitly, so a false flag is then
      // sent rather than omitted.
      set { if (value == (_readyForFly == null)) _readyForFly = value ? this.readyForFly : (bool?)null; }
    }
    private bool ShouldSerializereadyForFly() { return readyForFlySpecified; }
    private void ResetreadyForFly() { readyForFlySpecified = false; }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
