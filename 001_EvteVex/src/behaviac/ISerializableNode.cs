/*
 * Write-side node contract: newChild nests a child, and setAttr records attributes as strings or
 * typed values.
 */
namespace behaviac
{
    public interface ISerializableNode
    {
        ISerializableNode newChild(CSerializationID chidlId);
        void setAttr(CSerializationID attrId, string value);
        void setAttr<VariableType>(CSerializationID attrId, VariableType value);
    }
}
