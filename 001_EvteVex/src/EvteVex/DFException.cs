/*
 * Defines an exception that carries a Result code and format arguments, and looks its Message up
 * in the locale boot strings. Also defines a simple exception whose text gets a fixed prefix.
 */
using System;

namespace EvteVex
{
	public class DFException : Exception
	{
		public object[] args;
		public Result	result;

		public DFException(Result result, params object[] args)
		{
			this.result = result;
			this.args = args;
		}

		private string LocaleKey
		{
			get { return "RESULT_EXCEPTION_" + (int)result; }
		}
		public override string Message
		{
			get
			{
				if(result != Result.None)
				{
					// The key embeds the numeric code, so code 12 gives RESULT_EXCEPTION_12.
					// Without a localized format, the result name and arguments are printed
					// instead.
					string key = this.LocaleKey;
					string strFormat = Locale.Instance.GetBootString(key);
					if(!string.IsNullOrEmpty(strFormat))
					{
						return args != null ? string.Format(strFormat, args) : strFormat;
					}
					else if(args != null)
					{
						return string.Format("DF Exception {0} {1}", result, StringUtil.Format(args));
					}
					else
					{
						return string.Format("DF Exception {0}", result);
					}
				}
				else
				{
					return args != null ? string.Format("DF Exception {0} {1}", args) : string.Format("DF Exception None");
				}
			}
		}
	}

	public class NotImplementedException : Exception
	{
		public NotImplementedException(string message) : base ("not implemented : " + message)
		{
		}
	}
}
