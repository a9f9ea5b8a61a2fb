/*
 * Maps a protobuf-net message with two optional ints: mid, which reads as 445 when unset, and
 * mountOp, which reads as 0. Presence lives in the nullable backing fields, and the Specified
 * properties expose and toggle it.
 */
namespace proto.C2SPROTO {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"SelfRideMount")]
  public class SelfRideMount : global::ProtoBuf.IExtensible {
    private int? _mid = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid {
      get { return _mid ?? (int)445; }
      set { _mid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified {
      get { return _mid != null; }
      // Setting midSpecified to true on a fresh instance copies 445 into _mid, so 445 is then
      // written even though it matches the default.
      set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; }
    }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }
  
    private int? _mountOp = null;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"mountOp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mountOp {
      get { return _mountOp ?? default(int); }
      set { _mountOp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mountOpSpecified {
      // True here means mountOp was assigned, even if it was assigned 0; a mountOp of 0 with this
      // flag false is not encoded.
      get { return _mountOp != null; }
      set { if (value == (_mountOp == null)) _mountOp = value ? this.mountOp : (int?)null; }
    }
    private bool ShouldSerializemountOp() { return mountOpSpecified; }
    private void ResetmountOp() { mountOpSpecified = false; }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
