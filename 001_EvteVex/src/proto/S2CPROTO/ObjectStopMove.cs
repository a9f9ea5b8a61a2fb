/*
 * Tells the client, through a protobuf-net message, that an object stopped moving. The message
 * carries a mid, a nested PlayerMoveInfo and a uint direction. mid and dir use nullable storage
 * with Specified flags and ShouldSerialize hooks, so they are written only when set. info is
 * written only when it is non-null.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

namespace proto.S2CPROTO {
  [Serializable, ProtoContract(Name=@"ObjectStopMove")]
  public class ObjectStopMove : IExtensible
  {
    /// <summary>
    /// Ties this type to its S2CID entry for callers that need the identifier without an instance.
    /// </summary>
    public const S2CID Code = S2CID.ID_OBJECTSTOPMOVE;
    public ObjectStopMove() {}

    private int? _mid;
    [ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = DataFormat.TwosComplement)]
    public int mid
    {
      // Reads as 25 while unset, but in that state it is not sent.
      get { return _mid ?? 25; }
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

    private PlayerMoveInfo _info;
    /// <summary>
    /// info has no Specified flag. It is omitted when null, and a non-null value is encoded as a
    /// nested message.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
    [DefaultValue((string)null)]
    public PlayerMoveInfo info
    {
      get { return _info; }
      set { _info = value; }
    }

    private uint? _dir;
    [ProtoMember(3, IsRequired = false, Name=@"dir", DataFormat = DataFormat.TwosComplement)]
    public uint dir
    {
      get { return _dir ?? default(uint); }
      set { _dir = value; }
    }
    [XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool dirSpecified
    {
      get { return _dir != null; }
      // Setting this to true on an unset dir stores 0 explicitly. Setting it to false clears dir,
      // so it is not written.
      set { if (value == (_dir == null)) _dir = value ? this.dir : (uint?)null; }
    }
    private bool ShouldSerializedir() { return dirSpecified; }
    private void Resetdir() { dirSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
