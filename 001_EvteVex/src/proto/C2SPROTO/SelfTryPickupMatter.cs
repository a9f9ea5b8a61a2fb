/*
 * Declares a protobuf-net contract with three optional fields: mid, which reads 250 when unset,
 * and a long matterid and an int matterType, which both read 0 when unset. Each value sits in a
 * nullable backing field, and the serializer's ShouldSerialize check lets only present fields
 * reach the wire. For example, a message with only matterid assigned carries that field and
 * nothing else. Decoding fills the same fields through the setters, which marks each received
 * field as present.
 */
namespace proto.C2SPROTO {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"SelfTryPickupMatter")]
  public class SelfTryPickupMatter : global::ProtoBuf.IExtensible {
    private int? _mid = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid {
      get { return _mid ?? (int)250; }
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
  
    private long? _matterid = null;
    /// <summary>
    /// matterid is a long on tag 2, so values beyond the int range still fit, and negative values
    /// take ten bytes as a varint.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"matterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long matterid {
      get { return _matterid ?? default(long); }
      set { _matterid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool matteridSpecified {
      get { return _matterid != null; }
      set { if (value == (_matterid == null)) _matterid = value ? this.matterid : (long?)null; }
    }
    private bool ShouldSerializematterid() { return matteridSpecified; }
    private void Resetmatterid() { matteridSpecified = false; }
  
    private int? _matterType = null;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"matterType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int matterType {
      get { return _matterType ?? default(int); }
      set { _matterType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool matterTypeSpecified {
      get { return _matterType != null; }
      // If matterType was assigned 5, setting this to false nulls it, so it reads 0 and is no
      // longer encoded.
      set { if (value == (_matterType == null)) _matterType = value ? this.matterType : (int?)null; }
    }
    private bool ShouldSerializematterType() { return matterTypeSpecified; }
    private void ResetmatterType() { matterTypeSpecified = false; }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
