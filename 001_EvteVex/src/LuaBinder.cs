using System;
using System.Linq;
using System.Reflection;

/// <summary>
/// Registers every wrap library (each class named *Wrap with a static Register(IntPtr L)) and the
/// delegate factories in a Lua state. The wraps are found by reflection, so the list follows the
/// wraps that are built.
/// </summary>
public static class LuaBinder
{
    public static void Bind(IntPtr L)
    {
        var registers = typeof(LuaBinder).Assembly.GetTypes()
            .Where(t => t.Name.EndsWith("Wrap") && !t.IsGenericTypeDefinition)
            .Select(t => t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(IntPtr) }, null))
            .Where(m => m != null)
            .OrderBy(m => m.DeclaringType.FullName, StringComparer.Ordinal);
        foreach (MethodInfo register in registers)
        {
            register.Invoke(null, new object[] { L });
        }
        DelegateFactory.Clear();
        DelegateFactory.Register(L);
    }
}
