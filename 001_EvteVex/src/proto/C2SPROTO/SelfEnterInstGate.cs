/*
 * Carries a single optional int, mid, as a protobuf-net contract; the field reads as 322 when
 * unset but is written only once it has been assigned or flagged through midSpecified.
 */
namespace proto.C2SPROTO {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SelfEnterInstGate")]
  public class SelfEnterInstGate : global::ProtoBuf.IExtensible {
    private int? _mid = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid {
      get { return _mid ?? (int)322; }
      set { _mid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified {
      get { return _mid != null; }
      set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; }
    }
    /// <summary>
    /// The serializer matches private methods named ShouldSerialize and Reset by name, so renaming
    /// them silently changes what is encoded.
    /// </summary>
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
