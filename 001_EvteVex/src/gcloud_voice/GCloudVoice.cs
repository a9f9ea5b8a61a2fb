/*
 * Lazily creates one shared voice engine instance. On the first call it also starts the
 * Android-side engine through Unity's Java bridge.
 */
using LuaInterface;


namespace gcloud_voice
{
	class GCloudVoice
	{
		static IGCloudVoice instance;

		public static IGCloudVoice GetEngine(){

			// Only the first call creates the instance and runs the Java setup. Later calls return
			// the cached object.
			if(instance == null){

				instance = new GCloudVoiceEngine ();

				UnityEngine.Debug.Log("GCloudVoice_C# API: Call java from c sharp before");

				var jc = new UnityEngine.AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
				var jo = jc.GetStatic<UnityEngine.AndroidJavaObject>("currentActivity"); 
				var jo2 = jo.Call<UnityEngine.AndroidJavaObject>("getApplicationContext"); 
				var jc2 = new UnityEngine.AndroidJavaClass("com.tencent.gcloud.voice.GCloudVoiceEngine");
				var javaEngine = jc2.CallStatic<UnityEngine.AndroidJavaObject>("getInstance");

				// Java init gets the application context and the current activity. Its int result
				// is not checked.
				javaEngine.Call<int>("init", new object[]{jo2, jo});
				UnityEngine.Debug.Log("GCloudVoice_C# API: Call java from c sharp after");
			}

			return instance;
		}
	}
}
