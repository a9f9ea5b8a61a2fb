/*
 * Carries a heal result from the server to the client as a protobuf-net message, with optional
 * fields 1 to 3: mid, a 64-bit targetid and an int heal amount. Each scalar is kept in a nullable
 * field, so an unset value stays distinct from an explicit default. The getter supplies the
 * default, and the Specified property reports and toggles whether the value is present. The
 * serializer finds the ShouldSerialize and Reset methods by name through reflection, and uses them
 * to skip unset fields.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

namespace proto.S2CPROTO {
  [Serializable, ProtoContract(Name=@"ObjHealResult")]
  public class ObjHealResult : IExtensible
  {
    public ObjHealResult() {}

    private int? _mid;
    [ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = DataFormat.TwosComplement)]
    public int mid
    {
      // While unset, mid reads as 119 but counts as absent and is not written. Assigning it, even
      // the value 119, makes it present on the wire.
      get { return _mid ?? 119; }
      set { _mid = value; }
    }
    [XmlIgnoreAttribute]
    [System.ComponentModel.Browsable(false)]
    public bool midSpecified
    {
      get { return _mid != null; }
      // This setter acts only when the requested state differs from the current one. Setting true
      // on an unset field stores the getter's value (119), which makes it explicit. Setting false
      // clears the field to null, and repeating the current state does nothing.
      set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; }
    }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }

    private long? _targetid;
    [ProtoMember(2, IsRequired = false, Name=@"targetid", DataFormat = DataFormat.TwosComplement)]
    public long targetid
    {
      get { return _targetid ?? default(long); }
      set { _targetid = value; }
    }
    [XmlIgnoreAttribute]
    [System.ComponentModel.Browsable(false)]
    public bool targetidSpecified
    {
      get { return _targetid != null; }
      set { if (value == (_targetid == null)) _targetid = value ? this.targetid : (long?)null; }
    }
    private bool ShouldSerializetargetid() { return targetidSpecified; }
    private void Resettargetid() { targetidSpecified = false; }

    private int? _heal;
    [ProtoMember(3, IsRequired = false, Name=@"heal", DataFormat = DataFormat.TwosComplement)]
    public int heal
    {
      get { return _heal ?? default(int); }
      set { _heal = value; }
    }
    [XmlIgnoreAttribute]
    [System.ComponentModel.Browsable(false)]
    public bool healSpecified
    {
      get { return _heal != null; }
      set { if (value == (_heal == null)) _heal = value ? this.heal : (int?)null; }
    }
    private bool ShouldSerializeheal() { return healSpecified; }
    private void Resetheal() { healSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Holds fields with unknown numbers read from the wire. The library helper creates this store
    /// on first use only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
