using System;

/// <summary>
/// 转化为lua数据结构时不遍历生成该field或property
/// </summary>
public class NoToLuaAttribute : Attribute
{

}

/// <summary>
/// 属性和函数只生成GC函数
/// </summary>
public class OnlyGCAttribute : Attribute
{

}

public class UseDefinedAttribute : Attribute
{
}
