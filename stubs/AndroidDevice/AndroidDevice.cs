// Stand-in for the Android device and the channel SDK on it (Java side of AndroidCaller). Plug()
// points UnityEngine.AndroidJavaObject.javaSide at it; then every Java call the client makes comes
// to Answer, which looks the member up in Answers. Other files of this folder add entries there.
// Values are answered at once; the SDK's results go back, as on a device, as "command:status:..."
// strings sent a frame later to the object and method given to InitCallBackFuncInfo (by default
// GardaTra.App.ExternCallback). Payment never pays: "Pay" and "PayByOrderInfo" answer payerror.
// "RestartApp" starts the app again from its boot a frame later.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace AndroidDevice
{
    public static partial class Device
    {
        /// <summary>The answer to each Java member, by name: (object called, arguments) to the value.</summary>
        public static readonly Dictionary<string, Func<AndroidJavaObject, object[], object>> Answers = new Dictionary<string, Func<AndroidJavaObject, object[], object>>();
        /// <summary>Every call the device got, as "member(arg,arg)" (analytics, push and SDK calls alike).</summary>
        public static readonly List<string> Calls = new List<string>();
        /// <summary>The messages sent to the game, in order.</summary>
        public static readonly List<string> Sent = new List<string>();

        public static string Account = "player";
        public static string ChannelName = "internal";
        public static string ChannelAppId = "1";
        public static string NetworkType = "WIFI";
        public static int SignalStrength = 4;
        public static int BatteryLevel = 100;
        /// <summary>The picture the gallery hands over when the game asks for a head picture; null: none.</summary>
        public static string GalleryPicture;
        /// <summary>The package's manifest meta-data: its channel, as a channel's package names it.</summary>
        public static readonly Dictionary<string, string> MetaData = new Dictionary<string, string> { { "AppChannelName", "internal" } };
        /// <summary>The SDK features this device has ("HasHjShare", "canOpenBBS", ...), answered "TRUE".</summary>
        public static readonly HashSet<string> Features = new HashSet<string> { "HasHjShare", "HasAntiAddictionQuery", "IsShowUserCenter" };

        static string sCallbackObject = "PatcherMain";
        static string sCallbackMethod = "ExternCallback";
        static readonly Queue<KeyValuePair<string, string>> sOutbox = new Queue<KeyValuePair<string, string>>();
        static GameObject sPump;
        static bool sRestart;

        static Device()
        {
            Answers["InitCallBackFuncInfo"] = (o, a) => { sCallbackObject = (string)a[0]; sCallbackMethod = (string)a[1]; Send("init:success"); return null; };
            Answers["Login"] = (o, a) => { Send(LoginAnswer("login")); return null; };
            Answers["SwitchAccount"] = (o, a) => { Send(LoginAnswer("switchlogin")); return null; };
            Answers["LogOut"] = (o, a) => { Send("logout:success"); return null; };
            Answers["ExitGame"] = (o, a) => { Send("exitapp:success"); return null; };
            Answers["Pay"] = (o, a) => { Send("sdkpay:payerror:" + a[0]); return null; };
            Answers["PayByOrderInfo"] = (o, a) => { Send("sdkpay:payerror:0"); return null; };
            Answers["Share"] = (o, a) => { Send("share:success"); return null; };
            Answers["AntiAddictionQuery"] = (o, a) => { Send("antiaddictionquery:nodata"); return null; };
            Answers["InitGAEAConfig"] = (o, a) => { Send("initgameserverconfig:success"); return null; };
            Answers["EnterUserCenter"] = (o, a) => { Send("enterUserCenter:success"); return null; };
            Answers["SelectHeadPictureFromFile"] = (o, a) => { SelectHeadPicture(); return null; };
            Answers["RestartApp"] = (o, a) => { sRestart = true; Pump(); return null; };
            Answers["GetChannel"] = (o, a) => ChannelName;
            Answers["getChannelByGaea"] = (o, a) => ChannelName;
            Answers["getAppIdByGaea"] = (o, a) => ChannelAppId;
            Answers["getVersionName"] = (o, a) => Application.version;
            Answers["getPackageName"] = (o, a) => Application.identifier;
            Answers["GetOSVersion"] = (o, a) => "Android";
            Answers["GetNetworkType"] = (o, a) => NetworkType;
            Answers["GetAdid"] = (o, a) => SystemInfo.deviceUniqueIdentifier;
            Answers["GetWIFISignalStrength"] = (o, a) => SignalStrength;
            Answers["GetTeleSignalStrength"] = (o, a) => SignalStrength;
            Answers["GetBatteryLevel"] = (o, a) => BatteryLevel;
            foreach (string feature in new[] { "HasHjShare", "canOpenBBS", "hasYSDKVPlayer", "hasGaeaCostomService", "HasAntiAddictionQuery", "IsShowUserCenter", "IsCanControlFlowView" })
            {
                string name = feature;
                Answers[name] = (o, a) => Features.Contains(name) ? "TRUE" : "FALSE";
            }
            // The package manager's meta-data: getPackageManager -> getApplicationInfo -> metaData.get(key).
            Answers["getPackageManager"] = (o, a) => new AndroidJavaObject("android.content.pm.PackageManager");
            Answers["get:GET_META_DATA"] = (o, a) => 128;
            Answers["getApplicationInfo"] = (o, a) => new AndroidJavaObject("android.content.pm.ApplicationInfo");
            Answers["get:metaData"] = (o, a) => new AndroidJavaObject("android.os.Bundle");
            // Bundle.get returns an Object (a java.lang.String here); its value is read with toString.
            Answers["get"] = (o, a) => MetaData.TryGetValue((string)a[0], out string v) ? new AndroidJavaObject("java.lang.String", v) : null;
            Answers["toString"] = (o, a) => o.className == "java.lang.String" ? o.constructorArgs[0] : null;
        }

        public static void Plug() { AndroidJavaObject.javaSide = Answer; }

        /// <summary>Takes the device away and forgets what it was told and sent.</summary>
        public static void Unplug()
        {
            AndroidJavaObject.javaSide = null;
            Calls.Clear();
            Sent.Clear();
            sOutbox.Clear();
            sRestart = false;
            sCallbackObject = "PatcherMain";
            sCallbackMethod = "ExternCallback";
        }

        public static object Answer(AndroidJavaObject obj, string member, object[] args)
        {
            Calls.Add(member + "(" + string.Join(",", args.Select(a => a == null ? "null" : a.ToString())) + ")");
            return Answers.TryGetValue(member, out var answer) ? answer(obj, args) : null;
        }

        static string LoginAnswer(string command)
        {
            // command:1:login key:channel app id:user:uid:sid:sign, the overseas form that
            // SDKMan.UpdateGameSessionData reads (LuaUtil.IsOverseaVersion is true).
            string session = Guid.NewGuid().ToString("N");
            return command + ":1:" + session + ":" + ChannelAppId + ":" + Account + ":" + Account + ":" + session + ":" + Guid.NewGuid().ToString("N");
        }

        static void SelectHeadPicture()
        {
            if (string.IsNullOrEmpty(GalleryPicture) || !File.Exists(GalleryPicture)) return;
            string cropped = Path.Combine(Directory.CreateDirectory(Application.temporaryCachePath).FullName, "crop_" + Path.GetFileName(GalleryPicture));
            File.Copy(GalleryPicture, cropped, true);
            Send("OnCropImage", cropped);
        }

        /// <summary>Sends msg to the registered callback method, next frame.</summary>
        public static void Send(string msg) { Send(sCallbackMethod, msg); }

        public static void Send(string method, string msg)
        {
            sOutbox.Enqueue(new KeyValuePair<string, string>(method, msg));
            Pump();
        }

        static void Pump()
        {
            if (sPump == null)
            {
                sPump = new GameObject("AndroidDevice");
                UnityEngine.Object.DontDestroyOnLoad(sPump);
                sPump.AddComponent<DevicePump>();
            }
        }

        internal static void Deliver()
        {
            // A restart asked for (RestartApp): the app starts again from its boot, as the device
            // relaunches it; in this one process that is the app's own reboot.
            if (sRestart)
            {
                sRestart = false;
                EvteVex.Bean<EvteVex.AppMananger>.Instance.Reboot();
            }
            while (sOutbox.Count > 0)
            {
                var message = sOutbox.Dequeue();
                GameObject target = GameObject.Find(sCallbackObject);
                if (target == null)
                {
                    MonoBehaviour app = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().FullName == "GardaTra.App");
                    target = app != null ? app.gameObject : null;
                }
                if (target == null) continue;
                Sent.Add(message.Key + ":" + message.Value);
                target.SendMessage(message.Key, message.Value, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>Hands the device's messages to the game on the frame loop, as the Unity player does.</summary>
    public class DevicePump : MonoBehaviour
    {
        void Update() { Device.Deliver(); }
    }
}
