/*
 * Returns the boot string keyed RESULT_ plus the result's numeric code.
 */
namespace EvteVex
{
	public static class ErrorMan
	{
		public static string FormatResult(Result result)
		{
			return Locale.Instance.GetBootString("RESULT_" + (int)result);
		}
	}
}
