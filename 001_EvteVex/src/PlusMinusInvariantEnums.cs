/*
 * Two enums with bit values; only MetaOp has [Flags], and each has a member that combines all its
 * bits.
 */
using System;

public enum ObjAmbig 
{
    None = 0x00,
    U3dObj = 0x01,
    NetObj = 0x02,
    All = U3dObj | NetObj
}

[Flags]
public enum MetaOp
{
    None = 0x00,
    Add = 0x01,
    Sub = 0x02,
    Mul = 0x04,
    Div = 0x08,
    Eq = 0x10,
    Neg = 0x20,
    ALL = Add | Sub | Mul | Div  | Eq | Neg,
}
