using System;


namespace EvteVex
{
    /// <summary>
    /// Every constructor widens to double. long and ulong values above 2^53 lose precision: 2^53+1
    /// becomes 2^53.
    /// </summary>
    public struct LuaNumArg
    {
        public double mValue;
        public LuaNumArg(int v)
        {
            mValue = System.Convert.ToDouble(v);
        }
        public LuaNumArg(byte v)
        {
            mValue = System.Convert.ToDouble(v);
        }
        public LuaNumArg(sbyte v)
        {
            mValue = System.Convert.ToDouble(v);
        }
        public LuaNumArg(float v)
        {
            mValue = System.Convert.ToDouble(v);
        }
        public LuaNumArg(long v)
        {
            mValue = System.Convert.ToDouble(v);
        }
        public LuaNumArg(ulong v)
        {
            mValue = System.Convert.ToDouble(v);
        }
    }
}
