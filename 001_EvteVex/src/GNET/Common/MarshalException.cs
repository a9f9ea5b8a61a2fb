/*
 * Sealed exception built only without arguments, so it carries no custom message.
 */
using System;

namespace GNET.Common
{
    public sealed class MarshalException : System.Exception
    {
        public MarshalException()
            : base() { }
    }
}
