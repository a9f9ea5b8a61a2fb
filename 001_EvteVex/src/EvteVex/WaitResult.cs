/*
 * One-shot completion signals: callers register callbacks or wait in a coroutine until SetFinish
 * marks the result done. Only the first SetFinish call counts. It runs the queued callbacks and
 * then drops them.
 */
using System.Collections;
using System;

namespace EvteVex
{
	public class WaitResult
	{
		public static WaitResult CreateFinished()
		{
			WaitResult result = new WaitResult();
			result.SetFinish();
			return result;
		}

		public bool IsFinished { get { return finished; } }
		private bool finished = false;
		private Action onFinish;

		/// <summary>
		/// If the signal is already finished, the callback runs at once; otherwise it runs on the
		/// first SetFinish.
		/// </summary>
		public virtual void OnFinish(Action onFinish)
		{
			if (this.finished)
				onFinish();
			else
				this.onFinish += onFinish;
		}

		public virtual void SetFinish()
		{
			if (!finished)
			{
				finished = true;
				if (onFinish != null)
				{
					onFinish();
					onFinish = null;
				}
			}
		}

		/// <summary>
		/// Polls once per frame when run as a Unity coroutine.
		/// </summary>
		public virtual IEnumerator Wait()
		{
			while (!IsFinished)
				yield return null;
		}
	}

	public class WaitResult<TResult>
	{
		public bool IsFinished { get { return finished; } }
		private bool finished = false;
		private Action<TResult> onFinish;

		public TResult Result {
			get {
				return result;
			} 
		}

		private TResult result;

		/// <summary>
		/// Logs the source and target type names before rethrowing, so the caller still gets the
		/// cast exception.
		/// </summary>
		private static TResult CastWithWarning(object result)
		{
			try 
			{
				return (TResult)result;
			}
			catch(Exception)
			{
				LogMan.Logout(LogMan.Tag.Warning,
					"WaitResult: Cannot cast from {0} to {1}",
					result != null ? result.GetType().ToString() : "null", typeof(TResult));
				throw;
			}
		}

		public static WaitResult<TResult> CreateFinished(TResult result)
		{
			WaitResult<TResult> wresult = new WaitResult<TResult>();
			wresult.SetFinish(result);
			return wresult;
		}

		#region with result
		public WaitResult<TResult> OnFinish(Action<TResult> onFinish)
		{
			if (this.finished)
				onFinish(result);
			else
				this.onFinish += onFinish;
			return this;
		}

		/// <summary>
		/// If the cast throws, nothing is stored and the object stays unfinished, so a later
		/// SetFinish can still complete it.
		/// </summary>
		public void SetFinish(object result)
		{
			if (!finished)
			{
				this.result = CastWithWarning(result);
				finished = true;
				if (onFinish != null)
				{
					onFinish(this.result);
					onFinish = null;
				}
			}
		}

		/// <summary>
		/// Calls with a TResult argument resolve to this overload, which skips the cast.
		/// </summary>
		public void SetFinish(TResult result)
		{
			if (!finished)
			{
				this.result = result;
				finished = true;
				if (onFinish != null)
				{
					onFinish(result);
					onFinish = null;
				}
			}
		}

		#endregion with result

		public virtual IEnumerator Wait()
		{
			while (!IsFinished)
				yield return null;
		}
	}
}
