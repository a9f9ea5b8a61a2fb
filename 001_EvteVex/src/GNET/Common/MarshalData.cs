/*
 * Abstract base for data types that can be cloned and written to or read from an OctetsStream.
 */
using System;

namespace GNET.Common
{

    public abstract class MarshalData : ICloneable, Marshal
    {
        public abstract object Clone();
        public abstract OctetsStream marshal(OctetsStream os);
        public abstract OctetsStream unmarshal(OctetsStream os);
    }
}
