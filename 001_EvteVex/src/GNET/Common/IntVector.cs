/*
 * Serializes a list of boxed ints through an OctetsStream as a compact element count followed by
 * each int, with Clone building a new list element by element.
 */
using System;
using System.Collections;

namespace GNET.Common
{
    public class IntVector : ArrayList, ICloneable, Marshal
    {
        public IntVector() { }
        public override object Clone() // shallow copy of the ArrayList, you may want to do deep copy in your code
            {
                try
                {
                    IntVector v = new IntVector();
                    foreach (int element in this)
                        v.Add(element);
                    return v;
                }
                catch (System.Exception) { /*SHOULD NOT HAPPEN */ }
                return null;
            }

        /// <summary>
        /// Each element must be a boxed int; a boxed long or short throws InvalidCastException on
        /// unboxing.
        /// </summary>
        public OctetsStream marshal(OctetsStream os)
        {
            object[] _array = ToArray();
            os.compact_uint32((uint)_array.Length);
            for (int i = 0; i < _array.Length; i++)
                os.marshal((int)_array[i]);
            return os;
        }

        /// <summary>
        /// Reading appends to existing elements, so unmarshalling twice into one list doubles its
        /// contents.
        /// </summary>
        public OctetsStream unmarshal(OctetsStream os)
        {
            uint size = os.uncompact_uint32();
            for (int i = 0; i < size; i++)
                Add(os.unmarshal_int());
            return os;
        }
    }
}
