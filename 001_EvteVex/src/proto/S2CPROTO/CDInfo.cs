/*
 * Holds one cooldown record for protobuf-net, with fields 1 to 3 as index, ms and interval. Each
 * value sits in a nullable field whose null means absent, and its getter gives 0 in that case, so
 * a caller must check the Specified property to tell a sent 0 from a missing one. ShouldSerialize
 * and the Specified setter work on that same field, so assigning any value, 0 included, makes it
 * written. Unlike the messages that carry mid, it has no message code constant.
 */
using System;
using ProtoBuf;

namespace proto.S2CPROTO
{
    /// <summary>
    /// One cooldown: its index, the milliseconds left and the whole interval. Every scalar is optional and only written when set.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CDInfo")]
    [global::System.Serializable]
    public class CDInfo : global::ProtoBuf.IExtensible
    {
        public CDInfo() { }

        private uint? _index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint index
        {
            get { return _index ?? default(uint); }
            set { _index = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool indexSpecified
        {
            get { return _index != null; }
            // Example: with index unset, indexSpecified = true stores 0, so field 1 is written as
            // 0; indexSpecified = false then clears it again.
            set { if (value == (_index == null)) _index = value ? this.index : (uint?)null; }
        }
        private bool ShouldSerializeindex() { return indexSpecified; }
        private void Resetindex() { indexSpecified = false; }
        /// <summary>
        /// ms is a 64-bit long while interval is a 32-bit int, so an interval beyond about 2.1
        /// billion cannot be held here.
        /// </summary>
        private long? _ms;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long ms
        {
            get { return _ms ?? default(long); }
            set { _ms = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool msSpecified
        {
            get { return _ms != null; }
            set { if (value == (_ms == null)) _ms = value ? this.ms : (long?)null; }
        }
        private bool ShouldSerializems() { return msSpecified; }
        private void Resetms() { msSpecified = false; }
        private int? _interval;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"interval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int interval
        {
            get { return _interval ?? default(int); }
            set { _interval = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool intervalSpecified
        {
            get { return _interval != null; }
            set { if (value == (_interval == null)) _interval = value ? this.interval : (int?)null; }
        }
        private bool ShouldSerializeinterval() { return intervalSpecified; }
        private void Resetinterval() { intervalSpecified = false; }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
