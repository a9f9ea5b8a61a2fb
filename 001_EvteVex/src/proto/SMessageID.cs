/*
 * Defines four protobuf-net message contracts. Three of them start with an int on tag 1 that
 * reports a fixed non-zero number while unset: 270, 272 and 251. That number is written only after
 * it is assigned or marked specified. Every field uses a nullable backing field with a Specified
 * flag and a ShouldSerialize and Reset pair, so protobuf-net writes only fields that are present.
 * Unknown tags are kept per instance in an extension object. The last contract uses the same tags
 * and types as PlayerShortInfo's first two fields, so the two read each other's bytes.
 */
using System;
using ProtoBuf;
namespace proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerSaveConfDataReq")]
    public class PlayerSaveConfDataReq : global::ProtoBuf.IExtensible
    {
        public PlayerSaveConfDataReq() { }

        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // Reading mid on a fresh instance gives 270 while midSpecified is false, so an
            // unchanged instance sends no tag 1. A receiver decoding a message without tag 1 also
            // sees 270.
            get { return _mid ?? (int)270; }
            set { _mid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool midSpecified
        {
            get { return this._mid != null; }
            // Setting true while unset copies the 270 fallback into the backing field, so it gets
            // serialized. Setting false clears it.
            set { if (value == (this._mid == null)) this._mid = value ? this.mid : (int?)null; }
        }
        private bool ShouldSerializemid() { return midSpecified; }
        private void Resetmid() { midSpecified = false; }

        private long? _playerid;
        /// <summary>
        /// Tag 2 is not used here. Tags 1, 3 and 4 must stay as they are for existing encoders.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerid
        {
            get { return _playerid ?? default(long); }
            set { _playerid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool playeridSpecified
        {
            get { return this._playerid != null; }
            set { if (value == (this._playerid == null)) this._playerid = value ? this.playerid : (long?)null; }
        }
        private bool ShouldSerializeplayerid() { return playeridSpecified; }
        private void Resetplayerid() { playeridSpecified = false; }

        private byte[] _data;
        /// <summary>
        /// The payload is opaque length-prefixed bytes. This contract does not read or check their
        /// contents.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] data
        {
            // Returns the stored array without copying, so changes a caller makes to it also
            // change what is serialized.
            get { return _data ?? null; }
            set { _data = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool dataSpecified
        {
            get { return this._data != null; }
            // Setting true when no array is stored writes null back, so dataSpecified stays false.
            // Only assigning an array, even an empty one, makes the field present.
            set { if (value == (this._data == null)) this._data = value ? this.data : (byte[])null; }
        }
        private bool ShouldSerializedata() { return dataSpecified; }
        private void Resetdata() { dataSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerConfDataNtf")]
    public class PlayerConfDataNtf : global::ProtoBuf.IExtensible
    {
        public PlayerConfDataNtf() { }

        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // The fallback here is 272. As with the previous contract, it is written only when
            // assigned or marked specified.
            get { return _mid ?? (int)272; }
            set { _mid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool midSpecified
        {
            get { return this._mid != null; }
            set { if (value == (this._mid == null)) this._mid = value ? this.mid : (int?)null; }
        }
        private bool ShouldSerializemid() { return midSpecified; }
        private void Resetmid() { midSpecified = false; }

        private int? _cid;
        /// <summary>
        /// cid is an int on tag 3 here, while PlayerLogout carries an int cid on tag 5. Code
        /// copying between the two must map the tag, not assume equal layouts.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cid
        {
            get { return _cid ?? default(int); }
            set { _cid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool cidSpecified
        {
            get { return this._cid != null; }
            set { if (value == (this._cid == null)) this._cid = value ? this.cid : (int?)null; }
        }
        private bool ShouldSerializecid() { return cidSpecified; }
        private void Resetcid() { cidSpecified = false; }

        private byte[] _data;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] data
        {
            get { return _data ?? null; }
            set { _data = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool dataSpecified
        {
            get { return this._data != null; }
            // Same rule as the other byte fields. The flag can clear the array but cannot make a
            // null array present.
            set { if (value == (this._data == null)) this._data = value ? this.data : (byte[])null; }
        }
        private bool ShouldSerializedata() { return dataSpecified; }
        private void Resetdata() { dataSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerLogout")]
    public class PlayerLogout : global::ProtoBuf.IExtensible
    {
        public PlayerLogout() { }

        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // The fallback here is 251. It is left out of the encoded message until assigned or
            // marked specified.
            get { return _mid ?? (int)251; }
            set { _mid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool midSpecified
        {
            get { return this._mid != null; }
            // Example: midSpecified = true on a fresh instance stores 251, so tag 1 is written.
            // Setting it back to false nulls the field.
            set { if (value == (this._mid == null)) this._mid = value ? this.mid : (int?)null; }
        }
        private bool ShouldSerializemid() { return midSpecified; }
        private void Resetmid() { midSpecified = false; }

        private long? _playerid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerid
        {
            get { return _playerid ?? default(long); }
            set { _playerid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool playeridSpecified
        {
            get { return this._playerid != null; }
            set { if (value == (this._playerid == null)) this._playerid = value ? this.playerid : (long?)null; }
        }
        private bool ShouldSerializeplayerid() { return playeridSpecified; }
        private void Resetplayerid() { playeridSpecified = false; }

        private int? _gwid;
        /// <summary>
        /// gwid and cid default to 0 when absent, and 0 may also be a value actually sent. Use
        /// gwidSpecified and cidSpecified to tell the two apart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"gwid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gwid
        {
            get { return _gwid ?? default(int); }
            set { _gwid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool gwidSpecified
        {
            get { return this._gwid != null; }
            set { if (value == (this._gwid == null)) this._gwid = value ? this.gwid : (int?)null; }
        }
        private bool ShouldSerializegwid() { return gwidSpecified; }
        private void Resetgwid() { gwidSpecified = false; }

        private int? _cid;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cid
        {
            get { return _cid ?? default(int); }
            set { _cid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool cidSpecified
        {
            get { return this._cid != null; }
            set { if (value == (this._cid == null)) this._cid = value ? this.cid : (int?)null; }
        }
        private bool ShouldSerializecid() { return cidSpecified; }
        private void Resetcid() { cidSpecified = false; }

        private int? _logout_type;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"logout_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int logout_type
        {
            // A logout_type of 0 is returned both when 0 was sent and when the field was omitted.
            // Only logout_typeSpecified shows which.
            get { return _logout_type ?? default(int); }
            set { _logout_type = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool logout_typeSpecified
        {
            get { return this._logout_type != null; }
            // Setting true on an unset field stores 0, so an explicit 0 is then encoded under tag
            // 6.
            set { if (value == (this._logout_type == null)) this._logout_type = value ? this.logout_type : (int?)null; }
        }
        /// <summary>
        /// protobuf-net checks this by naming convention before writing tag 6, so an unset type
        /// produces no bytes.
        /// </summary>
        private bool ShouldSerializelogout_type() { return logout_typeSpecified; }
        private void Resetlogout_type() { logout_typeSpecified = false; }
        /// <summary>
        /// Holds any tags beyond 1 to 6 that arrive on decode, so re-encoding this instance writes
        /// them back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerIdName")]
    public class PlayerIdName : global::ProtoBuf.IExtensible
    {
        public PlayerIdName() { }

        private long? _id;
        /// <summary>
        /// Tags 1 (long id) and 2 (bytes name) match PlayerShortInfo. Decoding a PlayerShortInfo's
        /// bytes here fills both fields and keeps its gender tag 3 in the extension object.
        /// Decoding this message as PlayerShortInfo leaves gender unset.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id ?? default(long); }
            set { _id = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
            get { return this._id != null; }
            // Setting true on an unset id stores 0, making an explicit zero id present on the
            // wire.
            set { if (value == (this._id == null)) this._id = value ? this.id : (long?)null; }
        }
        private bool ShouldSerializeid() { return idSpecified; }
        private void Resetid() { idSpecified = false; }

        private byte[] _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] name
        {
            // Returns the stored array itself. Callers that keep it share it with this message.
            get { return _name ?? null; }
            set { _name = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nameSpecified
        {
            get { return this._name != null; }
            // Setting true while name is null keeps it null, so the flag stays false until an
            // array is assigned.
            set { if (value == (this._name == null)) this._name = value ? this.name : (byte[])null; }
        }
        private bool ShouldSerializename() { return nameSpecified; }
        private void Resetname() { nameSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// protobuf-net calls this to fetch or lazily create storage for unrecognised tags. It
        /// returns null when createIfMissing is false and none were read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
