/*
 * Describes one protobuf-net contract with eight optional fields on tags 1 to 8: four ints, three
 * longs and one byte array. Every field uses the same pattern. A nullable backing field makes
 * unset distinct from zero, and the getter falls back to 0 (or null for the array). A Specified
 * property reports and toggles presence, and the private ShouldSerialize and Reset pair lets
 * protobuf-net omit unset fields and clear them. An explicitly assigned 0 is therefore written,
 * while an untouched field produces no bytes. Unrecognised tags are kept in the extension object
 * for re-encoding.
 */
using System;
using ProtoBuf;

namespace proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PayOrderInfo")]
    public class PayOrderInfo : global::ProtoBuf.IExtensible
    {
        public PayOrderInfo() { }

        /// <summary>
        /// The backing field is nullable so that an assigned 0 can be told apart from an absent
        /// value.
        /// </summary>
        private int? _userid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int userid
        {
            get { return _userid ?? default(int); }
            set { _userid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool useridSpecified
        {
            get { return this._userid != null; }
            // Example: on a fresh instance, useridSpecified = true stores 0 and the field is then
            // serialized. Later, useridSpecified = false sets it back to null. Repeating either
            // call changes nothing.
            set { if (value == (this._userid == null)) this._userid = value ? this.userid : (int?)null; }
        }
        private bool ShouldSerializeuserid() { return useridSpecified; }
        private void Resetuserid() { useridSpecified = false; }

        /// <summary>
        /// Carried as raw length-prefixed bytes. No text encoding is applied on either side, so
        /// callers must agree on one.
        /// </summary>
        private byte[] _orderid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] orderid
        {
            // Returns the stored array itself, so changes a caller makes to it show up in this
            // message.
            get { return _orderid ?? null; }
            set { _orderid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool orderidSpecified
        {
            get { return this._orderid != null; }
            // Setting true while the array is null stores null again, so orderidSpecified stays
            // false. Only assigning an array, even an empty one, makes the field present.
            set { if (value == (this._orderid == null)) this._orderid = value ? this.orderid : (byte[])null; }
        }
        private bool ShouldSerializeorderid() { return orderidSpecified; }
        private void Resetorderid() { orderidSpecified = false; }

        private long? _money;
        /// <summary>
        /// The amount travels as a TwosComplement varint, so a negative value takes ten bytes on
        /// the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long money
        {
            get { return _money ?? default(long); }
            set { _money = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool moneySpecified
        {
            get { return this._money != null; }
            set { if (value == (this._money == null)) this._money = value ? this.money : (long?)null; }
        }
        /// <summary>
        /// protobuf-net calls this by naming convention before writing tag 3. It returns false
        /// while unset, so the field is left out.
        /// </summary>
        private bool ShouldSerializemoney() { return moneySpecified; }
        /// <summary>
        /// protobuf-net calls this by convention to restore the unset state, nulling the backing
        /// field through moneySpecified.
        /// </summary>
        private void Resetmoney() { moneySpecified = false; }

        private int? _zeusid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"zeusid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int zeusid
        {
            get { return _zeusid ?? default(int); }
            set { _zeusid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool zeusidSpecified
        {
            get { return this._zeusid != null; }
            set { if (value == (this._zeusid == null)) this._zeusid = value ? this.zeusid : (int?)null; }
        }
        private bool ShouldSerializezeusid() { return zeusidSpecified; }
        private void Resetzeusid() { zeusidSpecified = false; }

        private long? _playerid;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

        private int? _paytempl;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"paytempl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int paytempl
        {
            get { return _paytempl ?? default(int); }
            set { _paytempl = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool paytemplSpecified
        {
            get { return this._paytempl != null; }
            set { if (value == (this._paytempl == null)) this._paytempl = value ? this.paytempl : (int?)null; }
        }
        private bool ShouldSerializepaytempl() { return paytemplSpecified; }
        private void Resetpaytempl() { paytemplSpecified = false; }

        private long? _oid;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"oid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long oid
        {
            get { return _oid ?? default(long); }
            set { _oid = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool oidSpecified
        {
            get { return this._oid != null; }
            set { if (value == (this._oid == null)) this._oid = value ? this.oid : (long?)null; }
        }
        private bool ShouldSerializeoid() { return oidSpecified; }
        private void Resetoid() { oidSpecified = false; }

        private int? _result;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            // A getter result of 0 cannot tell whether the sender sent 0 or left the field out.
            // Check resultSpecified to tell them apart.
            get { return _result ?? default(int); }
            set { _result = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool resultSpecified
        {
            get { return this._result != null; }
            set { if (value == (this._result == null)) this._result = value ? this.result : (int?)null; }
        }
        private bool ShouldSerializeresult() { return resultSpecified; }
        private void Resetresult() { resultSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// protobuf-net uses this to fetch or lazily create storage for tags the contract does not
        /// declare. With createIfMissing false it can return null when none were read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
