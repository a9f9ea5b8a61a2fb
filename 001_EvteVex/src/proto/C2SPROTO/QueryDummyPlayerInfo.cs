/*
 * Describes a two-field protobuf-net message: an optional int mid that reads as 222 when unset,
 * and an optional long npcid that reads as 0. Each setter stores into a nullable field, and a
 * non-null value is what marks the field present for encoding.
 */
namespace proto.C2SPROTO {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryDummyPlayerInfo")]
  public class QueryDummyPlayerInfo : global::ProtoBuf.IExtensible {
    private int? _mid = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid {
      get { return _mid ?? (int)222; }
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
  
    private long? _npcid = null;
    /// <summary>
    /// TwosComplement writes the long as a plain varint, so a negative npcid such as -1 takes ten
    /// bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"npcid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long npcid {
      get { return _npcid ?? default(long); }
      set { _npcid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool npcidSpecified {
      get { return _npcid != null; }
      // Turning this on while npcid is unset stores 0 explicitly, so a zero id is then encoded
      // rather than skipped.
      set { if (value == (_npcid == null)) _npcid = value ? this.npcid : (long?)null; }
    }
    private bool ShouldSerializenpcid() { return npcidSpecified; }
    private void Resetnpcid() { npcidSpecified = false; }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
