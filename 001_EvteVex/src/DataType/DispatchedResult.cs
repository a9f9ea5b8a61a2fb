namespace DataType
{
	/// <summary>
	/// The values a Lua function returned (LuaScriptMgr.CallLuaFunctionCache), read by index.
	/// </summary>
	public class DispatchedResult
	{
		private readonly object[] mValues;

		public DispatchedResult(object[] values)
		{
			mValues = values ?? new object[0];
		}

		public int Length { get { return mValues.Length; } }

		public object this[int index] { get { return index < mValues.Length ? mValues[index] : null; } }

		public static implicit operator DispatchedResult(object[] values)
		{
			return new DispatchedResult(values);
		}
	}
}
