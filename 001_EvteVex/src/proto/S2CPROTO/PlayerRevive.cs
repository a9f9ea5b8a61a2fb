/*
 * Carries a revive notice as optional fields mid, playerid and type at tags 1 to 3. The id field
 * is named playerid here, but it sits at the same tag 2 as id in the sibling messages. Each scalar
 * falls back when its nullable backing field is empty and exposes presence through a Specified
 * flag. protobuf-net uses the name-matched ShouldSerialize methods to skip absent fields.
 */
using System;
using ProtoBuf;

namespace proto.S2CPROTO
{
    /// <summary>
    /// A player comes back to life; type is the way of reviving. The unset mid reads as the message's own code. Every scalar is optional and only written when set.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PlayerRevive")]
    [global::System.Serializable]
    public class PlayerRevive : global::ProtoBuf.IExtensible
    {
        public const S2CID Code = S2CID.ID_PLAYERREVIVE;
        public PlayerRevive() { }

        private int? _mid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mid
        {
            // An unset mid reads as 107 without being stored.
            get { return _mid ?? 107; }
            set { _mid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool midSpecified
        {
            get { return _mid != null; }
            // Only acts on a change of state: true stores 107 into an unset _mid, false clears any
            // stored mid.
            set { if (value == (_mid == null)) _mid = value ? this.mid : (int?)null; }
        }
        private bool ShouldSerializemid() { return midSpecified; }
        private void Resetmid() { midSpecified = false; }
        private long? _playerid;
        /// <summary>
        /// The binary format goes by tag 2; the Name string and the C# property name can change
        /// without altering bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long playerid
        {
            get { return _playerid ?? default(long); }
            set { _playerid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool playeridSpecified
        {
            get { return _playerid != null; }
            set { if (value == (_playerid == null)) _playerid = value ? this.playerid : (long?)null; }
        }
        private bool ShouldSerializeplayerid() { return playeridSpecified; }
        private void Resetplayerid() { playeridSpecified = false; }
        private int? _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            // A missing type reads as 0; typeSpecified tells that apart from an explicit type 0.
            get { return _type ?? default(int); }
            set { _type = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool typeSpecified
        {
            get { return _type != null; }
            // Setting true twice keeps the first stored type, because the second request matches
            // the current state.
            set { if (value == (_type == null)) _type = value ? this.type : (int?)null; }
        }
        private bool ShouldSerializetype() { return typeSpecified; }
        private void Resettype() { typeSpecified = false; }
        /// <summary>
        /// Filled lazily so unknown tags survive a read followed by a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
