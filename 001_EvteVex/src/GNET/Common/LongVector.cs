/*
 * Serializes a list of boxed longs through an OctetsStream as a compact element count followed by
 * each long, with Clone building a new list element by element.
 */
using System;
using System.Collections;

namespace GNET.Common
{
    public class LongVector : ArrayList, ICloneable, Marshal
    {
        public LongVector() { }
        public override object Clone() // shallow copy of the ArrayList, you may want to do deep copy in your code
            {
                try
                {
                    LongVector v = new LongVector();
                    foreach (long element in this)
                        v.Add(element);
                    return v;
                }
                catch (System.Exception) { /*SHOULD NOT HAPPEN */ }
                return null;
            }

        /// <summary>
        /// Each element must be a boxed long; a boxed int, such as one added from an unsuffixed
        /// literal, throws InvalidCastException on unboxing.
        /// </summary>
        public OctetsStream marshal(OctetsStream os)
        {
            object[] _array = ToArray();
            os.compact_uint32((uint)_array.Length);
            for (int i = 0; i < _array.Length; i++)
                os.marshal((long)_array[i]);
            return os;
        }

        /// <summary>
        /// Reading appends to existing elements rather than replacing them.
        /// </summary>
        public OctetsStream unmarshal(OctetsStream os)
        {
            uint size = os.uncompact_uint32();
            for (int i = 0; i < size; i++)
                Add(os.unmarshal_long());
            return os;
        }
    }        
}
