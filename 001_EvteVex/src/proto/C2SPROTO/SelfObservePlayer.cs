/*
 * Holds an optional int mid, which reads 580 when unset, and a repeated list of long player ids
 * for protobuf-net.
 */
namespace proto.C2SPROTO {


  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SelfObservePlayer")]
  public class SelfObservePlayer : global::ProtoBuf.IExtensible {

    private int? _mid = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid {
      get {return _mid ?? (int)580;}
      set {_mid = value;}
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified {
      get {return _mid != null;}
      set {if (value == (_mid == null)) _mid = value ? this.mid : (int?)null;}
    }
    private bool ShouldSerializemid() {return midSpecified;}
    private void Resetmid() {midSpecified = false;}

    /// <summary>
    /// The list is created once and never replaced. With no setter, decoding appends into this same
    /// instance and callers fill it through the getter, so playerids is never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _playerids = new global::System.Collections.Generic.List<long>();
    /// <summary>
    /// Without IsPacked, each id is written with its own field tag; an empty list writes nothing at
    /// all.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"playerids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> playerids {
      get {return _playerids;}
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      {return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);}
  }
}
