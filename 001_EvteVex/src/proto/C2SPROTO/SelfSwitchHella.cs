/*
 * Describes a protobuf-net message carrying an optional int mid, which reads 3 when unset, and an
 * optional int hellaid, which reads 0. Assigning either property marks it present, and the
 * Specified flags can also mark or clear presence without choosing a value.
 */
namespace proto.C2SPROTO {
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"SelfSwitchHella")]
  public class SelfSwitchHella : global::ProtoBuf.IExtensible {
    private int? _mid = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid {
      get { return _mid ?? (int)3; }
      set { _mid = value; }
    }
    /// <summary>
    /// XmlIgnore and Browsable(false) keep this flag out of XmlSerializer output and designer
    /// property lists, while protobuf-net still uses it.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified {
      get { return _mid != null; }
      set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; }
    }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }
  
    private int? _hellaid = null;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"hellaid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hellaid {
      get { return _hellaid ?? default(int); }
      set { _hellaid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool hellaidSpecified {
      get { return _hellaid != null; }
      // Only a change of state has an effect: setting true while already set keeps the assigned
      // hellaid, and setting false while unset leaves it null.
      set { if (value == (_hellaid == null)) _hellaid = value ? this.hellaid : (int?)null; }
    }
    private bool ShouldSerializehellaid() { return hellaidSpecified; }
    private void Resethellaid() { hellaidSpecified = false; }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
