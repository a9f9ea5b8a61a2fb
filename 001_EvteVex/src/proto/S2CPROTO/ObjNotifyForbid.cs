/*
 * Notifies the client, through a protobuf-net message, of an object's forbid value, with optional
 * mid, id, forbid and pos fields. The scalar fields use nullable storage plus Specified flags, so
 * that only assigned values are written. The position is a nested S2CVector3 whose presence is
 * indicated by whether it is null.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

namespace proto.S2CPROTO {
  [Serializable, ProtoContract(Name=@"ObjNotifyForbid")]
  public class ObjNotifyForbid : IExtensible
  {
    public const S2CID Code = S2CID.ID_OBJNOTIFYFORBID;
    public ObjNotifyForbid() {}

    private int? _mid;
    [ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = DataFormat.TwosComplement)]
    public int mid
    {
      // An unset mid reads as 100 and is not sent.
      get { return _mid ?? 100; }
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

    private uint? _forbid;
    /// <summary>
    /// The uint is encoded as a varint. A value above int.MaxValue still fits, because the wire
    /// field is unsigned here.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"forbid", DataFormat = DataFormat.TwosComplement)]
    public uint forbid
    {
      get { return _forbid ?? default(uint); }
      set { _forbid = value; }
    }
    [XmlIgnoreAttribute]
    [System.ComponentModel.Browsable(false)]
    public bool forbidSpecified
    {
      get { return _forbid != null; }
      // Setting this to true on an unset forbid stores 0 explicitly. Setting it to false clears
      // the field.
      set { if (value == (_forbid == null)) _forbid = value ? this.forbid : (uint?)null; }
    }
    private bool ShouldSerializeforbid() { return forbidSpecified; }
    private void Resetforbid() { forbidSpecified = false; }

    private S2CVector3 _pos;
    /// <summary>
    /// pos has no Specified flag, so null means absent. DefaultValue(null) marks null as its
    /// default, and a non-null S2CVector3 is written as a nested message.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"pos", DataFormat = DataFormat.Default)]
    [DefaultValue((string)null)]
    public S2CVector3 pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
