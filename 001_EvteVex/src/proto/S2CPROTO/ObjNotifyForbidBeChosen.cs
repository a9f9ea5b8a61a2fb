/*
 * Tells the client, through a protobuf-net message, whether an object identified by a 64-bit id is
 * chosen under a forbid, as a bool value. The message also carries a mid whose unset default is
 * 120. Nullable backing fields separate an absent value from false or 0. The ShouldSerialize
 * methods keep absent fields off the wire.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

namespace proto.S2CPROTO {
  [Serializable, ProtoContract(Name=@"ObjNotifyForbidBeChosen")]
  public class ObjNotifyForbidBeChosen : IExtensible
  {
    public const S2CID Code = S2CID.ID_OBJNOTIFYFORBIDBECHOSEN;
    public ObjNotifyForbidBeChosen() {}

    private int? _mid;
    [ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = DataFormat.TwosComplement)]
    public int mid
    {
      // Reads as 120 while unset, and is written only after it is assigned.
      get { return _mid ?? 120; }
      set { _mid = value; }
    }
    [XmlIgnoreAttribute]
    [System.ComponentModel.Browsable(false)]
    public bool midSpecified
    {
      get { return _mid != null; }
      set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; }
    }
    private bool ShouldSerializemid() { return midSpecified; }
    private void Resetmid() { midSpecified = false; }

    private long? _id;
    [ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public long id
    {
      get { return _id ?? default(long); }
      set { _id = value; }
    }
    [XmlIgnoreAttribute]
    [System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      set { if (value == (_id == null)) _id = value ? this.id : (long?)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    private bool? _value;
    /// <summary>
    /// A false that has been assigned is still written. An unset value also reads as false but is
    /// omitted, so a reader can tell the two apart only through valueSpecified.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = DataFormat.Default)]
    public bool value
    {
      get { return _value ?? default(bool); }
      set { _value = value; }
    }
    [XmlIgnoreAttribute]
    [System.ComponentModel.Browsable(false)]
    public bool valueSpecified
    {
      get { return _value != null; }
      // Inside this setter, value is the incoming flag, so the stored bool has to be reached as
      // this.value. If the field is unset, setting the flag to true stores false explicitly.
      set { if (value == (_value == null)) _value = value ? this.value : (bool?)null; }
    }
    private bool ShouldSerializevalue() { return valueSpecified; }
    private void Resetvalue() { valueSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
