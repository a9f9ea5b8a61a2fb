/*
 * Routes calls from C# to Java methods on the current Unity Android activity. The activity object
 * is looked up once and cached in a static field shared by every Call and CallStatic variant. Each
 * variant logs the method name at Debug level before forwarding its arguments.
 * CallMethodWithStringInfo builds on Call<string> and turns a Java status string into a bool.
 */
using System;
using UnityEngine;

namespace EvteVex
{
	public class AndroidCaller
	{
		private static readonly string CLASS_UNITYAGENT = "com.unity3d.player.UnityPlayer";

		/// <summary>
		/// Cached activity. It stays null if the lookup failed, so the next GetAndroidJavaClass
		/// call tries again.
		/// </summary>
		private static AndroidJavaObject hjsdk = null;

		public static AndroidJavaObject GetAndroidJavaClass()
		{
			if (AndroidCaller.hjsdk == null)
			{
				using (AndroidJavaClass androidJavaClass = new AndroidJavaClass(AndroidCaller.CLASS_UNITYAGENT))
				{
					AndroidCaller.hjsdk = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
					if (AndroidCaller.hjsdk == null)
					{
						UnityEngine.Debug.Log("currentActivity is not find!");
					}
				}
			}
			return AndroidCaller.hjsdk;
		}

		public static void Call(string methodName, params object[] args)
		{
			LogMan.Logout(LogMan.Tag.Debug, "Call" + methodName);
			AndroidCaller.GetAndroidJavaClass().Call(methodName, args);
		}

		public static T Call<T>(string methodName, params object[] args)
		{
			LogMan.Logout(LogMan.Tag.Debug, "Call<T>" + methodName);
			return AndroidCaller.GetAndroidJavaClass().Call<T>(methodName, args);
		}

		public static void CallStatic(string methodName, params object[] args)
		{
			LogMan.Logout(LogMan.Tag.Debug, "CallStatic" + methodName);
			AndroidCaller.GetAndroidJavaClass().CallStatic(methodName, args);
		}

		public static T CallStatic<T>(string methodName, params object[] args)
		{
			LogMan.Logout(LogMan.Tag.Debug, "CallStatic<T>" + methodName);
			return AndroidCaller.GetAndroidJavaClass().CallStatic<T>(methodName, args);
		}

		/// <summary>
		/// Returns true only when the Java method replies exactly "OK". Any other reply is logged
		/// as an error and returns false. A thrown exception, for example when no activity was
		/// found, is logged and also yields false.
		/// </summary>
		public static bool CallMethodWithStringInfo(string methodName, params object[] args)
		{
			try
			{
				string arg = AndroidCaller.Call<string>(methodName, args);
				if (arg != "OK")
				{
					LogMan.Logout(LogMan.Tag.Error, "Call android " + methodName + ": " + arg);
					return false;
				}
				return true;
			}
			catch (Exception ex)
			{
				LogMan.Logout(LogMan.Tag.Log, ex.ToString());
				return false;
			}
		}
	}
}
