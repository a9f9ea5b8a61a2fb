/*
 * An exception type that adds no message or data of its own.
 */
using System;

namespace GNET.IO
{
    public class ProtocolException : Exception
    {
        public ProtocolException():base()
        { }
    }
}
