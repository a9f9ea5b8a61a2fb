  /*
   * Declares protobuf-net contracts for two client-to-server messages: one carrying mid and
   * matterid, and a vector of three floats. Each scalar sits in a nullable backing field, so
   * "never assigned" stays distinct from "assigned the default". The public getter hides that
   * difference by falling back to a default. The XxxSpecified property exposes it, and the
   * ShouldSerializeXxx/ResetXxx pair lets the serializer write only fields that were assigned. A
   * per-instance extension object keeps any fields the contract does not declare.
   */
  namespace proto.C2SPROTO {
  
    #region Messages
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApproachTransmitMatter")]
    public partial class ApproachTransmitMatter : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Parameterless constructor lets the serializer create an empty instance before filling
      /// fields from the stream.
      /// </summary>
      public ApproachTransmitMatter() {}
      
      /// <summary>
      /// Null means mid was never assigned or was reset; the getter then reports 251, but field 1
      /// is not written.
      /// </summary>
      private int? _mid;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int mid
      {
        get { return _mid ?? 251; }
        set { _mid = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool midSpecified
      {
        get { return _mid != null; }
        // Acts only when the requested state differs from the current one. True on an unset field
        // stores the getter's value, so a fresh instance ends up with _mid = 251 and mid is then
        // serialized. False on a set field clears it, and repeating the current state changes
        // nothing.
        set { if (value == (_mid== null)) _mid = value ? this.mid : (int?)null; }
      }
      /// <summary>
      /// protobuf-net finds this method by name, so field 1 is emitted only while mid is assigned;
      /// Resetmid returns it to unassigned.
      /// </summary>
      private bool ShouldSerializemid() { return midSpecified; }
      private void Resetmid() { midSpecified = false; }
      
      /// <summary>
      /// matterid is a long written as a varint; when unset it reads as 0 and is left off the wire.
      /// </summary>
      private long? _matterid;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"matterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long matterid
      {
        get { return _matterid ?? default(long); }
        set { _matterid = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool matteridSpecified
      {
        get { return _matterid != null; }
        set { if (value == (_matterid == null)) _matterid = value ? this.matterid : (long?)null; }
      }
      private bool ShouldSerializematterid() { return matteridSpecified; }
      private void Resetmatterid() { matteridSpecified = false; }
      /// <summary>
      /// Holds fields read from the stream that this contract does not know, so they survive a
      /// round trip; GetExtensionObject creates it lazily only when createIfMissing is true.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C2SVector3")]
    public partial class C2SVector3 : global::ProtoBuf.IExtensible
    {
      public C2SVector3() {}
      
      private float? _x;
      /// <summary>
      /// FixedSize writes each float as four bytes, the protobuf wire form for float.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float x
      {
        get { return _x ?? default(float); }
        set { _x = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool xSpecified
      {
        get { return _x != null; }
        // This uses the same toggle as mid. Setting xSpecified to true on a fresh vector stores
        // 0f, so an explicit zero is sent, while an untouched coordinate is omitted.
        set { if (value == (_x== null)) _x = value ? this.x : (float?)null; }
      }
      private bool ShouldSerializex() { return xSpecified; }
      private void Resetx() { xSpecified = false; }
      
      private float? _y;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float y
      {
        get { return _y ?? default(float); }
        set { _y = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool ySpecified
      {
        get { return _y != null; }
        set { if (value == (_y== null)) _y = value ? this.y : (float?)null; }
      }
      private bool ShouldSerializey() { return ySpecified; }
      private void Resety() { ySpecified = false; }
      
      private float? _z;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float z
      {
        get { return _z ?? default(float); }
        set { _z = value; }
      }
      [global::System.Xml.Serialization.XmlIgnoreAttribute]
      [global::System.ComponentModel.Browsable(false)]
      public bool zSpecified
      {
        get { return _z != null; }
        set { if (value == (_z== null)) _z = value ? this.z : (float?)null; }
      }
      private bool ShouldSerializez() { return zSpecified; }
      private void Resetz() { zSpecified = false; }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
  }
