/*
 * Carries a hurt result from the server to the client as a protobuf-net message, with optional
 * fields mid, targetid and damage. Each value is stored as a nullable, and the public getter
 * returns a default when it is unset. The Specified flags and the ShouldSerialize and Reset
 * methods, found by name, decide which fields get encoded. A freshly built instance writes nothing
 * until its properties are assigned.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

namespace proto.S2CPROTO {
  [Serializable, ProtoContract(Name=@"ObjHurtResult")]
  public class ObjHurtResult : IExtensible
  {
    public ObjHurtResult() {}

    private int? _mid;
    [ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = DataFormat.TwosComplement)]
    public int mid
    {
      // An unset mid reads as 104, but that default is not serialized. Only an assigned value is
      // sent.
      get { return _mid ?? 104; }
      set { _mid = value; }
    }
    [XmlIgnoreAttribute]
    [System.ComponentModel.Browsable(false)]
    public bool midSpecified
    {
      get { return _mid != null; }
      // For example, if mid is unset and midSpecified is set to true, _mid becomes 104 and will
      // now be written. Setting midSpecified to false clears it again.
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

    private int? _damage;
    /// <summary>
    /// TwosComplement writes the int as a plain varint, so a negative damage takes ten bytes on the
    /// wire.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"damage", DataFormat = DataFormat.TwosComplement)]
    public int damage
    {
      get { return _damage ?? default(int); }
      set { _damage = value; }
    }
    [XmlIgnoreAttribute]
    [System.ComponentModel.Browsable(false)]
    public bool damageSpecified
    {
      get { return _damage != null; }
      // This has no effect when the flag already matches presence. Setting true on an unset damage
      // stores 0 explicitly.
      set { if (value == (_damage == null)) _damage = value ? this.damage : (int?)null; }
    }
    private bool ShouldSerializedamage() { return damageSpecified; }
    private void Resetdamage() { damageSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
