/*
 * Models a protobuf-net message with an optional int mid, which reads 220 when unset, and an
 * optional long id, which reads 0. Each property writes through to a nullable field, and that
 * field being non-null is the presence flag the serializer checks.
 */
namespace proto.C2SPROTO {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SelfStartNpcServ")]
  public class SelfStartNpcServ : global::ProtoBuf.IExtensible {
    private int? _mid = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid {
      get { return _mid ?? (int)220; }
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
  
    /// <summary>
    /// A null _id means no id was given. The getter still returns 0, so check idSpecified before
    /// treating 0 as a real id.
    /// </summary>
    private long? _id = null;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long id {
      get { return _id ?? default(long); }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      set { if (value == (_id == null)) _id = value ? this.id : (long?)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    /// <summary>
    /// Resetid clears the value through idSpecified, which returns the getter to 0.
    /// </summary>
    private void Resetid() { idSpecified = false; }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
