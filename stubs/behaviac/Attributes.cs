// behaviac stand-in: the meta-info attributes the generated nodes and agents are marked with.
// They only mark types and members; the trees here are built from compiled classes.
using System;

namespace behaviac
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class TypeMetaInfoAttribute : Attribute
    {
        public string DisplayName { get; private set; }
        public string Description { get; private set; }

        public TypeMetaInfoAttribute() { }

        public TypeMetaInfoAttribute(string displayName, string description)
        {
            DisplayName = displayName;
            Description = description;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class GeneratedTypeMetaInfoAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class MemberMetaInfoAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    public class MethodMetaInfoAttribute : Attribute { }

    /// <summary>The id of a node or attribute in a serialized tree (ISerializableNode).</summary>
    public struct CSerializationID
    {
        public readonly string Id;

        public CSerializationID(string id) { Id = id; }

        public override string ToString() { return Id; }
    }
}
