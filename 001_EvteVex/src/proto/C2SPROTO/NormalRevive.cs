/*
 * Defines a protobuf-net contract with three optional integer fields, each kept in a nullable
 * backing field so the class can tell an unset field from one set to its default. Reading a
 * property never returns null: an unset mid reads as 41 and the other two read as 0. The
 * serializer checks the paired Specified flag through ShouldSerialize, so only fields that were
 * assigned, or flagged on, are written. GetExtensionObject keeps any undeclared fields read during
 * decoding.
 */
namespace proto.C2SPROTO {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NormalRevive")]
  public class NormalRevive : global::ProtoBuf.IExtensible {
    private int? _mid = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mid {
      // A new instance reads 41 here while midSpecified is still false, so mid is left out when
      // encoding.
      get { return _mid ?? (int)41; }
      set { _mid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified {
      get { return _mid != null; }
      // Acts only when the requested state differs from the current one. Setting true on an unset
      // field stores the current default (41) explicitly, and setting false drops the value back
      // to null. Repeating a call with the same flag changes nothing.
      set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; }
    }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }
  
    private int? _reviveType = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reviveType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reviveType {
      get { return _reviveType ?? default(int); }
      set { _reviveType = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool reviveTypeSpecified {
      get { return _reviveType != null; }
      set { if (value == (_reviveType == null)) _reviveType = value ? this.reviveType : (int?)null; }
    }
    private bool ShouldSerializereviveType() { return reviveTypeSpecified; }
    private void ResetreviveType() { reviveTypeSpecified = false; }
  
    private int? _reviveTypeUse = null;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"reviveTypeUse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reviveTypeUse {
      get { return _reviveTypeUse ?? default(int); }
      set { _reviveTypeUse = value; }
    }
    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool reviveTypeUseSpecified {
      get { return _reviveTypeUse != null; }
      set { if (value == (_reviveTypeUse == null)) _reviveTypeUse = value ? this.reviveTypeUse : (int?)null; }
    }
    private bool ShouldSerializereviveTypeUse() { return reviveTypeUseSpecified; }
    private void ResetreviveTypeUse() { reviveTypeUseSpecified = false; }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
