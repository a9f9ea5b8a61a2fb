/*
 * Declares protobuf-net message contracts for server-to-client data: a vector of three optional
 * integers, plus several messages that each start with a `mid` field and add their own payload
 * fields. Each optional scalar is stored in a nullable backing field. Its public getter falls back
 * to a fixed value when that field is null. A paired `…Specified` flag reports whether the field
 * is present, and protobuf-net calls the `ShouldSerialize…` and `Reset…` methods by naming
 * convention, so absent fields are left off the wire. Each class also keeps an extension object
 * that protobuf-net uses to hold fields it does not recognise.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace proto.S2CPROTO {
  /// <summary>
  /// Carries three independent optional signed integers at field numbers 1, 2 and 3. When a field
  /// is absent its getter reads 0, so only `xSpecified`, `ySpecified` and `zSpecified` tell "sent
  /// as 0" apart from "not sent".
  /// </summary>
  [Serializable, ProtoContract(Name = @"S2CVector3Short")]
  public class S2CVector3Short : IExtensible {
    /// <summary>
    /// Null means the field was never assigned or decoded, or was cleared through `xSpecified`.
    /// </summary>
    private int? _x;

    /// <summary>
    /// With TwosComplement the value is written as a plain varint rather than zigzag. Small
    /// positive numbers stay short, but any negative value takes the full ten-byte varint.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
    public int x {
      // Falls back to 0 while unset, so callers cannot see presence from this getter alone.
      get { return _x ?? default(int); }
      set { _x = value; }
    }

    /// <summary>
    /// Hides the presence flag from XML serialization and property grids. protobuf-net reaches
    /// presence through `ShouldSerializex` instead.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool xSpecified {
      get { return _x != null; }
      // The body only acts when the request differs from the current state. Setting true on an
      // unset field stores the getter's fallback (0 here), so the field is then written. Setting
      // false on a set field nulls it. Setting true on a field that is already set keeps its
      // existing value.
      set { if(value == (_x==null)) _x = value ? this.x : (int?)null; }
    }

    /// <summary>
    /// protobuf-net finds this by name and skips field 1 when it returns false. An explicit `x = 0`
    /// is still written, because only null counts as absent.
    /// </summary>
    private bool ShouldSerializex() {
      return xSpecified;
    }

    /// <summary>
    /// protobuf-net calls this by name to clear the field. It goes through the flag so the clear
    /// uses the same null-means-absent rule.
    /// </summary>
    private void Resetx() {
      xSpecified = false;
    }
    private int? _y;

    [ProtoMember(2, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
    public int y {
      get { return _y ?? default(int); }
      set { _y = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool ySpecified {
      get { return _y != null; }
      set { if(value == (_y==null)) _y = value ? this.y : (int?)null; }
    }

    private bool ShouldSerializey() {
      return ySpecified;
    }

    private void Resety() {
      ySpecified = false;
    }
    private int? _z;

    [ProtoMember(3, IsRequired = false, Name = @"z", DataFormat = DataFormat.TwosComplement)]
    public int z {
      get { return _z ?? default(int); }
      set { _z = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool zSpecified {
      get { return _z != null; }
      // `y` and `z` repeat the pattern of `x`, each with its own nullable store and its own field
      // number.
      set { if(value == (_z==null)) _z = value ? this.z : (int?)null; }
    }

    private bool ShouldSerializez() {
      return zSpecified;
    }

    private void Resetz() {
      zSpecified = false;
    }

    /// <summary>
    /// Hands protobuf-net the per-instance extension store. The shared helper creates it only when
    /// `createIfMissing` is true, so a message with no unknown fields keeps `extensionObject` null.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    private ProtoBuf.IExtension extensionObject;
  }

  /// <summary>
  /// A message with a single optional field, `mid`.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"SelfCancelTarget")]
  public class SelfCancelTarget : IExtensible
  {
    private int? _mid;
    
    [ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = DataFormat.TwosComplement)]
    public int mid
    {
      // An unset `mid` reads as 109 even though `midSpecified` is false and nothing is written for
      // field 1.
      get { return _mid ?? 109; }
      set { _mid = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified
    {
      get { return _mid != null; }
      // On a fresh instance, setting `midSpecified = true` copies the getter's fallback, so `_mid`
      // becomes 109 and field 1 is then sent as 109, not 0.
      set { if (value == (_mid==null)) _mid = value ? this.mid : (int?)null; }
    }

    /// <summary>
    /// If a sender never assigns `mid`, field 1 is left out, and the receiver's getter still yields
    /// 109. Assigning 109 explicitly sends it on the wire.
    /// </summary>
    private bool ShouldSerializemid() => midSpecified;
    private void Resetmid() => midSpecified = false;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    private ProtoBuf.IExtension extensionObject;
  }

  /// <summary>
  /// Pairs `mid` (field 1) with a 64-bit `id` (field 2). Each has its own presence flag and can be
  /// sent or omitted on its own.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"SelfChooseTarget")]
  public class SelfChooseTarget : IExtensible
  {
    private int? _mid;
    private long? _id;
    
    [ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = DataFormat.TwosComplement)]
    public int mid
    {
      // The fallback here is 108, so an unset `mid` on this message reads differently from one on
      // `SelfCancelTarget`.
      get { return _mid ?? 108; }
      set { _mid = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified
    {
      get { return _mid != null; }
      set { if (value == (_mid==null)) _mid = value ? this.mid : (int?)null; }
    }

    private bool ShouldSerializemid() => midSpecified;
    private void Resetmid() => midSpecified = false;

    [ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public long id
    {
      // An unset `id` reads as 0L. Check `idSpecified` before treating 0 as a real value.
      get { return _id ?? default(long); }
      set { _id = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      // Same presence toggle as `mid`. Enabling it on an unset field stores 0L.
      set { if (value == (_id==null)) _id = value ? this.id : (long?)null; }
    }

    private bool ShouldSerializeid() => idSpecified;
    private void Resetid() => idSpecified = false;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    private ProtoBuf.IExtension extensionObject;
  }

  /// <summary>
  /// Carries `mid` plus a repeated field 2 of `CDInfo` entries.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"SelfCoolDownData")]
  public class SelfCoolDownData : IExtensible
  {
    private int? _mid;
    /// <summary>
    /// Created once and readonly, so `data` is never null. protobuf-net adds decoded entries to
    /// this existing list, which means decoding into an instance that already holds items appends
    /// to them.
    /// </summary>
    private readonly List<CDInfo> _data = new List<CDInfo>();

    [ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = DataFormat.TwosComplement)]
    public int mid
    {
      // An unset `mid` reads as 410.
      get { return _mid ?? 410; }
      set { _mid = value; }
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified
    {
      get { return _mid != null; }
      set { if (value == (_mid==null)) _mid = value ? this.mid : (int?)null; }
    }

    private bool ShouldSerializemid() => midSpecified;
    private void Resetmid() => midSpecified = false;

    /// <summary>
    /// Has no presence flag or `ShouldSerialize` method: an empty list writes nothing, and each
    /// element is written as its own field-2 entry. The property has no setter, so callers change
    /// the list in place.
    /// </summary>
    [ProtoMember(2, Name=@"data", DataFormat = DataFormat.Default)]
    public List<CDInfo> data { get => _data; }

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    private ProtoBuf.IExtension extensionObject;
  }

  /// <summary>
  /// Carries `mid` (fallback 102) and an unsigned `forbid` at field 2.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name = @"SelfDispelForbid")]
  public class SelfDispelForbid : IExtensible
  {
    private int? _mid;
    /// <summary>
    /// An unsigned store, so `forbid` cannot hold negative values. Its fallback when absent is 0.
    /// </summary>
    private uint? _forbid;

    [ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = DataFormat.TwosComplement)]
    public int mid {
      get => _mid ?? 102;
      set => _mid = value;
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified {
      get => _mid != null;
      set { if (value == (_mid==null)) _mid = value ? this.mid : (int?) null; }
    }

    private bool ShouldSerializemid() => midSpecified;
    private void Resetmid() => midSpecified = false;

    [ProtoMember(2, IsRequired = false, Name = @"forbid", DataFormat = DataFormat.TwosComplement)]
    public uint forbid {
      get => _forbid ?? default(uint);
      set => _forbid = value;
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool forbidSpecified {
      get => _forbid != null;
      // Enabling presence on an unset `forbid` stores 0u, which is then written.
      set { if (value == (_forbid==null)) _forbid = value ? this.forbid : (uint?) null; }
    }

    private bool ShouldSerializeforbid() => forbidSpecified;
    private void Resetforbid() => forbidSpecified = false;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    private ProtoBuf.IExtension extensionObject;
  }

  /// <summary>
  /// Carries `mid` (fallback 59), a signed `skillid` at field 2 and an unsigned `skillLevel` at
  /// field 3.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name = @"SelfExtraSkill")]
  public class SelfExtraSkill : IExtensible
  {
    private int? _mid;
    private int? _skillid;
    /// <summary>
    /// `skillLevel` is unsigned while `skillid` is signed, so a negative level has to be cast
    /// explicitly before it can be assigned.
    /// </summary>
    private uint? _skillLevel;

    [ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = DataFormat.TwosComplement)]
    public int mid {
      get => _mid ?? 59;
      set => _mid = value;
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified {
      get => _mid != null;
      set { if (value == (_mid==null)) _mid = value ? this.mid : (int?) null; }
    }

    private bool ShouldSerializemid() => midSpecified;
    private void Resetmid() => midSpecified = false;

    [ProtoMember(2, IsRequired = false, Name = @"skillid", DataFormat = DataFormat.TwosComplement)]
    public int skillid {
      get => _skillid ?? default(int);
      set => _skillid = value;
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillidSpecified {
      get => _skillid != null;
      set { if (value == (_skillid==null)) _skillid = value ? this.skillid : (int?) null; }
    }

    private bool ShouldSerializeskillid() => skillidSpecified;
    private void Resetskillid() => skillidSpecified = false;

    [ProtoMember(3, IsRequired = false, Name = @"skillLevel", DataFormat = DataFormat.TwosComplement)]
    public uint skillLevel {
      get => _skillLevel ?? default(uint);
      set => _skillLevel = value;
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillLevelSpecified {
      get => _skillLevel != null;
      set { if (value == (_skillLevel==null)) _skillLevel = value ? this.skillLevel : (uint?) null; }
    }

    private bool ShouldSerializeskillLevel() => skillLevelSpecified;
    private void ResetskillLevel() => skillLevelSpecified = false;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    private ProtoBuf.IExtension extensionObject;
  }

  /// <summary>
  /// Uses the same member names as `SelfExtraSkill` but puts `retcode` at field 2. That shifts
  /// `skillid` to 3 and `skillLevel` to 4, so the two messages do not share a wire layout.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name = @"SelfLearnSkill")]
  public class SelfLearnSkill : IExtensible
  {
    private int? _mid;
    private int? _retcode;
    private int? _skillid;
    private uint? _skillLevel;

    [ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = DataFormat.TwosComplement)]
    public int mid {
      // An unset `mid` reads as 58.
      get => _mid ?? 58;
      set => _mid = value;
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified {
      get => _mid != null;
      set { if (value == (_mid==null)) _mid = value ? this.mid : (int?) null; }
    }

    private bool ShouldSerializemid() => midSpecified;
    private void Resetmid() => midSpecified = false;

    [ProtoMember(2, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement)]
    public int retcode {
      // An absent `retcode` reads as 0. Only `retcodeSpecified` tells a sent 0 apart from a
      // missing field.
      get => _retcode ?? default(int);
      set => _retcode = value;
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool retcodeSpecified {
      get => _retcode != null;
      set { if (value == (_retcode==null)) _retcode = value ? this.retcode : (int?) null; }
    }

    private bool ShouldSerializeretcode() => retcodeSpecified;
    private void Resetretcode() => retcodeSpecified = false;

    [ProtoMember(3, IsRequired = false, Name = @"skillid", DataFormat = DataFormat.TwosComplement)]
    public int skillid {
      // Field 3 on this message, not field 2 as on `SelfExtraSkill`.
      get => _skillid ?? default(int);
      set => _skillid = value;
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillidSpecified {
      get => _skillid != null;
      set { if (value == (_skillid==null)) _skillid = value ? this.skillid : (int?) null; }
    }

    private bool ShouldSerializeskillid() => skillidSpecified;
    private void Resetskillid() => skillidSpecified = false;

    [ProtoMember(4, IsRequired = false, Name = @"skillLevel", DataFormat = DataFormat.TwosComplement)]
    public uint skillLevel {
      // Field 4 on this message. It falls back to 0u when absent.
      get => _skillLevel ?? default(uint);
      set => _skillLevel = value;
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool skillLevelSpecified {
      get => _skillLevel != null;
      set { if (value == (_skillLevel==null)) _skillLevel = value ? this.skillLevel : (uint?) null; }
    }

    private bool ShouldSerializeskillLevel() => skillLevelSpecified;
    private void ResetskillLevel() => skillLevelSpecified = false;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    private ProtoBuf.IExtension extensionObject;
  }

  /// <summary>
  /// Carries `mid` (fallback 26) and an unsigned `seq` at field 2.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name = @"SelfMoveSeq")]
  public class SelfMoveSeq : IExtensible
  {
    private int? _mid;
    private uint? _seq;

    [ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = DataFormat.TwosComplement)]
    public int mid {
      get => _mid ?? 26;
      set => _mid = value;
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified {
      get => _mid != null;
      set { if (value == (_mid==null)) _mid = value ? this.mid : (int?) null; }
    }

    private bool ShouldSerializemid() => midSpecified;
    private void Resetmid() => midSpecified = false;

    [ProtoMember(2, IsRequired = false, Name = @"seq", DataFormat = DataFormat.TwosComplement)]
    public uint seq {
      // An unset `seq` reads as 0u. A receiver comparing sequence values cannot tell a missing
      // `seq` from 0 without `seqSpecified`.
      get => _seq ?? default(uint);
      set => _seq = value;
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool seqSpecified {
      get => _seq != null;
      set { if (value == (_seq==null)) _seq = value ? this.seq : (uint?) null; }
    }

    private bool ShouldSerializeseq() => seqSpecified;
    private void Resetseq() => seqSpecified = false;

    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    private ProtoBuf.IExtension extensionObject;
  }

  /// <summary>
  /// Carries `mid` (fallback 101), an unsigned `forbid` at field 2 and an optional nested `pos`
  /// message at field 3.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name = @"SelfNotifyForbid")]
  public class SelfNotifyForbid : IExtensible
  {
    private int? _mid;
    private uint? _forbid;
    /// <summary>
    /// A reference-typed field, so presence is simply non-null. There is no `Specified` pair or
    /// `ShouldSerialize` method for it.
    /// </summary>
    private S2CVector3 _pos;

    [ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = DataFormat.TwosComplement)]
    public int mid {
      get => _mid ?? 101;
      set => _mid = value;
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool midSpecified {
      get => _mid != null;
      set { if (value == (_mid==null)) _mid = value ? this.mid : (int?) null; }
    }

    private bool ShouldSerializemid() => midSpecified;
    private void Resetmid() => midSpecified = false;

    [ProtoMember(2, IsRequired = false, Name = @"forbid", DataFormat = DataFormat.TwosComplement)]
    public uint forbid {
      get => _forbid ?? default(uint);
      set => _forbid = value;
    }

    [global::System.Xml.Serialization.XmlIgnoreAttribute]
    [global::System.ComponentModel.Browsable(false)]
    public bool forbidSpecified {
      get => _forbid != null;
      set { if (value == (_forbid==null)) _forbid = value ? this.forbid : (uint?) null; }
    }

    private bool ShouldSerializeforbid() => forbidSpecified;
    private void Resetforbid() => forbidSpecified = false;

    /// <summary>
    /// protobuf-net writes nothing for a null `pos`. After decoding a message without field 3,
    /// `pos` stays null, so callers must null-check it before reading members.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"pos", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public S2CVector3 pos {
      get => _pos;
      set => _pos = value;
    }

    /// <summary>
    /// Same lazy extension store as the other messages. Unknown fields decoded here are kept in it
    /// rather than dropped.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    private ProtoBuf.IExtension extensionObject;
  }
}
