/*
 * Arithmetic operators and variable comparison kinds; E_INVALID and Assignment are zero, so
 * default values are invalid or assignment rather than a comparison.
 */
namespace behaviac
{
	public enum EComputeOperator
	{
		E_INVALID,
		E_ADD,
		E_SUB,
		E_MUL,
		E_DIV,
	}
	
	public enum E_VariableComparisonType
	{
		VariableComparisonType_Assignment,
		VariableComparisonType_Equal,
		VariableComparisonType_NotEqual,
		VariableComparisonType_Greater,
		VariableComparisonType_GreaterEqual,
		VariableComparisonType_Less,
		VariableComparisonType_LessEqual,
		VariableComparisonType_And,
		VariableComparisonType_Or
	}
}
