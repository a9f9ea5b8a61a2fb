/*
 * Tells the client, through a protobuf-net message, that an object identified by a 64-bit id is
 * invalid. The message carries a mid whose unset default is 2. Presence of each field is tracked
 * with a nullable backing field. The ShouldSerialize methods let the serializer omit unset fields.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

namespace proto.S2CPROTO {
  [Serializable, ProtoContract(Name=@"ObjInvalid")]
  public class ObjInvalid : IExtensible
  {
    /// <summary>
    /// Ties this type to its S2CID entry, so callers can read the identifier without creating an
    /// instance.
    /// </summary>
    public const S2CID Code = S2CID.ID_OBJINVALID;
    public ObjInvalid() {}

    private int? _mid;
    [ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = DataFormat.TwosComplement)]
    public int mid
    {
      // Reads as 2 while unset, but in that state it is not serialized.
      get { return _mid ?? 2; }
      set { _mid = value; }
    }
    [XmlIgnore]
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
    [XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      // Setting this to true on an unset id stores 0 as an explicit value. Setting it to false
      // drops the id from the encoding.
      set { if (value == (_id == null)) _id = value ? this.id : (long?)null; }
    }
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
