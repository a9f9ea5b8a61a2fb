/*
 * Serializes a list of boxed bytes through an OctetsStream as a compact element count followed by
 * each byte, with Clone building a new list element by element.
 */
using System;
using System.Collections;

namespace GNET.Common
{
    public class ByteVector : ArrayList, ICloneable, Marshal
    {
        public ByteVector() { }
        public override object Clone() // shallow copy of the ArrayList, you may want to do deep copy in your code
            {
                try
                {
                    ByteVector v = new ByteVector();
                    foreach (byte b in this)
                        v.Add(b);
                    return v;
                }
                catch (System.Exception) { /*SHOULD NOT HAPPEN */ }
                return null;
            }

        /// <summary>
        /// Each element must be a boxed byte; any other boxed type throws InvalidCastException on
        /// unboxing.
        /// </summary>
        public OctetsStream marshal(OctetsStream os)
        {
            object[] _array = ToArray();
            os.compact_uint32((uint)_array.Length);
            for (int i = 0; i < _array.Length; i++)
                os.marshal((byte)_array[i]);
            return os;
        }

        /// <summary>
        /// Reading appends to existing elements instead of replacing them.
        /// </summary>
        public OctetsStream unmarshal(OctetsStream os)
        {
            uint size = os.uncompact_uint32();
            for (int i = 0; i < size; i++)
                Add(os.unmarshal_byte());
            return os;
        }       
    }
}
