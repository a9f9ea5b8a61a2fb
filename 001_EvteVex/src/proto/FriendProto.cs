/*
 * Defines two protobuf-net message contracts in which each scalar or byte-array field sits in a
 * nullable backing field, so "never set" stays distinct from zero or empty. A public property
 * returns a fallback while its backing field is null. The matching Specified property reports and
 * toggles presence. The private ShouldSerialize and Reset methods let protobuf-net skip absent
 * fields when writing and clear them. Unknown tags read from the wire are kept in a per-instance
 * extension object, so they survive a read-then-write round trip.
 */
using System;
				using System.Collections.Generic;
				using ProtoBuf;
				namespace proto
				{
					[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerShortInfo")]
				public class PlayerShortInfo : global::ProtoBuf.IExtensible
				{
					public PlayerShortInfo() {}
					private long? _id;
		/// <summary>
		/// The ProtoMember number is the wire tag, so renumbering it breaks decoding by peers.
		/// TwosComplement writes a plain varint, so a negative id costs ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
			// Acts only when the request differs from current presence. Setting true on an unset
			// field stores the getter's value, 0, so the field becomes present and is written.
			// Setting false on a set field nulls it.
			set { if (value == (this._id == null)) this._id = value ? this.id : (long?)null; }
		}
		private bool ShouldSerializeid() { return idSpecified; }
		private void Resetid() { idSpecified = false; }
		
					private byte[] _name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] name
		{
			get { return _name ?? null; }
			set { _name = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool nameSpecified
		{
			get { return this._name != null; }
			// For the byte array, setting true while unset stores this.name, which is still null,
			// so nameSpecified stays false.
			set { if (value == (this._name == null)) this._name = value ? this.name : (byte[])null; }
		}
		private bool ShouldSerializename() { return nameSpecified; }
		private void Resetname() { nameSpecified = false; }
		
					private int? _gender;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gender
		{
			get { return _gender ?? default(int); }
			set { _gender = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool genderSpecified
		{
			get { return this._gender != null; }
			set { if (value == (this._gender == null)) this._gender = value ? this.gender : (int?)null; }
		}
		private bool ShouldSerializegender() { return genderSpecified; }
		private void Resetgender() { genderSpecified = false; }
		private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryPlayerBriefInfoReq")]
		public class QueryPlayerBriefInfoReq : global::ProtoBuf.IExtensible
		{
			public QueryPlayerBriefInfoReq() {}
			private int? _mid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mid
		{
			// While unset the getter reports 1403, but nothing is written for tag 1. It is written
			// only after an assignment, or after midSpecified = true, which copies 1403 into the
			// backing field.
			get { return _mid ?? (int)1403; }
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
		
			private long? _playerid;
		/// <summary>
		/// This contract uses tags 1, 3 and 4. Tag 2 is not used.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
		
					/// <summary>
					/// The list is readonly with no setter, so callers fill it in place, and
					/// protobuf-net appends decoded elements to it. Without IsPacked, each id is
					/// written with its own tag. An empty list writes nothing.
					/// </summary>
					private readonly global::System.Collections.Generic.List<long> _ids = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(4, Name=@"ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<long> ids
		{
			get { return _ids; }
		}
		private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
	}
