/*
 * Reads network, signal and battery state and triggers vibration, mostly through Java methods on
 * the Android activity via AndroidCaller. Both vibrate methods do nothing when the ShakeHint game
 * setting is off.
 */
using UnityEngine;

namespace EvteVex
{
	internal class DeviceNativeCall
	{
		public static ENetType GetNetType()
		{
            // Carrier data of any kind is reported as ENT_4G; any other reachability value falls
            // through to ENT_NONE.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                return ENetType.ENT_NONE;
            }  
            else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                return ENetType.ENT_4G;
            }
            else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                return ENetType.ENT_WIFI;
            }
            return ENetType.ENT_NONE;
		}

		public static int GetNetSignalStrength()
		{
			// Picks the Java method by network type and returns 0 without a native call when
			// offline.
			ENetType eNT = GetNetType ();
			if (eNT == ENetType.ENT_NONE) {
				return 0;
			}
			if (eNT == ENetType.ENT_WIFI) {
				return AndroidCaller.Call<int>("GetWIFISignalStrength");
			}
			if (eNT == ENetType.ENT_4G) {
				return AndroidCaller.Call<int>("GetTeleSignalStrength");
			}
			return 0;
		}

		public static int GetBatteryStrength()
		{
			return AndroidCaller.Call<int> ("GetBatteryLevel");
		}

		public static void VibrateTime(int milliseconds)
		{
            if (!Bean<Config>.Instance.GameSetting.ShakeHint)
            {
                return;
            }

			// Timed vibration goes through the Java Vibrate method, while Vibrate below uses
			// Unity's fixed-length Handheld.Vibrate.
			AndroidCaller.Call ("Vibrate", milliseconds);
		}

		public static void Vibrate()
		{
            if (!Bean<Config>.Instance.GameSetting.ShakeHint)
            {
                return;
            }
            Handheld.Vibrate();
        }
	}
}
